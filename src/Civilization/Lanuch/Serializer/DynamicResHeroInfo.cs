/*
 * Read-only record with an ID, a resource type and level, a modify package string, a resource
 * property string and an integer add value.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class DynamicResHeroInfo
    {
        [SerializeField]
        private int mID;
        /// <summary>
        /// ResType and ResLevel are raw ints with no range check.
        /// </summary>
        [SerializeField]
        private int mResType;
        [SerializeField]
        private int mResLevel;
        /// <summary>
        /// mModifyPackage and mResProp are free text returned as stored, and nothing in this class
        /// parses them.
        /// </summary>
        [SerializeField]
        private string mModifyPackage;
        [SerializeField]
        private string mResProp;
        /// <summary>
        /// Integer only, so this field cannot hold fractional amounts.
        /// </summary>
        [SerializeField]
        private int mAddValue;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public int ResType
        {
            get
            {
                return this.mResType;
            }
        }

        public int ResLevel
        {
            get
            {
                return this.mResLevel;
            }
        }

        public string ModifyPackage
        {
            get
            {
                return this.mModifyPackage;
            }
        }

        public string ResProp
        {
            get
            {
                return this.mResProp;
            }
        }

        public int AddValue
        {
            get
            {
                return this.mAddValue;
            }
        }
    }
}
