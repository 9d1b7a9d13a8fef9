/*
 * Exposes the serialized barracks detail rows by position. Count reports the array length, or 0
 * once the array is null, and the getter returns the row at an index.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class AllianceBarracksDetialSerializer : Serializer
    {
        public const string     FileName    = "AllianceBarracksDetial";

        [SerializeField]
        AllianceBarracksDetialInfo[] mArrays;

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

        public AllianceBarracksDetialInfo GetAllianceBarracksDetialInfo(int index)
        {
            // Valid indices are 0 to Length-1; with 4 rows, index 4 or -1 returns null.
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
