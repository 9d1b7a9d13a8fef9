/*
 * Serialized random NPC entry for a city: id, type, level, soldier level, a count, and an array of
 * CityNpcPropertyInfo config and weight pairs. The class performs no random choice itself; it only
 * exposes the data.
 */
using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class city_npc_randomInfo{
		[SerializeField]
		private int id;
		[SerializeField]
		private int type;
		[SerializeField]
		private int level;
		[SerializeField]
		private int soldierlevel;
		[SerializeField]
		private int count;
		/// <summary>
		/// No initializer, so Arrays is null on an instance made in code; the weights inside are
		/// not summed or checked here.
		/// </summary>
		[SerializeField]
		private CityNpcPropertyInfo[] arrays;

        public int ID
        {
            get
            {
				return this.id;
            }
        }

        public int Type
        {
            get
            {
				return this.type;
            }
        }

        public int Level
        {
            get
            {
				return this.level;
            }
        }

        public int SoldierLevel
        {
            get
            {
				return this.soldierlevel;
            }
        }

        public int Count
        {
            get
            {
				return this.count;
            }
        }

        public CityNpcPropertyInfo[] Arrays
        {
            get
            {
				return this.arrays;
            }
        }		
	}
}
