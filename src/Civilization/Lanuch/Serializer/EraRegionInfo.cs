/*
 * Read-only record for one era region: an ID, an era number, region and level strings, a name, an
 * icon and an integer center point.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class EraRegionInfo
    {
        /// <summary>
        /// The ID and era are separate ints, and nothing here stops several records from sharing an
        /// era.
        /// </summary>
        [SerializeField]
        private int mID;
        [SerializeField]
        private int mEra;
        /// <summary>
        /// mRegion and mLevel are strings, unlike the integer era, and any parsing is left to
        /// callers.
        /// </summary>
        [SerializeField]
        private string mRegion;
        [SerializeField]
        private string mLevel;
        [SerializeField]
        private string mName;
        [SerializeField]
        private string mIcon;
        /// <summary>
        /// CenterX and CenterY are whole numbers, like the center of CreateRole_ContinentInfo.
        /// </summary>
        [SerializeField]
        private int mCenterX;
        [SerializeField]
        private int mCenterY;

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

        public string Region
        {
            get
            {
                return this.mRegion;
            }
        }

        public string Level
        {
            get
            {
                return this.mLevel;
            }
        }

        public string Name
        {
            get
            {
                return this.mName;
            }
        }

        public string Icon
        {
            get
            {
                return this.mIcon;
            }
        }

        public int CenterX
        {
            get
            {
                return this.mCenterX;
            }
        }

        public int CenterY
        {
            get
            {
                return this.mCenterY;
            }
        }
    }
}
