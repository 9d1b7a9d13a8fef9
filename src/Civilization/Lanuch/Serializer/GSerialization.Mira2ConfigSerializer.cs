/*
 * Finds a Mira2Config row by its Level field with a linear scan.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class Mira2ConfigSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "Mira2Config";
        [SerializeField]
        private Mira2ConfigInfo[] mArrays = null;
        /// <summary>
        /// Returns the first row whose Level equals the argument. It returns null for a null array
        /// or when nothing matches.
        /// </summary>
        public Mira2ConfigInfo GetInfo(int level)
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
        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
