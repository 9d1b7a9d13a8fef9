/*
 * Holds one nobility row. It has ten integers (ids, two buff ids, limits on contribution, exploit,
 * city count, city level and guild, and a guild state) and five strings (names, icon names and
 * another id). Every value is a private field that Unity serialization fills, exposed only through
 * a getter-only property.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class NobilityConfInfo
    {
        [SerializeField]
        private int mID;

        [SerializeField]
        private int mNobilityID;

        /// <summary>
        /// NobilityBuff and HonourNobilityBuff form a parallel pair, as do Name and HonourName; the
        /// caller decides which one to read.
        /// </summary>
        [SerializeField]
        private int mNobilityBuff;

        [SerializeField]
        private int mHonourNobilityBuff;

        /// <summary>
        /// The limit fields are raw values with no checks here, so zero or negative values pass
        /// through unchanged.
        /// </summary>
        [SerializeField]
        private int mContribMaxLimit;

        [SerializeField]
        private int mExploitMaxLimit;

        [SerializeField]
        private int mCityAmountLimit;

        [SerializeField]
        private int mCityLevelLimit;

        [SerializeField]
        private int mGuildLimit;

        [SerializeField]
        private int mGuildState;

        [SerializeField]
        private string mName;

        [SerializeField]
        private string mHonourName;

        /// <summary>
        /// IconSprite and IconTexture are separate strings, so a row can fill either one or both.
        /// </summary>
        [SerializeField]
        private string mIconSprite;

        [SerializeField]
        private string mIconTexture;

        [SerializeField]
        private string mGoogleId;

        public int ID
        {
            get
            {
                return mID;
            }
        }

        public int NobilityID
        {
            get
            {
                return mNobilityID;
            }
        }

        public int NobilityBuff
        {
            get
            {
                return mNobilityBuff;
            }
        }

        public int HonourNobilityBuff
        {
            get
            {
                return mHonourNobilityBuff;
            }
        }

        public int ContribMaxLimit
        {
            get
            {
                return mContribMaxLimit;
            }
        }

        public int ExploitMaxLimit
        {
            get
            {
                return mExploitMaxLimit;
            }
        }

        public int CityAmountLimit
        {
            get
            {
                return mCityAmountLimit;
            }
        }

        public int CityLevelLimit
        {
            get
            {
                return mCityLevelLimit;
            }
        }

        public int GuildLimit
        {
            get
            {
                return mGuildLimit;
            }
        }

        public int GuildState
        {
            get
            {
                return mGuildState;
            }
        }

        public string Name
        {
            get
            {
                return mName;
            }
        }

        public string HonourName
        {
            get
            {
                return mHonourName;
            }
        }

        public string IconSprite
        {
            get
            {
                return mIconSprite;
            }
        }

        public string IconTexture
        {
            get
            {
                return mIconTexture;
            }
        }

        public string GoogleId
        {
            get
            {
                return mGoogleId;
            }
        }
    }
}
