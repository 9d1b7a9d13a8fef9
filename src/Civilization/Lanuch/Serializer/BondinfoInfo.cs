/*
 * Serialized row tying a bond id to a hero string and a pack id, with its own row id, exposed
 * through getters only.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class BondinfoInfo
    {
        [SerializeField]
        private int id;
        /// <summary>
        /// Separate from id; nothing here requires BondID to be unique or to match ID.
        /// </summary>
        [SerializeField]
        private int bondID;
        [SerializeField]
        private string hero;
        [SerializeField]
        private int packID;

        public int ID
        {
            get
            {
                return this.id;
            }
        }
        public int BondID
        {
            get
            {
                return this.bondID;
            }
        }
        public string Hero
        {
            get
            {
                return this.hero;
            }
        }
        public int PackID
        {
            get
            {
                return this.packID;
            }
        }
    }
}
