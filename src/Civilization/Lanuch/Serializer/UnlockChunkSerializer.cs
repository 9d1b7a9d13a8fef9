/*
 * Indexes the chunk unlock rows by ChunkID in a DictionaryEx built on the first call to GetDic or
 * GetUnlockChunkInfo. GetDic hands out that same dictionary object, so callers holding it also see
 * the clear done by Destroy. Destroy empties it and resets the flag, so the next call refills it
 * from mArrays.
 */
using UnityEngine;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 城区解锁
    /// </summary>
    public class UnlockChunkSerializer : Serializer
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public const string FileName = "UnlockChunk";
        [SerializeField]
        private UnlockChunkInfo[] mArrays;//全部数据
        DictionaryEx<int, UnlockChunkInfo> mCityChunkDic;

        /// <summary>
        /// This is a flag field, not a method; the dictionary is built by InitDic.
        /// </summary>
        bool Init = false;
        void InitDic()
        {
            if (mCityChunkDic == null)
            {
                mCityChunkDic = new DictionaryEx<int, UnlockChunkInfo>();
            }
            mCityChunkDic.Clear();
            UnlockChunkInfo info = null;
            for (int i = 0; i < mArrays.Length; i++)
            {
                info = mArrays[i];
                if (info != null)
                {
                    // Each non-null row is added with no duplicate check, so ChunkID values are
                    // expected to be unique; how a repeat is handled depends on DictionaryEx.Add.
                    mCityChunkDic.Add(info.ChunkID, info);
                }
            }
            Init = true;
        }
        /// <summary>
        /// 获得解锁字典
        /// </summary>
        /// <returns></returns>
        public DictionaryEx<int, UnlockChunkInfo> GetDic()
        {
            if (!Init)
            {
                InitDic();
            }
            return mCityChunkDic;
        }

        /// <summary>
        /// 获得指定的ID的位置信息
        /// </summary>
        /// <param name="mChunkID"></param>
        /// <returns></returns>
        public UnlockChunkInfo GetUnlockChunkInfo(int mChunkID)
        {
            if (!Init)
            {
                InitDic();
            }
            UnlockChunkInfo info = null;
            // An unknown chunk ID returns null.
            if (mCityChunkDic.TryGetValue(mChunkID, out info))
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
            if (mCityChunkDic != null) mCityChunkDic.Clear();
            mArrays = null;
            Init = false;
            base.Destroy();
        }
    }
}
