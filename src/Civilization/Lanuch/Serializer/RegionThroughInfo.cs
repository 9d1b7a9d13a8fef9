using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// The passage of one region.
    /// </summary>
    [Serializable]
    public class RegionThroughInfo
    {
        [SerializeField]
        private int mRegionID = 0;

        public int RegionID
        {
            get { return mRegionID; }
        }
    }
}
