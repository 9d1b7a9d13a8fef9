/*
 * Builds an ID-keyed dictionary over the serialized alliance build rows the first time either
 * accessor is called, then serves single lookups and the whole map from it. Destroy clears the map
 * and resets the flag, so a later accessor call rebuilds it from the array.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class AllianceBuildSerializer : Serializer
    {
        public const string     FileName            = "AllianceBuild";

        [SerializeField]
        AlliancebuildInfo[]             mAllianceBuilds;

        DictionaryEx<int, AlliancebuildInfo>    mAlliancebuildInfoDic;
        /// <summary>
        /// Guards InitDic; both public accessors check it, so the map is built at most once between
        /// Destroy calls.
        /// </summary>
        bool Init = false;

        void InitDic()
        {
            if (mAlliancebuildInfoDic == null)
            {
                mAlliancebuildInfoDic = new DictionaryEx<int, AlliancebuildInfo>();
            }
            mAlliancebuildInfoDic.Clear();
            AlliancebuildInfo mInfo = null;
            for (int i = 0; i < mAllianceBuilds.Length; i++)
            {
                mInfo = mAllianceBuilds[i];
                if (mInfo != null)
                {
                    // Null rows are skipped, and for a duplicated ID the first row is kept.
                    if (!mAlliancebuildInfoDic.ContainsKey(mInfo.ID))
                    {
                        mAlliancebuildInfoDic.Add(mInfo.ID, mInfo);
                    }
                }
            }
            Init = true;
        }

        public AlliancebuildInfo GetAlliancebuildInfo(int mType)
        {
            if (!Init)
            {
                InitDic();
            }
            AlliancebuildInfo mInfo = null;
            // The argument is matched against the row ID keys used in InitDic.
            mAlliancebuildInfoDic.TryGetValue(mType, out mInfo);
            return mInfo;
        }

        public DictionaryEx<int, AlliancebuildInfo> GetDic()
        {
            if( !Init )
            {
                InitDic();
            }
            // Returns the live dictionary instance, so changes made through it affect later
            // lookups.
            return mAlliancebuildInfoDic;
        }

        public override void Destroy()
        {
            if (mAlliancebuildInfoDic != null)
            {
                mAlliancebuildInfoDic.Clear();
            }
            mAllianceBuilds = null;
            Init = false;

            base.Destroy();
        }
    }
}
