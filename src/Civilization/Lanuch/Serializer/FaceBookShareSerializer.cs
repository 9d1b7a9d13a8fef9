/*
 * Holds the Facebook share rows and finds one by ID.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// FaceBook分享表
    /// </summary>
    public class FaceBookShareSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "FaceBookShare";

        [SerializeField]
        private FaceBookShareInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public FaceBookShareInfo GetFaceBookShareInfoByID(int id)
        {
            FaceBookShareInfo res = null;
            if (mArrays != null)
            {
                // Scans the whole array without stopping, so of several rows with the same ID the
                // last is returned; a null array or unknown ID gives null.
                for (int i = 0; i < mArrays.Length; i++)
                {
                    FaceBookShareInfo val = mArrays[i];
                    if (val != null && val.ID == id)
                    {
                        res = val;
                    }
                }
            }

            return res;
        }
    }
}
