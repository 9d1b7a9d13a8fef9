/*
 * Holds the taxation cost configuration rows, offering a linear search by each row's Index field
 * and direct access to the whole array.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class CostTaxationConfigSerializer : Serializer
    {
        public const string FileName = "CostTaxationConfig";

        [SerializeField]
        private CCostTaxationConfigInfo[] mArrays;

        public CCostTaxationConfigInfo GetCostTaxationConfigInfo(int index)
        {
            if (mArrays != null && mArrays.Length > 0)
            {
                CCostTaxationConfigInfo info = null;
                for (int i = 0; i < mArrays.Length; ++i)
                {
                    info = mArrays[i];
                    // Index is a field of the row, not its array position; the first match wins,
                    // and a null or empty array yields null.
                    if (info != null && info.Index == index)
                    {
                        return info;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the serialized array field itself, so callers see null after Destroy.
        /// </summary>
        public CCostTaxationConfigInfo[] Data
        {
            get { return mArrays; }
        }

        public override void Destroy()
        {
            mArrays = null;

            base.Destroy();
        }
    }
}
