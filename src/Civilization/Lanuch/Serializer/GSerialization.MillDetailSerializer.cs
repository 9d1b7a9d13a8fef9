/*
 * Gives indexed access to mill detail rows, with a Count that tolerates a null array and a
 * bounds-checked getter.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class MillDetailSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "MillDetail";
        [SerializeField]
        private MillDetailInfo[] mArrays = null;
        /// <summary>
        /// Returns 0 when no array is loaded, otherwise the array length.
        /// </summary>
        public int Count
        {
            get
            {
                if (mArrays != null)
                {
                    return mArrays.Length;
                }
                return 0;
            }
        }
        public MillDetailInfo GetMillDetailInfo(int index)
        {
            // Rejects negative indices and any index at or past Length. With 5 rows, index 5
            // returns null.
            if (index < 0 || index > mArrays.Length - 1)
            {
                return null;
            }
            return mArrays[index];
        }
        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
