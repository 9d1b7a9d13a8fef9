/*
 * Maps a region ID to its style ID using the serialized region style table.
 */
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    public class RegionStyleSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "RegionStyle";

        [SerializeField]
        private RegionStyleInfo[] mArrays;


        /// <summary>
        /// Returns the Style of the first row with the region, or 0 when no row has it, so a style
        /// of 0 reads the same as a miss.
        /// </summary>
        public int getRegionStyleId(int region)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (region == mArrays[i].RegionID)
                {
                    return mArrays[i].Style;
                }
            }
            return 0;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

    }

}
