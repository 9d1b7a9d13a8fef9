/*
 * Read-only record describing one effect type: an effect path, a description, type and ID numbers,
 * a packages string, a title, two description strings and a skills string.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class EffectTypeInfo
    {
        /// <summary>
        /// Each field is private and set only by Unity serialization, and every property has only a
        /// getter.
        /// </summary>
        [SerializeField]
        private string mEffectPath;
        [SerializeField]
        private string mDes;
        [SerializeField]
        private int mEffectType;
        /// <summary>
        /// Packages and Skills are single strings, and any list they hold stays unsplit in this
        /// class.
        /// </summary>
        [SerializeField]
        private string mPackages;
        [SerializeField]
        private string mEffectTitle;
        /// <summary>
        /// EffectDes1 and EffectDes2 are two separate description lines, kept apart from mDes.
        /// </summary>
        [SerializeField]
        private string mEffectDes1;
        [SerializeField]
        private string mEffectDes2;
        /// <summary>
        /// mEffectType and mEffectID are distinct ints, and neither is derived from the other.
        /// </summary>
        [SerializeField]
        private int mEffectID;
        [SerializeField]
        private string mSkills;

        public string EffectPath
        {
            get
            {
                return this.mEffectPath;
            }
        }

        public string Des
        {
            get
            {
                return this.mDes;
            }
        }

        public int EffectType
        {
            get
            {
                return this.mEffectType;
            }
        }

        public string Packages
        {
            get
            {
                return this.mPackages;
            }
        }

        public string EffectTitle
        {
            get
            {
                return this.mEffectTitle;
            }
        }

        public string EffectDes1
        {
            get
            {
                return this.mEffectDes1;
            }
        }

        public string EffectDes2
        {
            get
            {
                return this.mEffectDes2;
            }
        }

        public int EffectID
        {
            get
            {
                return this.mEffectID;
            }
        }

        public string Skills
        {
            get
            {
                return this.mSkills;
            }
        }
    }
}
