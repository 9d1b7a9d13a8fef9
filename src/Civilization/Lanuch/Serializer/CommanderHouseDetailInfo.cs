/*
 * Per-level commander house row holding hero leadership and manpower as raw strings, which this
 * class never parses, next to the int level they belong to.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer {
    [Serializable]
    public class CommanderHouseDetailInfo 
	{
        [SerializeField]
        private int level;
        [SerializeField]
        private string heroLeadership;
        [SerializeField]
        private string manpower;

        public int Level {
            get {
                return this.level;
            }
        }

        public string HeroLeadership {
            get {
                return this.heroLeadership;
            }
        }

        public string Manpower {
            get {
                return this.manpower;
            }
        }
    }
}
