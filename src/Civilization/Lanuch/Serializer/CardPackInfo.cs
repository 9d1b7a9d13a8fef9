/*
 * Serialized row linking a card pack id to a config id string, with its own row id and a limit
 * value.
 */
using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class CardPackInfo
	{
		[SerializeField]
		private int id;
		[SerializeField]
		private int cardpackID;
		[SerializeField]
		private string configID;
		/// <summary>
		/// Serialized under the field name Limit but read through IllustrateLimit, so data must use
		/// Limit.
		/// </summary>
		[SerializeField]
		private int Limit;

        public int ID
        {
            get
            {
                return this.id;
            }
        }

        public int CardPackID
        {
            get
            {
                return this.cardpackID;
            }
        }

        public string ConfigID
        {
            get
            {
                return this.configID;
            }
        }

        public int IllustrateLimit
        {
            get
            {
                return this.Limit;
            }
        }
	
	}
}
