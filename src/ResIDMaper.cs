/*
 * Maps resource ids to display settings such as prefab, effect and sound paths, size and frame
 * rate. Get loads the mapper asset once, keeps it in s_ResIDMapper and calls Init, which groups
 * the mapData entries by ResID in array order. The lookup methods read that grouping. When no
 * subregion or style matches, they fall back to the first entry for that ResID.
 */
using Civilization.Launch.Define;
using Civilization.Launch.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ResIDMaperPair
{
    public uint ResID;
    public int ResourceID;
    public Vector3 Offset;

    public bool ISAnimation;

    public Vector2 Size = new Vector2(400, 400);

    public int FrameRate = 3;

    public string PrefabPath;

    public string effectPrefabPath;

    public string soundPath;
    // Relation to subRegionID
    public int subRegionID;  
    // styleid
    public int styleID;      
}
public class ResIDMaper : ScriptableObject
{
    public ResIDMaperPair[] mapData;
    public Dictionary<uint, List<ResIDMaperPair>> dic;
    /// <summary>
    /// Set by the first Get call that loads successfully; Get retries the load while this stays
    /// null.
    /// </summary>
    static public ResIDMaper s_ResIDMapper = null;
    static public ResIDMaper Get()
    {
        if (s_ResIDMapper == null)
        {
            s_ResIDMapper = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.ResIDMapper, null) as ResIDMaper;
            if (s_ResIDMapper != null)
                s_ResIDMapper.Init();
        }
        return s_ResIDMapper;
    }
    /// <summary>
    /// Runs only while dic is null, so repeat calls keep the first grouping even if mapData changes
    /// later.
    /// </summary>
    public void Init()
    {
        if (dic == null)
        {
            dic = new Dictionary<uint, List<ResIDMaperPair>>();
            int i = 0, total = mapData.Length;
            for (i = 0; i < total; i++)
            {
                if (!dic.ContainsKey(mapData[i].ResID))
                {
                    dic[mapData[i].ResID] = new List<ResIDMaperPair>();
                }
                List<ResIDMaperPair> list = dic[mapData[i].ResID];
                list.Add(mapData[i]);
            }
        }
    }

    /// <summary>
    /// Requires Init to have run, since dic is read directly. Returns the shared list, or null for
    /// an unknown resID.
    /// </summary>
    public List<ResIDMaperPair> GetResourePairs(uint resID)
    {
        if (dic.ContainsKey(resID))
            return dic[resID];
        return null;
    }

    public bool HasMaperPair(uint resID)
    {
        List<ResIDMaperPair> list = GetResourePairs(resID);
        if (list == null)
            return false;
        return true;
    }

    // SubRegionID
    public ResIDMaperPair GetResoucePairWithSubReginID(uint resID, int subRegionID)
    {
        // Returns the first pair with a matching subRegionID; otherwise the first pair for resID,
        // or null when resID is unknown.
        List<ResIDMaperPair> list = GetResourePairs(resID);
        if ( list == null)
            return null;
        for ( int i = 0 ; i < list.Count ; i ++ )
        {
            ResIDMaperPair rip = list[i];
            if (rip.subRegionID == subRegionID)
                return rip;
        }

        if (list.Count > 0)
            return list[0];
        return null;
    }

    /// <summary>
    /// Same search as above, but matching styleID.
    /// </summary>
    public ResIDMaperPair GetResoucePairWithStyleID(uint resID, int styleID)
    {
        List<ResIDMaperPair> list = GetResourePairs(resID);
        if (list == null)
            return null;
        for (int i = 0; i < list.Count; i++)
        {
            ResIDMaperPair rip = list[i];
            if (rip.styleID == styleID)
                return rip;
        }

        if (list.Count > 0)
            return list[0];
        return null;
    }


    public ResIDMaperPair GetResoucePair(uint resID)
    {
        List<ResIDMaperPair> list = GetResourePairs(resID);
        if (list == null)
            return null;
        if (list.Count > 0)
            return list[0];
        return null;
    }
}
