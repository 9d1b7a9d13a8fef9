/*
 * Gives index-based access to the serialized castle detail rows. Count is the array length, or 0
 * when the array is null, and the getter returns one row by position.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class CastleDetailSerializer : Serializer
    {
        public const string FileName = "CastleDetail";

        [SerializeField]
        CastleDetailInfo[] mArrays;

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

        public CastleDetailInfo GetCastleDetailInfo(int index)
        {
            // Indices outside 0..Length-1 return null; for example, with 6 rows, index 6 returns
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
