/*
 * Keeps the talent point rows and finds one by a linear scan that matches both TreeID and
 * PointName, returning the first match or null; no index is built.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// Talent点 表
    /// </summary>
    public class TalentPointSerializer : Serializer
    {
        public const string FileName = "TalentPoint";
        [SerializeField]
        private TalentPointInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public TalentPointInfo GetTalentPointInfo(int treeID, string pointName)
        {
            // An empty table returns null at once, before the scan.
            if (mArrays.Length == 0)
            {
                return null;
            }
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].TreeID == treeID && mArrays[i].PointName == pointName)
                {
                    return mArrays[i];
                }
            }
            return null;
        }
    }
}
