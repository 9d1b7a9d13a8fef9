/*
 * Looks up alliance activity task rows by string ID with a full linear scan of the serialized
 * array, returning null when the array is null or no ID matches.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class AllianceActivityTaskSerializer : Serializer
    {
        public const string FileName = "AllianceActivityTask";

        [SerializeField]
        AllianceActivityTaskInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public AllianceActivityTaskInfo GetAllianceActivityTaskInfo(string ID)
        {
            AllianceActivityTaskInfo info = null;

            if (mArrays != null)
            {
                // There is no early exit, so if several rows share an ID, the last one in array
                // order is returned.
                for (int i = 0; i < mArrays.Length; i++)
                {
                    AllianceActivityTaskInfo temp = mArrays[i];
                    if(temp.ID.Equals(ID))
                    {
                        info = temp;
                    }
                }
            }


            return info;
        }
    }
}
