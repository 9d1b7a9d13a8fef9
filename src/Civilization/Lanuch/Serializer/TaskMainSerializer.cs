/*
 * Maps main-line task IDs to their rows through a dictionary filled from mArrays on the first
 * GetTaskMainInfo call. Null rows are skipped, and for a repeated TaskID the first row is kept
 * without any warning. A missing ID gives null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 任务主线排序
    /// </summary>
    public class TaskMainSerializer : Serializer
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public const string FileName = "TaskMain";
        [SerializeField]
        private TaskMainInfo[] mArrays;
        //词典
        Dictionary<int, TaskMainInfo> dictionary;
        //是否初始化
        bool bInit = false;

        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, TaskMainInfo>();
                }
                dictionary.Clear();
                TaskMainInfo info = null;
                // Length is read without a null check, so mArrays must be assigned before the
                // first lookup.
                for (int i = 0; i < mArrays.Length; i++)
                {
                    info = mArrays[i];
                    if (info != null && !dictionary.ContainsKey(info.TaskID))
                    {
                        dictionary.Add(info.TaskID, info);
                    }
                }
                bInit = true;
            }
        }

        /// <summary>
        /// 获得指定的ID的任务
        /// </summary>
        /// <param name="TaskID"></param>
        /// <returns></returns>
        public TaskMainInfo GetTaskMainInfo(int TaskID)
        {
            if (!bInit)
            {
                Init();
            }

            TaskMainInfo info = null;
            // TryGetValue keeps an unknown TaskID from throwing; it comes back as null.
            if (dictionary.TryGetValue(TaskID, out info))
            {
                return info;
            }
            return null;
        }
        /// <summary>
        /// 释放
        /// </summary>
        public override void Destroy()
        {
            if (dictionary != null)
                dictionary.Clear();
            mArrays = null;
            base.Destroy();
        }
    }
}
