/*
 * Looks up alliance activity rows by string ID with a linear scan over the serialized array,
 * returning null if the array is null or nothing matches.
 */
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class AllianceActivityMainSerializer:Serializer
    {
        public const string FileName = "AllianceActivityMain";
        
        [SerializeField]	
		AllianceActivityMainInfo[]			mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public AllianceActivityMainInfo GetAllianceActivityMainInfo(string ID)
        {
            AllianceActivityMainInfo info = null;
            if (mArrays != null)
            {
                // The loop does not stop at a match, so with duplicate IDs the last matching row
                // is returned; null rows are skipped.
                for (int i = 0; i < mArrays.Length; i++)
                {
                    AllianceActivityMainInfo temp = mArrays[i];
                    if (temp!=null && temp.ID.Equals(ID))
                    {
                        info = temp;
                    }
                }
            }
            return info;
             
        }
    }
}
