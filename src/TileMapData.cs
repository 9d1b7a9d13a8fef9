using System;
using System.Collections.Generic;
using Civilization.Launch.Utils;
using UnityEngine;

/// <summary>
/// One terrain layer of a tile.
/// </summary>
public class TileSingleLayerData
{
    public byte cell;
}

/// <summary>
/// The world model: the size of the map, its areas, and per tile its area, resource and terrain
/// layers, read from the region pages "MapData/{x}_{y}" (8x8 regions of 8x8 tiles each, in data
/// coordinates) as they are needed. A page that is not there reads as empty.
/// </summary>
public class TileMapData
{
    public const int MaxTerrainLayer = 16;

    /// <summary>
    /// Tiles, then regions, along one side of a page.
    /// </summary>
    public const int PageTiles = 64;
    public const int PageRegions = 8;

    /// <summary>
    /// The area of a tile off the map.
    /// </summary>
    public const ushort NoArea = 63000;

    public int mapWidth;
    public int mapHeight;
    public int AreaDataVersion;
    public Dictionary<ushort, Area> areas = new Dictionary<ushort, Area>();

    private readonly Dictionary<int, RegionPageData> mPages = new Dictionary<int, RegionPageData>();

    public void SetSize(int width, int height)
    {
        mapWidth = width;
        mapHeight = height;
    }

    public Area GetAreaByIndex(ushort index)
    {
        Area area;
        return areas.TryGetValue(index, out area) ? area : null;
    }

    public void AddCustomArea(Area area)
    {
        areas[area.index] = area;
    }

    /// <summary>
    /// Fills each area's region and sub-region from the region class.
    /// </summary>
    public void MappingArea2ReginClass(RegionClass regionClass)
    {
        if (regionClass == null)
        {
            return;
        }
        regionClass.BuildRelationshipMap();
        Dictionary<int, SubRegionType> subRegions = regionClass.GetSubRegions();
        foreach (Area area in areas.Values)
        {
            area.subRegionID = regionClass.GetAreaParent(area.index);
            area.regionID = regionClass.GetSubRegionParent(area.subRegionID);
            SubRegionType sub;
            area.subRegClass = subRegions.TryGetValue(area.subRegionID, out sub) ? sub : null;
            area.regClass = regionClass.GetRegion(area.regionID);
        }
    }

    private bool Page(int x, int y, out RegionPageData page, out int item, out int offset)
    {
        page = null;
        item = offset = 0;
        if (x < 0 || y < 0 || x >= mapWidth || y >= mapHeight)
        {
            return false;
        }
        int px = x / PageTiles, py = y / PageTiles;
        int key = py * (mapWidth / PageTiles + 1) + px;
        if (!mPages.TryGetValue(key, out page))
        {
            page = DelegateProxy.Instance.OnLoadAsset(string.Format("MapData/{0}_{1}", px, py), null) as RegionPageData;
            mPages[key] = page;
        }
        int rx = x % PageTiles / TileMap.reginDataW, ry = y % PageTiles / TileMap.reginDataH;
        item = ry * PageRegions + rx;
        offset = (y % TileMap.reginDataH) * TileMap.reginDataW + x % TileMap.reginDataW;
        return true;
    }

    private static bool Has(RegionPageData page, int item)
    {
        return page != null && page.data != null && item < page.data.Count && page.data[item] != null;
    }

    /// <summary>
    /// The area of a tile in data coordinates: 0 where no page holds it, NoArea off the map.
    /// </summary>
    public ushort GetAreaAt(int x, int y, bool fromPage = false)
    {
        RegionPageData page;
        int item, offset;
        if (!Page(x, y, out page, out item, out offset))
        {
            return NoArea;
        }
        return page != null ? page.GetIndex(item, offset) : (ushort)0;
    }

    /// <summary>
    /// The area of a tile, or 0 when that area is of the filtered type.
    /// </summary>
    public ushort GetFilterAreaAt(int x, int y, AreaType filter)
    {
        ushort id = GetAreaAt(x, y, true);
        Area area = GetAreaByIndex(id);
        return area != null && area.type == filter ? (ushort)0 : id;
    }

    /// <summary>
    /// The resource of a tile: id in bits 8 and up, climate - 1 in bits 5 to 7, level in bits 0 to 4.
    /// </summary>
    public ushort GetRes(int x, int y)
    {
        RegionPageData page;
        int item, offset;
        if (!Page(x, y, out page, out item, out offset) || !Has(page, item))
        {
            return 0;
        }
        ushort[] buffer = page.GetResBuffer(item);
        return buffer != null && offset < buffer.Length ? buffer[offset] : (ushort)0;
    }

    /// <summary>
    /// The terrain layers of a tile: one 4-bit cell per layer, layer i in bits 4i to 4i+3.
    /// </summary>
    public ulong GetCombinNumbers(int x, int y)
    {
        RegionPageData page;
        int item, offset;
        if (!Page(x, y, out page, out item, out offset) || !Has(page, item))
        {
            return 0;
        }
        List<ulong> buffer = page.GetSplatBuffer(item);
        return buffer != null && offset < buffer.Count ? buffer[offset] : 0;
    }
}

/// <summary>
/// Reads the areas data: a text asset of lines "key=value" (version) and
/// "index,type,climate,layer,centerX,centerY,neighbour neighbour ..." (one area each).
/// </summary>
public static class TileMapManager
{
    /// <summary>
    /// The tiles of one region, the length of a page item's buffers.
    /// </summary>
    public static int RegionDataPageSize = 64;

    public static void LoadAreasData(TextAsset data, TileMapData mapData)
    {
        if (data == null)
        {
            return;
        }
        foreach (string raw in data.text.Split('\n'))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line[0] == '#')
            {
                continue;
            }
            if (line.StartsWith("version=", StringComparison.Ordinal))
            {
                mapData.AreaDataVersion = int.Parse(line.Substring(8));
                continue;
            }
            string[] cells = line.Split(',');
            Area area = new Area();
            area.index = ushort.Parse(cells[0]);
            area.type = (AreaType)Enum.Parse(typeof(AreaType), cells[1]);
            area.climate = (Climate)Enum.Parse(typeof(Climate), cells[2]);
            area.layer = (LayerSetting.TypeEnum)Enum.Parse(typeof(LayerSetting.TypeEnum), cells[3]);
            area.m_Center = new IntVector2(int.Parse(cells[4]), int.Parse(cells[5]));
            area.neightbors = new List<ushort>();
            area.edges = new List<int>();
            if (cells.Length > 6)
            {
                foreach (string n in cells[6].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    area.neightbors.Add(ushort.Parse(n));
                }
            }
            area.neightborsCount = area.neightbors.Count;
            area.link = true;
            mapData.areas[area.index] = area;
        }
    }
}
