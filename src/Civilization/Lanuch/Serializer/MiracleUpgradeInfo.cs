/*
 * Holds one upgrade step row. It has integers for id, type level, index, era, current and upgrade
 * level, current duration, upgrade time and enemy id, plus a buff string and a list of II_ItemInfo
 * entries for UpgradeCost. Unity serialization fills every private field, including the List, and
 * getter-only properties expose them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class MiracleUpgradeInfo
    {
        [SerializeField]
        private int mID;
        [SerializeField]
        private int mTypeLvl;
        [SerializeField]
        private int mIndex;
        [SerializeField]
        private int mEra;
        [SerializeField]
        private int mCurrentLvl;
        [SerializeField]
        private int mUpgradeLvl;
        [SerializeField]
        private int mCurrentDuration;
        [SerializeField]
        private int mUpgradeTime;
        [SerializeField]
        private string mAddBuff;
        [SerializeField]
        private int mEnemyID;
        [SerializeField]
        private List<II_ItemInfo> mUpgradeCost;
        public int ID
        {
            get
            {
                return mID;
            }
        }
        public int TypeLvl
        {
            get
            {
                return mTypeLvl;
            }
        }

        public int Index
        {
            get { return mIndex; }
        }

        public int Era
        {
            get { return mEra; }
        }

        public int CurrentLvl
        {
            get { return mCurrentLvl; }
        }

        public int UpgradeLvl
        {
            get { return mUpgradeLvl; }
        }

        public int CurrentDuration
        {
            get { return mCurrentDuration; }
        }

        public int UpgradeTime
        {
            get { return mUpgradeTime; }
        }

        public string AddBuff
        {
            get { return mAddBuff; }
        }

        public int EnemyID
        {
            get { return mEnemyID; }
        }

        /// <summary>
        /// Returns the stored list itself, so Add or Remove on the result changes the cost seen by
        /// every later reader.
        /// </summary>
        public List<II_ItemInfo> UpgradeCost
        {
            get { return mUpgradeCost; }
        }
    }
}
