/*
 * Read-only record for one taxation cost entry, with an index, a title, an icon path, an integer
 * cost, a float ratio and a description. Each property returns its serialized private field, so
 * values come only from Unity's deserialization.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CostTaxationConfigInfo
    {
        [SerializeField]
        private int mIndex;
        /// <summary>
        /// The name TaxTile is kept as spelled, and the TaxTile property returns it.
        /// </summary>
        [SerializeField]
        private string mTaxTile;
        [SerializeField]
        private string mIconPath;
        [SerializeField]
        private int mCost;
        [SerializeField]
        private float mCPolicyRatio;
        [SerializeField]
        private string mDesc;

        public int Index
        {
            get
            {
                return this.mIndex;
            }
        }

        public string TaxTile
        {
            get
            {
                return this.mTaxTile;
            }
        }

        public string IconPath
        {
            get
            {
                return this.mIconPath;
            }
        }

        public int Cost
        {
            get
            {
                return this.mCost;
            }
        }

        /// <summary>
        /// Stored as a float, unlike the integer Cost.
        /// </summary>
        public float CPolicyRatio
        {
            get
            {
                return this.mCPolicyRatio;
            }
        }

        public string Desc
        {
            get
            {
                return this.mDesc;
            }
        }
    }
}
