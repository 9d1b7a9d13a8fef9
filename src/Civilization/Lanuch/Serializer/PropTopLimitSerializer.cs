/*
 * Finds the item limit row for an era in the serialized table.
 */
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    public class PropTopLimitSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PropTopLimit";

        [SerializeField]
        private PropTopLimitInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        /// <summary>
        /// Returns the first row whose Era matches, or null when the array is missing or no row has
        /// that era.
        /// </summary>
        public PropTopLimitInfo Get(int era) {
            if (mArrays == null)
            {
                return null;
            }
            for (int i = 0; i < mArrays.Length; i++) {
                if (mArrays[i].Era == era) {
                    return mArrays[i];
                }
            }
            return null;
        }

        
    }
}
