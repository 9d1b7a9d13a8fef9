/*
 * Serialized settings for one arena grade, mixing int scores and limits, a float score ratio and
 * several raw strings for reward, NPC pack and card data. Every member is a read-only getter, so
 * the class applies none of these values itself; any score arithmetic using ScoreRatio is left to
 * its readers.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer {
    [Serializable]
    public class arena_grade_confInfo {
        [SerializeField]
        private int mGradeID;
        [SerializeField]
        private string mName;
        [SerializeField]
        private int mBaseScore;
        [SerializeField]
        private int mDailyScore;
        /// <summary>
        /// Reward, NPC pack and recover card values are returned as raw strings with no splitting
        /// or validation here.
        /// </summary>
        [SerializeField]
        private string mReward;
        [SerializeField]
        private string mNPCPack;
        [SerializeField]
        private string mRecoverCard;
        /// <summary>
        /// The only float field; returned as stored, with no clamping of zero or negative ratios.
        /// </summary>
        [SerializeField]
        private float mScoreRatio;
        /// <summary>
        /// Plain int; no minimum level is checked in this class.
        /// </summary>
        [SerializeField]
        private int mPlayLevel;
        [SerializeField]
        private int mHeroTroops;
        [SerializeField]
        private string mDes;

        public int GradeID {
            get {
                return this.mGradeID;
            }
        }
        public string Name {
            get {
                return this.mName;
            }
        }
        public int BaseScore {
            get {
                return this.mBaseScore;
            }
        }
        public int DailyScore {
            get {
                return this.mDailyScore;
            }
        }
        public string Reward {
            get {
                return this.mReward;
            }
        }
        public string NPCPack {
            get {
                return this.mNPCPack;
            }
        }
        public string RecoverCard {
            get {
                return this.mRecoverCard;
            }
        }
        public float ScoreRatio {
            get {
                return this.mScoreRatio;
            }
        }
        public int PlayLevel {
            get {
                return this.mPlayLevel;
            }
        }
        public int HeroTroops {
            get {
                return this.mHeroTroops;
            }
        }
        public string Des {
            get {
                return this.mDes;
            }
        }
    }
}
