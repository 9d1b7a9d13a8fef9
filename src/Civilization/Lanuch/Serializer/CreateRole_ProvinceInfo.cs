/*
 * Record for one province with an ID and a position, plus two public fields that the rest of the
 * program can write.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CreateRole_ProvinceInfo
    {
        [SerializeField]
        private int mProvinceID;
        [SerializeField]
        private int mPosX;
        [SerializeField]
        private int mPosY;
        /// <summary>
        /// ProvinceState
        /// </summary>
        public int mShowState = 2;

        /// <summary>
        /// Unlike the position, the ID has a public setter, so callers may reassign it after
        /// loading.
        /// </summary>
        public int ProvinceID
        {
            get
            {
                return this.mProvinceID;
            }
            set
            {
                this.mProvinceID = value;
            }
        }

        public int PosX
        {
            get
            {
                return this.mPosX;
            }
        }

        public int PosY
        {
            get
            {
                return this.mPosY;
            }
        }

        /// <summary>
        /// mShowState holds one of these values as a raw int, and its default of 2 is Normal.
        /// </summary>
        public enum ProvinceState
        {
            Hot = 0,
            Business = 1,
            Normal = 2,
            LOCK = 3,
            UnSet = 4
        }

        /// <summary>
        /// Public and not read by this class, so it holds whatever a caller last assigned.
        /// </summary>
        public bool mIsInScreen;
    }
}
