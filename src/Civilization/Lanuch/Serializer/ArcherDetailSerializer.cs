/*
 * Gives index-based access to the serialized archer detail rows. Count is the array length, or 0
 * when the array is null, and GetArcherDetailInfo returns the row at an index.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class ArcherDetailSerializer : Serializer
    {
        public const string FileName = "ArcherDetail";

        [SerializeField]
        ArcherDetailInfo[] mArrays;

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

        public ArcherDetailInfo GetArcherDetailInfo(int index)
        {
            // Indices outside 0..Length-1 return null; for example, with 3 rows, index 3 returns
            // null.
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
