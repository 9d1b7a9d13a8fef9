/*
 * Indexes the serialized build detail tile rows by BuildType in a dictionary built on the first
 * GetBuildDetailTileInfo call, then answers lookups from it. Destroy drops the array, clears the
 * dictionary and resets the flag.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
    public class BuildDetailTileSerializer : Serializer
    {
        public const string FileName = "BuildDetailTile";

        [SerializeField]
        BuildDetailTileInfo[] mArrays;
        Dictionary<int, BuildDetailTileInfo> dictionary;

        bool bInit = false;

        void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, BuildDetailTileInfo>();
                }
                dictionary.Clear();
                BuildDetailTileInfo mInfo = null;
                for (int index = 0; index < mArrays.Length; index++)
                {
                    mInfo = mArrays[index];
                    // For a repeated BuildType, the first row in array order is kept.
                    if (!dictionary.ContainsKey(mInfo.BuildType))
                    {
                        dictionary.Add(mInfo.BuildType, mInfo);
                    }
                }
                bInit = true;
            }
        }
        /// <summary>
        /// 获取详细内容
        /// </summary>
        /// <param name="BuildType">城池类型,-1默认</param>
        /// <returns></returns>
        public BuildDetailTileInfo GetBuildDetailTileInfo(int BuildType)
        {
            if (!bInit)
                Init();

            BuildDetailTileInfo mInfo = null;
            // A BuildType with no row returns null. The lookup is exact, so -1 is found only if a
            // row is stored under -1.
            if (dictionary.TryGetValue(BuildType, out mInfo))
            {
                return mInfo;
            }
            return null;
        }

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
