/*
 * Finds a level configuration row by its Level field with a linear scan.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class LevelConfigSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "LevelConfig";
        [SerializeField]
        private LevelConfigInfo[] mArrays = null;
        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
        /// <summary>
        /// Returns the first row whose Level equals the argument. It returns null when the array is
        /// null or no row matches.
        /// </summary>
        public LevelConfigInfo GetLevelConfig(int level)
        {
            if (mArrays == null)
            {
                return null;
            }
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].Level == level)
                {
                    return mArrays[i];
                }
            }
            return null;
        }
    }
}
