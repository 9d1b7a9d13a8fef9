/*
 * Holds one point-property row: ids, a hero level limit, point and capital costs, an II_ItemInfo
 * value named ResetCapital, a max level, an effect type, a current level, an effect value and an
 * icon name. Unity serialization fills each private field, and getter-only properties expose them.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class PointPropInfo
    {
        [SerializeField]
        private int mID;

        [SerializeField]
        private int mPointID;

        [SerializeField]
        private int mHeroLvLimit;

        [SerializeField]
        private int mConsumePoint;

        [SerializeField]
        private int mConsumeCapital;

        /// <summary>
        /// Serialized as a nested II_ItemInfo value rather than an id, so stored data must hold it
        /// in that type's layout.
        /// </summary>
        [SerializeField]
        private II_ItemInfo mResetCapital;

        [SerializeField]
        private int mMaxLevel;

        [SerializeField]
        private int mEffectType;

        /// <summary>
        /// CurLevel sits beside MaxLevel in the row, but nothing in this class compares the two or
        /// keeps one within the other.
        /// </summary>
        [SerializeField]
        private int mCurLevel;

        [SerializeField]
        private int mEffect;

        [SerializeField]
        private string mPointIcon;
        public int ID
        {
            get
            {
                return mID;
            }
        }
        public int PointID
        {
            get
            {
                return mPointID;
            }
        }

        public int HeroLvLimit
        {
            get
            {
                return mHeroLvLimit;
            }
        }
        
        public int ConsumePoint
        {
            get
            {
                return mConsumePoint;
            }
        }
        
        public int ConsumeCapital
        {
            get
            {
                return mConsumeCapital;
            }
        }
        
        public II_ItemInfo ResetCapital
        {
            get
            {
                return mResetCapital;
            }
        }
       
        public int MaxLevel
        {
            get
            {
                return mMaxLevel;
            }
        }
        
        public int EffectType
        {
            get
            {
                return mEffectType;
            }
        }
        public int CurLevel
        {
            get
            {
                return mCurLevel;
            }
        }
        
        public int Effect
        {
            get
            {
                return mEffect;
            }
        }
                
        public string PointIcon
        {
            get
            {
                return mPointIcon;
            }
        }
    }
}
