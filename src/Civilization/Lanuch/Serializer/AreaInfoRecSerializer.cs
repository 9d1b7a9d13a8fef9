/*
 * Keeps the serialized area rows and indexes them by AreaID into a dictionary that GetDic and the
 * single-area lookup share. The index is built on the first call to either accessor. Destroy
 * clears it and resets the flag, so it is rebuilt on next use.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class AreaInfoRecSerializer : Serializer
    {
        public const string FileName = "AreaInfoRec";

        [SerializeField]
        AreaInfoRecInfo[] mArrays;

        DictionaryEx<int, AreaInfoRecInfo> mRegionInfoDic;

        bool Init = false;

        private void InitDic()
        {
            if (mRegionInfoDic == null)
            {
                mRegionInfoDic = new DictionaryEx<int, AreaInfoRecInfo>();
            }
            mRegionInfoDic.Clear();
            AreaInfoRecInfo mInfo = null;
            for (int index = 0; index < mArrays.Length; index++)
            {
                mInfo = mArrays[index];
                // Null rows are skipped, and each remaining row is added under its AreaID.
                if (mInfo != null)
                {
                    mRegionInfoDic.Add(mInfo.AreaID, mInfo);
                }
            }
            Init = true;
        }

        public DictionaryEx<int, AreaInfoRecInfo> GetDic()
        {
            if ( !Init )
            {
                InitDic();
            }
            // Returns the live dictionary instance rather than a copy.
            return mRegionInfoDic;
        }

        public AreaInfoRecInfo GetInnercityRegionInfo(int RegionID)
        {
            if( !Init )
            {
                InitDic();
            }
            AreaInfoRecInfo mInfo = null;
            // The RegionID argument is matched against the AreaID keys; a missing key returns
            // null.
            if (mRegionInfoDic.TryGetValue(RegionID, out mInfo))
            {
                return mInfo;
            }
            return null;
        }

        public override void Destroy()
        {
            if( mArrays != null )
            {
                mArrays = null;
            }
            if (mRegionInfoDic != null)
            {
                mRegionInfoDic.Clear();
            }
            Init = false;

            base.Destroy();
        }
    }
}
