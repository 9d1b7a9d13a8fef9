/*
 * Stores per-page resource, splat and index buffers in a serialized asset, read by page index.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]

public class RegionPageDataItem
{
    [SerializeField]
    public ushort[] resBuffer;

    [SerializeField]
    public List<ulong> splatBuffer;

    [SerializeField]
    public ushort[] indexBuffer;
}

[System.Serializable]
public class RegionPageData : ScriptableObject
{
    public int Version;

    [SerializeField]
    public List<RegionPageDataItem> data;

    /// <summary>
    /// Unlike the index getters below, this throws for a bad page index.
    /// </summary>
    public ushort[] GetResBuffer(int index)
    {
        return data[index].resBuffer;
    }

    public List<ulong> GetSplatBuffer(int index)
    {
        return data[index].splatBuffer;
    }

    /// <summary>
    /// Any failure, such as an index past the end, returns a new zeroed array of
    /// TileMapManager.RegionDataPageSize entries instead of throwing.
    /// </summary>
    public ushort[] GetIndexBuffer(int index)
    {
        try
        {
            return data[index].indexBuffer;
        }
        catch (System.Exception )
        {
            return new ushort[TileMapManager.RegionDataPageSize];
        }
    }

    /// <summary>
    /// Returns 0 on any failure, whether the page or the offset is out of range.
    /// </summary>
    public ushort GetIndex(int index, int offsetIndex)
    {
        try
        {
            return data[index].indexBuffer[offsetIndex];
        }
        catch (System.Exception )
        {
            return 0;
        }
    }
}
