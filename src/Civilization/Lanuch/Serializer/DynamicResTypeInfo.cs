/*
 * Read-only record with an ID, a begin type value, an end type value, and a flag for whether a
 * defender is present.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class DynamicResTypeInfo
    {
        [SerializeField]
        private int mID;
        /// <summary>
        /// TypeBegin and TypeEnd are stored separately, and this class does not check that the
        /// begin value is not above the end value.
        /// </summary>
        [SerializeField]
        private int mTypeBegin;
        [SerializeField]
        private int mTypeEnd;
        [SerializeField]
        private bool mHaveDefender;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public int TypeBegin
        {
            get
            {
                return this.mTypeBegin;
            }
        }

        public int TypeEnd
        {
            get
            {
                return this.mTypeEnd;
            }
        }

        public bool HaveDefender
        {
            get
            {
                return this.mHaveDefender;
            }
        }
    }
}
