/*
 * Read-only record for one draw entry: an ID, an index, a reward type, an angle, a hero, a name, a
 * count, items text and an icon. Each property returns its serialized field unchanged.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class DrawRollsMainInfo
    {
        [SerializeField]
        private int mID;
        /// <summary>
        /// mIndex is kept apart from mID, and neither is checked for uniqueness here.
        /// </summary>
        [SerializeField]
        private int mIndex;
        /// <summary>
        /// The reward type is a raw int, and this class does not say which of Hero, Num or Items
        /// applies to which type.
        /// </summary>
        [SerializeField]
        private int mRewardType;
        /// <summary>
        /// The angle is stored as a whole number.
        /// </summary>
        [SerializeField]
        private int mAngle;
        [SerializeField]
        private string mHero;
        [SerializeField]
        private string mName;
        [SerializeField]
        private int mNum;
        /// <summary>
        /// Items is one string, not a list, and any splitting is left to callers.
        /// </summary>
        [SerializeField]
        private string mItems;
        [SerializeField]
        private string mIcon;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public int Index
        {
            get
            {
                return this.mIndex;
            }
        }

        public int RewardType
        {
            get
            {
                return this.mRewardType;
            }
        }

        public int Angle
        {
            get
            {
                return this.mAngle;
            }
        }

        public string Hero
        {
            get
            {
                return this.mHero;
            }
        }

        public string Name
        {
            get
            {
                return this.mName;
            }
        }

        public int Num
        {
            get
            {
                return this.mNum;
            }
        }

        public string Items
        {
            get
            {
                return this.mItems;
            }
        }

        public string Icon
        {
            get
            {
                return this.mIcon;
            }
        }
    }
}
