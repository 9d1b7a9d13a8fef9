/*
 * Read-only record for one famous city upgrade step: an ID, an era, a current level and duration,
 * a target level, a buff string, an enemy ID and a list of upgrade costs.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Serializable]
    public class FamousCityUpgradeInfo
    {
        [SerializeField]
        private int mID;
        [SerializeField]
        private int mEra;
        /// <summary>
        /// mCurrentLvl and mUpgradeLvl are separate ints, and this class does not check that one
        /// follows the other.
        /// </summary>
        [SerializeField]
        private int mCurrentLvl;
        [SerializeField]
        private int mCurrentDuration;
        [SerializeField]
        private int mUpgradeLvl;
        /// <summary>
        /// The buff is one string returned as stored.
        /// </summary>
        [SerializeField]
        private string mAddBuff;
        [SerializeField]
        private int mEnemyID;
        /// <summary>
        /// Each cost is an II_ItemInfo pair of ints. UpgradeCost returns this list itself, so
        /// changes made by callers reach the loaded record.
        /// </summary>
        [SerializeField]
        private List<II_ItemInfo> mUpgradeCost;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public int Era
        {
            get
            {
                return this.mEra;
            }
        }

        public int CurrentLvl
        {
            get
            {
                return this.mCurrentLvl;
            }
        }

        public int CurrentDuration
        {
            get
            {
                return this.mCurrentDuration;
            }
        }

        public int UpgradeLvl
        {
            get
            {
                return this.mUpgradeLvl;
            }
        }

        public string AddBuff
        {
            get
            {
                return this.mAddBuff;
            }
        }

        public int EnemyID
        {
            get
            {
                return this.mEnemyID;
            }
        }

        public List<II_ItemInfo> UpgradeCost
        {
            get
            {
                return this.mUpgradeCost;
            }
        }
    }
}
