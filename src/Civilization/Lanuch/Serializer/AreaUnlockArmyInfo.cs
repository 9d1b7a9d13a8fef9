/*
 * Serialized record of the army tied to an area unlock: int id, level and power, plus UI
 * description, icon, name and award id as strings. The class only reads its fields back; nothing
 * in it writes them after deserialization.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class AreaUnlockArmyInfo 
	{
        [SerializeField]
        private int armyID;
        [SerializeField]
        private string uidesc;
        [SerializeField]
        private string armyIcon;
        [SerializeField]
        private string armyName;
        /// <summary>
        /// Level and power are plain ints; no range or relation between them is checked here.
        /// </summary>
        [SerializeField]
        private int armyLevel;
        [SerializeField]
        private int armyPower;
        /// <summary>
        /// Kept as a string while ArmyID is an int, so lookups by AwardID need string keys.
        /// </summary>
        [SerializeField]
        private string awardid;

        public int ArmyID
        {
            get
            {
                return armyID;
            }
        }

        public string UIdesc
        {
            get
            {
                return uidesc;
            }
        }

        public string ArmyIcon
        {
            get
            {
                return armyIcon;
            }
        }

        public string ArmyName
        {
            get
            {
                return armyName;
            }
        }

        public int ArmyLevel
        {
            get
            {
                return armyLevel;
            }
        }

        public int ArmyPower
        {
            get
            {
                return armyPower;
            }
        }

        public string AwardID
        {
            get
            {
                return awardid;
            }
        }
    }
}
