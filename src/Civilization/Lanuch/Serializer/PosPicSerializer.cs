/*
 * Holds the position picture table and hands out either the whole array or the first row whose ID
 * matches.
 */
using UnityEngine;
using Civilization.Lanuch;

namespace Civilization.Lanuch.Serializer
{
     public class PosPicSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PosPic";

        [SerializeField]
        private PosPicInfo[] mArrays;

        /// <summary>
        /// Uses a linear scan and returns null when the array is missing or no row has the ID.
        /// </summary>
        public PosPicInfo GetRessourceInfo(int id)
        {
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    if (mArrays[i].ID == id)
                    {
                        return mArrays[i];
                    }
                }
            }
            return null;
        }

        public PosPicInfo[] GetData()
        {
            return mArrays;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
     }
}
