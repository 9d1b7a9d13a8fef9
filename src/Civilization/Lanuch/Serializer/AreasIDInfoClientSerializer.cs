/*
 * Indexes client area rows by their short AreasID on first use and resolves lookups with a
 * fallback: an ID that has no row falls back to the row stored under -1. Destroy clears the index
 * and resets the flag.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class AreasIDInfoClientSerializer : Serializer
    {
        public const string FileName = "AreasIDInfoClient";

        [SerializeField]
        AreasidinfoclientInfo[] mArrays;

        DictionaryEx<short, AreasidinfoclientInfo> mAreasInfoDic;

        bool Init = false;

        private void InitDic()
        {
            if (mAreasInfoDic == null)
            {
                mAreasInfoDic = new DictionaryEx<short, AreasidinfoclientInfo>();
            }
            mAreasInfoDic.Clear();
            AreasidinfoclientInfo mInfo = null;
            for (int index = 0; index < mArrays.Length; index++)
            {
                mInfo = mArrays[index];
                if (mInfo != null)
                {
                    // Null rows are skipped, and each other row is keyed by its AreasID.
                    mAreasInfoDic.Add(mInfo.AreasID, mInfo);
                }
            }
            Init = true;
        }

        /// <summary>
        /// Private accessor that builds the index on demand before returning it.
        /// </summary>
        private DictionaryEx<short, AreasidinfoclientInfo> GetDic()
        {
            if (!Init)
            {
                InitDic();
            }
            return mAreasInfoDic;
        }

        public AreasidinfoclientInfo GetAreasClientInfo(short areasId)
        {
            if (!Init)
            {
                InitDic();
            }
            AreasidinfoclientInfo mInfo = null;
            
            if (mAreasInfoDic.TryGetValue(areasId, out mInfo))
            {
                return mInfo;
            }
            else
            {
                // This is the fallback step; for example, asking for 12 when only rows 3 and -1
                // exist returns the -1 row.
                mAreasInfoDic.TryGetValue((short)(-1), out mInfo);
            }
            
            return mInfo;
        }

        public override void Destroy()
        {
            if (mAreasInfoDic != null)
            {
                mAreasInfoDic.Clear();
            }
            mArrays = null;
            Init = false;

            base.Destroy();
        }
    }
}
