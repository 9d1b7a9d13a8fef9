/*
 * Picks the main-city scene configuration row whose MainCity flag equals the requested value.
 */
using Civilization.Lanuch.Utils;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class MainCitySceneConfigSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "MainCitySceneConfig";
        [SerializeField]
        private MainCitySceneConfigInfo[] mArrays = null;
        /// <summary>
        /// Returns the first row whose MainCity equals bMainCity, or null when no row matches.
        /// Passing true or false therefore picks between at most two distinct rows.
        /// </summary>
        public MainCitySceneConfigInfo GetMainCitySceneConfigInfo(bool bMainCity)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].MainCity == bMainCity)
                { 
                    return mArrays[i]; 
                }
            }
            return null;
        }
        public override void Destroy()
        {
            mArrays = null;
        }
    }
}
