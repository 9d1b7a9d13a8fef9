/*
 * Holds the inner style configuration rows and exposes them as the whole array or as one row found
 * by ID.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class InnerStyleConfSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "InnerStyleConf";
        [SerializeField]
        private InnerstyleconfInfo[] mArrays = null;
        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }   
        /// <summary>
        /// Returns the stored array itself, so callers see the same instances the serializer holds.
        /// </summary>
        public InnerstyleconfInfo[] GetInfos()
        {
            return mArrays;
        }
        /// <summary>
        /// Linear scan that returns the first row whose ID matches. It returns null when none
        /// matches or the array is null.
        /// </summary>
        public InnerstyleconfInfo GetInfo(int id)
        {
            if (mArrays == null)
            {
                return null;
            }
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID == id)
                {
                    return mArrays[i];
                }
            }
            return null;
        }
    }
}
