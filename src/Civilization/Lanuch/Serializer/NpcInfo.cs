/*
 * Holds one NPC row: NpcID and CityType, an ImmediatelyCreate flag, Script, Job, HeadIcon, Name
 * and Model, BronAreaID and BronPointID, TalkID, a BronAction string, a GameDefine.Direction value
 * and a SingleDir flag. Unity serialization fills the private fields, and getter-only properties
 * return them unchanged.
 */
using System;
using UnityEngine;

using Civilization.Launch.Define;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class NpcInfo
    {
        [SerializeField]
        private int mNpcID = 0;

        [SerializeField]
        private int mCityType;

        [SerializeField]
        private bool mImmediatelyCreate = false;

        [SerializeField]
        private string mScript;

        [SerializeField]
        private int mJob;

        [SerializeField]
        private string mHeadIcon;

        [SerializeField]
        private string mName;

        [SerializeField]
        private string mModel;

        [SerializeField]
        private int mBronAreaID;

        [SerializeField]        
        private int mBronPointID;

        [SerializeField]
        private int mTalkID;

        [SerializeField]
        private string mBronAction;        

        /// <summary>
        /// The type comes from the Civilization.Launch.Define namespace imported above, whose
        /// spelling differs from this file's own Lanuch namespace.
        /// </summary>
        [SerializeField]        
        private GameDefine.Direction mBronDirection;

        [SerializeField]
        private bool mSingleDir = false;

        public int NpcID
        {
            get { return mNpcID; }
        }

        public int CityType
        {
            get { return mCityType; }
        }

        public bool ImmediatelyCreate
        {
            get { return mImmediatelyCreate; }
        }

        /// <summary>
        /// Stored script name as text; nothing here resolves or runs it.
        /// </summary>
        public string Script
        {
            get { return mScript; }
        }

        public int Job
        {
            get { return mJob; }
        }

        public string HeadIcon
        {
            get { return mHeadIcon; }
        }

        public string Name
        {
            get { return mName; }
        }

        public string Model
        {
            get { return mModel; }
        }

        public int BronAreaID
        {
            get { return mBronAreaID; }
        }

        public int BronPointID
        {
            get { return mBronPointID; }
        }

        public int TalkID
        {
            get { return mTalkID; }
        }

        public string BronAction
        {
            get { return mBronAction; }
        }

        public GameDefine.Direction BronDirection
        {
            get { return mBronDirection; }
        }

        public bool SingleDir
        {
            get { return mSingleDir; }
        }
    }
}
