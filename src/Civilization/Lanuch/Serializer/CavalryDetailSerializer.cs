/*
 * Gives index-based access to the serialized cavalry detail rows. Count is the array length, or 0
 * when the array is null, and GetCastleDetailInfo returns a CavalryDetailInfo by position.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class CavalryDetailSerializer : Serializer
    {
        public const string FileName = "CavalryDetail";

        [SerializeField]
        CavalryDetailInfo[] mArrays;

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

        public CavalryDetailInfo GetCastleDetailInfo(int index)
        {
            // Indices outside 0..Length-1 return null; for example, with 5 rows, index 5 returns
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
