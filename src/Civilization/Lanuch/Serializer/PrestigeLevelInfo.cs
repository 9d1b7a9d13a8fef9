/*
 * One prestige level row: id, level, a MaxPrestige integer and a PropPackID string. The pack id is
 * text rather than an int, so matching it against integer ids means parsing it first.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class PrestigeLevelInfo
    {
        [SerializeField]
        private int mID = 0;

        [SerializeField]
        private int mLevel = 0;

        [SerializeField]
        private int mMaxPrestige = 0;

        [SerializeField]
        private string mPropPackID;

        public int ID
        {
            get { return mID; }
        }

        public int Level
        {
            get { return mLevel; }
        }

        public int MaxPrestige
        {
            get { return mMaxPrestige; }
        }

        public string PropPackID
        {
            get { return mPropPackID; }
        }
 
    }
}
