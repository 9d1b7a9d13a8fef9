/*
 * Read-only per-level record giving the army count for a drill ground level.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class DrillGroundDetialInfo
    {
        [SerializeField]
        private int level;
        /// <summary>
        /// Stored as an int, unlike the string values of other per-level records such as
        /// CropFacDetailInfo.
        /// </summary>
        [SerializeField]
        private int armyCount;

        public int Level
        {
            get
            {
                return this.level;
            }
        }

        public int ArmyCount
        {
            get
            {
                return this.armyCount;
            }
        }
    }

}
