/*
 * Maps buff ID strings to buff rows through a dictionary built from the serialized array on the
 * first GetBufferInfo call. Destroy drops the array, clears the dictionary and resets the flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class BufferSerializer : Serializer
    {
        public const string FileName = "Buffer";

        [SerializeField]
        BufferInfo[] mArrays;
        Dictionary<string, BufferInfo> dictionary;
        bool bInit = false;

        void Init()
        {
            // Returns at once when the dictionary is already built, so repeated calls cost
            // nothing.
            if (bInit)
            {
                return;
            }
            if (dictionary == null)
            {
                dictionary = new Dictionary<string, BufferInfo>();
            }
            dictionary.Clear();

            BufferInfo mInfo = null;
            for (int index = 0; index < mArrays.Length; index++)
            {
                mInfo = mArrays[index];
                if (mInfo != null)
                {
                    // Null rows are skipped, and if two rows share a BuffID only the first is
                    // kept.
                    if (!dictionary.ContainsKey(mInfo.BuffID))
                    {
                        dictionary.Add(mInfo.BuffID, mInfo);
                    }
                }
            }
            bInit = true;
        }
        /// <summary>
        /// 根据BuffID获取Buff信息
        /// </summary>
        /// <returns></returns>
        public BufferInfo GetBufferInfo(string strBufferID)
        {
            if (!bInit)
                Init();

            BufferInfo mInfo = null;
            // An unknown ID leaves mInfo null, so callers get null rather than an exception.
            dictionary.TryGetValue(strBufferID, out mInfo);
            return mInfo;
        }
        /// <summary>
        /// 销毁
        /// </summary>
        public override void Destroy()
        {
            mArrays = null;
            if (dictionary != null)
            {
                dictionary.Clear();
            }
            bInit = false;

            base.Destroy();
        }
    }
}
