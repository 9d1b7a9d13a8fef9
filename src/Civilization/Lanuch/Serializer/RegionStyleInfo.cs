/*
 * Pairs a region id with a style value, both serialized ints exposed through read-only getters.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// The style of one region.
    /// </summary>
    [Serializable]
    public class RegionStyleInfo
    {
        [SerializeField]
        private int mRegionID = 0;

        /// <summary>
        /// Starts at 0 until serialized data sets it.
        /// </summary>
        [SerializeField]
        private int mStyle = 0;

        public int RegionID
        {
            get { return mRegionID; }
        }

        public int Style
        {
            get { return mStyle; }
        }
    }
}
