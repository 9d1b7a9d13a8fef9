/*
 * Gives index-based access to the serialized castle detail sub rows. Count is the array length, or
 * 0 when the array is null, and GetCastleDetailSubInfo returns one row by position.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class CastleDetailSubSerializer : Serializer
    {
        public const string FileName = "CastleDetailSub";

        [SerializeField]
        CastleDetailSubInfo[] mArrays;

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

        public CastleDetailSubInfo GetCastleDetailSubInfo(int index)
        {
            // Indices outside 0..Length-1 return null; for example, with 2 rows, index 2 or -1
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
