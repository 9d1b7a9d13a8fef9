/*
 * Holds one row of ten serialized values: an id, level and guild level, ConsTab text, LevelUpTime,
 * BuffID, StorgeCapa, ArmyCapa, AddDur and a Model string, all read-only through getters.
 * Mira1ConfigInfo, Mira2ConfigInfo and Mira4ConfigInfo share this exact field set.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class Mira3ConfigInfo
    {
        [SerializeField]
        private int mID;
        [SerializeField]
        private int mLevel;
        [SerializeField]
        private int mGuildLevel;
        [SerializeField]
        private string mConsTab;
        [SerializeField]
        private int mLevelUpTime;
        [SerializeField]
        private int mBuffID;
        [SerializeField]
        private int mStorgeCapa;
        [SerializeField]
        private int mArmyCapa;
        [SerializeField]
        private int mAddDur;
        [SerializeField]
        private string mModel;
        public int ID
        {
            get { return mID; }
        }
        public int Level
        {
            get { return mLevel; }
        }
        public int GuildLevel
        {
            get { return mGuildLevel; }
        }
        /// <summary>
        /// Unparsed text, handed to callers unchanged.
        /// </summary>
        public string ConsTab
        {
            get { return mConsTab; }
        }
        public int LevelUpTime
        {
            get { return mLevelUpTime; }
        }
        public int BuffID
        {
            get { return mBuffID; }
        }
        public int StorgeCapa
        {
            get { return mStorgeCapa; }
        }
        public int ArmyCapa
        {
            get { return mArmyCapa; }
        }
        public int AddDur
        {
            get { return mAddDur; }
        }
        public string Model
        {
            get { return mModel; }
        }
    }
}
