/*
 * Indexes vitality tasks by ID and, in the same pass, sums the largest vitality total reachable
 * across all tasks. Init runs on the first access through MaxValue, GetData or
 * GetVitalityTaskInfo.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 活力任务
    /// </summary>
    public class VitalityTaskSerializer:Serializer
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public const string FileName = "VitalityTask";
        [SerializeField]
        private VitalityTaskInfo[] mArrays;
        Dictionary<int, VitalityTaskInfo> dictionary;
        bool mInit = false;
        /// <summary>
        /// Holds the sum of MaxCount times Value over each distinct task ID.
        /// </summary>
        int maxvalue = 0;

        /// <summary>
        /// Exposed as a float although the sum is kept as an int.
        /// </summary>
        public float MaxValue
        {
            get
            {
                if (!mInit)
                {
                    Init();
                }
                return maxvalue;
            }
        }

        /// <summary>
        /// Init runs first so the dictionary and total are ready, but the raw array is what is
        /// returned.
        /// </summary>
        public VitalityTaskInfo[] GetData()
        {
            if (!mInit)
            {
                Init();
            }
            return mArrays;
        }

        void Init()
        {
            // Reset before the pass so the total is recomputed rather than added to.
            maxvalue = 0;
            if (mArrays != null && !mInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, VitalityTaskInfo>();
                }
                dictionary.Clear();
                VitalityTaskInfo info = null;
                for (int i = 0; i < mArrays.Length; i++)
                {
                    info = mArrays[i];
                    if (info != null)
                    {
                        // A repeated ID is skipped entirely, so it neither replaces the first row
                        // nor adds to the total; e.g. tasks with MaxCount 3 and Value 10 and with
                        // MaxCount 2 and Value 5 give 40.
                        if (!dictionary.ContainsKey(info.ID))
                        {
                            maxvalue += info.MaxCount * info.Value;
                            dictionary.Add(info.ID, info);
                        }
                    }
                }
                mInit = true;
            }
        }

        public VitalityTaskInfo GetVitalityTaskInfo(int ID)
        {
            if (!mInit)
            {
                Init();
            }
            VitalityTaskInfo temp = null;
            if (dictionary.TryGetValue(ID, out temp))
            {
                return temp;
            }
            return null;
        }
        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
