/*
 * Read-only record with an ID, a start level, an end level and an integer experience ratio.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class ExpLevelDiffInfo
    {
        [SerializeField]
        private int mID;
        /// <summary>
        /// The start and end levels are stored as given, and this class does not say whether the
        /// end is inclusive.
        /// </summary>
        [SerializeField]
        private int mStartLevel;
        [SerializeField]
        private int mEndLevel;
        /// <summary>
        /// The ratio is an int, so it carries no fraction.
        /// </summary>
        [SerializeField]
        private int mExpRatio;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public int StartLevel
        {
            get
            {
                return this.mStartLevel;
            }
        }

        public int EndLevel
        {
            get
            {
                return this.mEndLevel;
            }
        }

        public int ExpRatio
        {
            get
            {
                return this.mExpRatio;
            }
        }
    }
}
