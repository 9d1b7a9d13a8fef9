/*
 * Ties a PercentBuildID and a building level to an integer Percent. The value is stored as a whole
 * number, so a caller that needs a fraction must scale it.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class PercentBuildInfo
    {
        [SerializeField]
        private int mPercentBuildID;

        [SerializeField]
        private int mBuildLevel;

        [SerializeField]
        private int mPercent;

        public int PercentBuildID
        {
            get { return mPercentBuildID; }
        }

        public int BuildLevel
        {
            get { return mBuildLevel; }
        }

        public int Percent
        {
            get { return mPercent; }
        }
    }
}
