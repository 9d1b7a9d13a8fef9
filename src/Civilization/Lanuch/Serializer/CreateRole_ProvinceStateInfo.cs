/*
 * Read-only record describing how one province state is shown: an ID, a text, an image name and
 * two sets of float RGBA components. Every property returns its serialized private field
 * unchanged.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CreateRole_ProvinceStateInfo
    {
        [SerializeField]
        private int mStateID;
        /// <summary>
        /// The lowercase field mtext is returned by the lowercase property text, and both names
        /// stay as spelled.
        /// </summary>
        [SerializeField]
        private string mtext;
        [SerializeField]
        private string mImageName;
        /// <summary>
        /// mR, mG, mB and mA make up the first RGBA set, read through R, G, B and A.
        /// </summary>
        [SerializeField]
        private float mR;
        [SerializeField]
        private float mG;
        [SerializeField]
        private float mB;
        [SerializeField]
        private float mA;
        /// <summary>
        /// mHighR to mHighA make up a second, independent RGBA set, read through the High
        /// properties. Nothing here relates the two sets.
        /// </summary>
        [SerializeField]
        private float mHighR;
        [SerializeField]
        private float mHighG;
        [SerializeField]
        private float mHighB;
        [SerializeField]
        private float mHighA;

        public int StateID
        {
            get
            {
                return this.mStateID;
            }
        }

        public string text
        {
            get
            {
                return this.mtext;
            }
        }

        public string ImageName
        {
            get
            {
                return this.mImageName;
            }
        }

        /// <summary>
        /// These are floats, unlike the integer R, G and B of CreateRole_ContinentInfo.
        /// </summary>
        public float R
        {
            get
            {
                return this.mR;
            }
        }

        public float G
        {
            get
            {
                return this.mG;
            }
        }

        public float B
        {
            get
            {
                return this.mB;
            }
        }

        public float A
        {
            get
            {
                return this.mA;
            }
        }

        public float HighR
        {
            get
            {
                return this.mHighR;
            }
        }

        public float HighG
        {
            get
            {
                return this.mHighG;
            }
        }

        public float HighB
        {
            get
            {
                return this.mHighB;
            }
        }

        public float HighA
        {
            get
            {
                return this.mHighA;
            }
        }
    }
}
