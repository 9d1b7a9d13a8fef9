/*
 * Record for one formation: a serialized ID, level-up value, speed, texture name and NodeInfo
 * array, plus text properties built from the ID on each read.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;
    using Civilization.Lanuch.Utils;

    [Serializable]
    public class FormationInfo
    {
        [SerializeField]
        private int mID;

        /// <summary>
        /// An int, not a bool, and this class gives no meaning to its values.
        /// </summary>
        [SerializeField]
        private int mCanLevelUp;

        /// <summary>
        /// Public and not marked [SerializeField] like the other fields, so callers read and write
        /// it directly.
        /// </summary>
        public int mCurIndex;

        [SerializeField]
        private int mSpeed;

        [SerializeField]
        private string mTexture_Name;

        [SerializeField]
        private NodeInfo[] mArrays;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public int CanLevelUp
        {
            get
            {
                return this.mCanLevelUp;
            }
        }

        /// <summary>
        /// Name, Desc, Effect and Require each pass a fixed prefix and mID to
        /// LaunchUtils.StringBuilder. The result is rebuilt on every read and changes only if mID
        /// does.
        /// </summary>
        public string Name
        {
            get
            {
                return LaunchUtils.StringBuilder("FormationName", this.mID);
            }
        }

        public string Desc
        {
            get
            {
                return LaunchUtils.StringBuilder("FormationDecs", this.mID);
            }
        }

        public string Effect
        {
            get
            {
                return LaunchUtils.StringBuilder("FormationEffect", this.mID);
            }
        }

        public string Require
        {
            get
            {
                return LaunchUtils.StringBuilder("FormationRequire", this.mID);
            }
        }

        public int Speed
        {
            get
            {
                return this.mSpeed;
            }
        }

        public string TextureName
        {
            get
            {
                return this.mTexture_Name;
            }
        }

        /// <summary>
        /// Returns the array itself, not a copy.
        /// </summary>
        public NodeInfo[] Arrays
        {
            get
            {
                return this.mArrays;
            }
        }
    }
}
