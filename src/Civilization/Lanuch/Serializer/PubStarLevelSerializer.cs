/*
 * Finds the star level row for a star count in the serialized table.
 */
using System;
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    public class PubStarLevelSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PubStarLevel";

        [SerializeField]
        private PubStarLevelInfo[] mArrays;

        /// <summary>
        /// Returns the first row whose Star equals star. When no row matches, or the array is
        /// missing, it logs an error and returns null. The two failure cases write different
        /// messages, which tells them apart in the log.
        /// </summary>
        public PubStarLevelInfo GetPubStarInfoByStar(int star)
        {
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    if (mArrays[i].Star.Equals(star))
                    {
                        return mArrays[i];
                    }
                }
                global::Civilization.Launch.Helpers.LogHelper.LogError("HeroSerializer::GetHeroInfoByHeroId not found strHeroId = ", star);
                return null;
            }
            global::Civilization.Launch.Helpers.LogHelper.LogError("HeroSerializer::GetHeroInfoByHeroId mHeros is null");
            return null;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
