/*
 * Indexes InnerCityBuild rows by BuildType, building the map on the first call to GetDic or
 * GetBuildInfo and marking it with the Init flag. When several rows share a BuildType, only the
 * first in array order is kept. Destroy clears the map, releases the rows and clears the flag.
 */
using UnityEngine;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Serializer;

using Civilization.Lanuch.Utils;

public class InnerCityBuildSerializer : Serializer
{
    public const string FileName = "InnerCityBuild";
    [SerializeField]
    private InnerCityBuildInfo[] mArrays;
    private DictionaryEx<int, InnerCityBuildInfo> mCityBuildTypeDic;
    private bool Init;

    private void InitDic()
    {
        if (mCityBuildTypeDic == null)
        {
            mCityBuildTypeDic = new DictionaryEx<int, InnerCityBuildInfo>();
        }
        mCityBuildTypeDic.Clear();
        InnerCityBuildInfo mBuildInfo = null;
        for (int i = 0; i < mArrays.Length; i++)
        {
            mBuildInfo = mArrays[i];
            // Null rows are skipped, and the ContainsKey test keeps the first row for each
            // BuildType.
            if (mBuildInfo != null && !mCityBuildTypeDic.ContainsKey(mBuildInfo.BuildType))
            {
                mCityBuildTypeDic.Add(mBuildInfo.BuildType, mBuildInfo);
            }
        }
        Init = true;
    }

    public DictionaryEx<int, InnerCityBuildInfo> GetDic()
    {
        if (!Init)
        {
            InitDic();
        }

        // Returns the shared cache itself, so any change a caller makes shows up in later
        // GetBuildInfo results.
        return mCityBuildTypeDic;
    }

    public InnerCityBuildInfo GetBuildInfo(int mBuildType)
    {
        if (!Init)
        {
            InitDic();
        }
        InnerCityBuildInfo mBuildInfo = null;
        if (mCityBuildTypeDic.TryGetValue(mBuildType, out mBuildInfo))
        {
            return mBuildInfo;
        }
        // A BuildType with no row returns null.
        return null;
    }

    public override void Destroy()
    {
        if (mCityBuildTypeDic != null)
        {
            mCityBuildTypeDic.Clear();
        }
        mArrays = null;
        Init = false;
        base.Destroy();
    }
}
