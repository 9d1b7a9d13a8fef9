/*
 * Holds inner-city chunk rows that Unity serializes into the private mArrays field and answers
 * lookups by ChunkID through a dictionary built on demand. GetDic and GetInnerCityChunkInfo both
 * call InitDic on first use, guarded by the Init flag, so the array must be filled before either
 * is called. Destroy empties the cache, drops the array and clears the flag before the base
 * teardown.
 */
using UnityEngine;
using Civilization.Launch.Helpers;

using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class InnerCityChunkSerializer : Serializer
    {
        public const string FileName = "InnerCityChunk";
        [SerializeField]
        private InnerCityChunkInfo[] mArrays;
        private DictionaryEx<int, InnerCityChunkInfo> mInnerCityChunkDic;
        private bool Init;

        private void InitDic()
        {
            if (mInnerCityChunkDic == null)
            {
                mInnerCityChunkDic = new DictionaryEx<int, InnerCityChunkInfo>();
            }
            // The map object is reused, so it is cleared before it is refilled.
            mInnerCityChunkDic.Clear();
            InnerCityChunkInfo mCityChunkInfo = null;
            for (int i = 0; i < mArrays.Length; i++)
            {
                mCityChunkInfo = mArrays[i];
                if (mCityChunkInfo != null)
                {
                    // Every non-null row is added under its ChunkID, and null slots in the array
                    // are skipped.
                    mInnerCityChunkDic.Add(mCityChunkInfo.ChunkID, mCityChunkInfo);
                }
            }
            Init = true;
        }

        public DictionaryEx<int, InnerCityChunkInfo> GetDic()
        {
            if (!Init)
            {
                InitDic();
            }
            // Returns the cache itself, not a copy, so every caller shares the same instance that
            // GetInnerCityChunkInfo reads.
            return mInnerCityChunkDic;
        }

        public InnerCityChunkInfo GetInnerCityChunkInfo(int mChunkID)
        {
            if (!Init)
            {
                InitDic();
            }
            InnerCityChunkInfo mCityChunkInfo = null;
            if (mInnerCityChunkDic.TryGetValue(mChunkID, out mCityChunkInfo))
            {
                return mCityChunkInfo;
            }

            // An unknown ChunkID returns null.
            return null;
        }

        public override void Destroy()
        {
            if (mInnerCityChunkDic != null)
            {
                mInnerCityChunkDic.Clear();
            }

            mArrays = null;
            Init = false;
            base.Destroy();
        }
    }
}
