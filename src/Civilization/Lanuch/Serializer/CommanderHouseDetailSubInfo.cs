/*
 * Reduced per-level row with only the level and the manpower string, read-only and left unparsed
 * here.
 */
using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class CommanderHouseDetailSubInfo
    {
        [SerializeField]
        private int level;
        [SerializeField]
        private string manpower;

        public int Level
        {
            get
            {
                return this.level;
            }
        }

        public string Manpower
        {
            get
            {
                return this.manpower;
            }
        }
    }
}
