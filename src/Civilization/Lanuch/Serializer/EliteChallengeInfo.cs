/*
 * Read-only record for one elite challenge: a difficulty ID, an army index, a Terrian value, an
 * NPC ID, a message to show and a reward string.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class EliteChallengeInfo
    {
        [SerializeField]
        private int mDifficultID;
        [SerializeField]
        private int mArmyIndex;
        /// <summary>
        /// Spelled mTerrian and Terrian. Keep the spelling, because Unity matches serialized data
        /// to fields by name.
        /// </summary>
        [SerializeField]
        private int mTerrian;
        [SerializeField]
        private int mNpcID;
        [SerializeField]
        private string mShowMessage;
        /// <summary>
        /// The reward is one string returned as stored, and nothing here parses it.
        /// </summary>
        [SerializeField]
        private string mReward;

        public int DifficultID
        {
            get
            {
                return this.mDifficultID;
            }
        }

        public int ArmyIndex
        {
            get
            {
                return this.mArmyIndex;
            }
        }

        public int Terrian
        {
            get
            {
                return this.mTerrian;
            }
        }

        public int NpcID
        {
            get
            {
                return this.mNpcID;
            }
        }

        public string ShowMessage
        {
            get
            {
                return this.mShowMessage;
            }
        }

        public string Reward
        {
            get
            {
                return this.mReward;
            }
        }
    }
}
