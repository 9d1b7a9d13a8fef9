/*
 * Holds the map resources loaded at launch in one shared instance: a RegionClass asset, the parsed
 * TileMapData and a RegionPageData read only for its version. Each load method stores its result
 * and version, then invokes the caller's callback whether or not loading worked. Callers therefore
 * run all three loads, then ask CheckThreeVerion whether the versions agree before using the data.
 * The two asset loads go through DelegateProxy asynchronously, carrying the callback in a
 * VarStore, while the page load is synchronous.
 */
using Civilization.Launch.Define;
using Civilization.Launch.Delegate;
using Civilization.Launch.Utils;
using Civilization.Launch.Helpers;
using UnityEngine;
using Civilization.Core.Var;
using Civilization.Lanuch.Utils;

public class MapResInitManager
{
    public MapResInitManager()
    {

    }
    private static MapResInitManager mInstance = null;
    /// <summary>
    /// Created on first access and kept from then on, though the public constructor still allows
    /// separate instances.
    /// </summary>
    public static MapResInitManager INSTANCE
    {
        get
        {
            if (mInstance != null)
                return mInstance;
            mInstance = new MapResInitManager();
            return mInstance;
        }
    }

    private RegionClass mRegionClass = null;
    private TileMapData mTileMapData = null;

    /// <summary>
    /// Each version stays -1 until its load succeeds, and a failed load leaves the earlier value in
    /// place.
    /// </summary>
    private int regionClassVersion = -1;
    private int areasDataVersion = -1;
    private int mapDataVersion = -1;
    public RegionClass GetRegionClass()
    {
        return mRegionClass;
    }

    public TileMapData GetTileMapData()
    {
        return mTileMapData;
    }

    public int RegionclassVersion
    {
        get
        {
            return regionClassVersion;
        }
    }

    public int AreadataVersion
    {
        get
        {
            return areasDataVersion;
        }
    }

    public int MapdataVersion
    {
        get
        {
            return mapDataVersion;
        }
    }
    /// <summary>
    /// Returns -1 if any pair differs, logging one error per mismatched pair, and otherwise the
    /// shared version. With region 5, area 5 and map 4, two errors are logged and -1 is returned,
    /// while all three at 5 return 5. If nothing has loaded, all are -1 and so is the result.
    /// </summary>
    public int CheckThreeVerion()
    {
        int checkRet = 0;
        if (RegionclassVersion != AreadataVersion)
        {
            LogHelper.LogError(string.Concat("client different! CheckThreeVerion() RegionclassVersion:", RegionclassVersion, " |AreadataVersion:", AreadataVersion));
            checkRet = -1;
        }

        if (RegionclassVersion != MapdataVersion)
        {
            LogHelper.LogError(string.Concat("client different! CheckThreeVerion() RegionclassVersion:", RegionclassVersion, " |MapdataVersion:", MapdataVersion));
            checkRet = -1;
        }

        if (MapdataVersion != AreadataVersion)
        {
            LogHelper.LogError(string.Concat("client different! CheckThreeVerion() MapdataVersion:", MapdataVersion, " |AreadataVersion:", AreadataVersion));
            checkRet = -1;
        }

        if (checkRet == 0)
        {
            checkRet = MapdataVersion;
        }
        return checkRet;
    }

    /// <summary>
    /// 加载regionlcass
    /// </summary>
    public void RegionClassCall(OnActionCallback call)
    {
        // The callback travels in the VarStore so the completion handler can fetch it from
        // delegate slot 0.
        VarStore varStore = VarStore.CreateVarStore();
        varStore.AddDelegate(call);
        DelegateProxy.Instance.OnAsyncLoadAsset(TileMapResDefine.RegionClassPath, RegionClassCompleteCall, varStore);
    }

    private void RegionClassCompleteCall(Object oAsset, string strFileName, VarStore varStore)
    {
        mRegionClass = oAsset as RegionClass;
        if (mRegionClass != null)
        {
            regionClassVersion = (int)mRegionClass.Version;
        }
        else
        {
            LogHelper.LogError("RegionClassCompleteCall mRegionClass is Null!!!");
        }

        // Invoked even when the asset failed to load, so the caller must check GetRegionClass for
        // null.
        OnActionCallback cb = varStore.GetDelegate(0) as OnActionCallback;
        if (cb != null)
        {
            cb();
        }
    }

    /// <summary>
    /// 加载tilemapdata
    /// </summary>
    public void TileMapDataCall(OnActionCallback call)
    {
        VarStore varStore = VarStore.CreateVarStore();
        varStore.AddDelegate(call);
        DelegateProxy.Instance.OnAsyncLoadAsset(TileMapResDefine.TileMapDataPath, TileMapDataCallCompleteCall, varStore);
    }

    private void TileMapDataCallCompleteCall(Object oAsset, string strFileName, VarStore varStore)
    {
        TextAsset data = oAsset as TextAsset;
        if (data != null)
        {
            // A fresh TileMapData replaces any earlier one and is sized 8192 by 8192 before the
            // area data is parsed into it.
            mTileMapData = new TileMapData();
            mTileMapData.SetSize(8192, 8192);
            TileMapManager.LoadAreasData(data, mTileMapData);
            areasDataVersion = mTileMapData.AreaDataVersion;

            // unload la asset
            Resources.UnloadAsset(data);
        }
        else
        {
            LogHelper.LogError("TileMapDataCallCompleteCall data is Null!!!");
        }

        OnActionCallback cb = varStore.GetDelegate(0) as OnActionCallback;
        if (cb != null)
        {
            cb();
        }
    }

    public void MapDataABCall(OnActionCallback call)
    {
        // The format yields the page name 0_0 under MapData, and only this page is read to get the
        // map data version.
        string resPath = LaunchUtils.StringBuilder("MapData/", string.Format("{0}_{1}", 0, 0));
        RegionPageData pageData = DelegateProxy.Instance.OnLoadAsset(resPath, null) as RegionPageData;
        if (pageData != null)
        {
            mapDataVersion = (int)pageData.Version;
        }
        else
        {
            LogHelper.LogError("MapDataABCall pageData is Null!!!");
        }

        // Runs before this method returns, after a success or a failure alike.
        if (call != null)
        {
            call();
        }
    }

}
