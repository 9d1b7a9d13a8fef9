using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

// 地块
public class Area
{
    /// <summary>
    /// index is the id that GetAreaAt returns for this area's tiles. The tile scan, the neighbour
    /// scan and the border tests all compare against it.
    /// </summary>
    public ushort index;
    public ushort parent; //指向父节点
    public IntVector2 m_Center; //地图坐标位置
    public int neightborsCount = 0; //邻居数量
    public List<ushort> neightbors; //临居索引
    UIAtlas m_LineAtlas;
    public UIAtlas lineAtlas
    {
        get { return m_LineAtlas; }
        set { m_LineAtlas = value; }
    }
    /// <summary>
    /// Duplicates are ignored, so neightbors holds each id once. None of these methods create the
    /// list, so it must be assigned before they are called.
    /// </summary>
    public void AddNeighbor(ushort id)
    {
        if (!neightbors.Contains(id))
        {
            neightbors.Add(id);
        }
    }
    public void RemoveNeighbor(ushort id)
    {
        if (neightbors.Contains(id))
        {
            neightbors.Remove(id);
        }
    }
    /// <summary>
    /// This is a linear scan and gives the same answer as neightbors.Contains.
    /// </summary>
    public bool IsNeightbor(ushort value)
    {
        for (int i = 0; i < neightbors.Count; i++)
        {
            if (neightbors[i] == value)
            {
                return true;
            }
        }
        return false;
    }
    public List<int> edges;
    public AreaType type;
    public Climate climate;
    public LayerSetting.TypeEnum layer;
    public RegionType regClass;
    public SubRegionType subRegClass;
    List<IntVector2> m_Points;
    List<IntVector2> m_OutEdgePoints;
    static Color[] s_ColorFlag;
    //地块颜色，侦错辅助使用
    public Color areaLineColor = Color.black;
    /// <summary>
    /// The table is built on the first call and shared by all areas. Unlisted types inside the
    /// array return default Color (all zero), and a type value of 49 or more throws
    /// IndexOutOfRangeException.
    /// </summary>
#if AREA_COLOR_FLAGS
    public static Color GetColorFlag(AreaType type)
    {
        if (s_ColorFlag == null)
        {
            s_ColorFlag = new Color[49];
            s_ColorFlag[(int)AreaType.BlackDesert] = new Color(0.0f, 0.0f, 0f);
            s_ColorFlag[(int)AreaType.Desert] = new Color(0.39215687f, 0.0f, 0f);
            s_ColorFlag[(int)AreaType.Plain] = new Color(0.0f, 0.39215687f, 0f);
            s_ColorFlag[(int)AreaType.Hill] = new Color(0.0f, 0.0f, 0.39215687f);
            s_ColorFlag[(int)AreaType.BlackArctic] = new Color(0.39215687f, 0.0f, 0.39215687f);
            s_ColorFlag[(int)AreaType.Volcanic] = new Color(0.98039216f, 0.0f, 0.0f);
            s_ColorFlag[(int)AreaType.Water] = new Color(0.0f, 0.98039216f, 0.98039216f);
            s_ColorFlag[(int)AreaType.Ocean] = new Color(0.98039216f, 0.98039216f, 0.0f);
            s_ColorFlag[(int)AreaType.Forest] = new Color(0.47058824f, 0.3137255f, 0.11764706f);
            s_ColorFlag[(int)AreaType.Mountain] = new Color(0.0f, 0.78431374f, 0.78431374f);
            s_ColorFlag[(int)AreaType.Swamp] = new Color(0.11764706f, 0.39215687f, 0.78431374f);
            s_ColorFlag[(int)AreaType.Cavity] = new Color(0.11764706f, 0.0f, 0.5882353f);
            s_ColorFlag[(int)AreaType.Rock] = new Color(0.78431374f, 0.78431374f, 0.39215687f);
            s_ColorFlag[(int)AreaType.Tundra] = new Color(0.78431374f, 0.7058824f, 0.39215687f);
            s_ColorFlag[(int)AreaType.Ruins] = new Color(0.5882353f, 0.39215687f, 0.78431374f);
            s_ColorFlag[(int)AreaType.Flame] = new Color(0.98039216f, 0.0f, 0.5882353f);
            s_ColorFlag[(int)AreaType.Grass] = new Color(0.47058824f, 0.7058824f, 0.50980395f);
            s_ColorFlag[(int)AreaType.Dust] = new Color(0.5882353f, 0.8235294f, 0.627451f);
        }
        return s_ColorFlag[(int)type];
    }
#endif
    public int regionID = -1;//区域ID
    public int subRegionID = -1;//区域ID
    public bool fogEnable = false; //迷雾启用标识
    /// <summary>
    /// 地块迷雾系统
    /// </summary>
    public Dictionary<int, IntVector2> visiblePoints = new Dictionary<int, IntVector2>();
    private float oldFogAlpha;
    /// <summary>
    /// The flag and alpha are stored even when visiblePoints is empty. Only the tiles listed there
    /// are pushed to the first TileMap.
    /// </summary>
    public void SetFog(bool value, float alpha)
    {
        fogEnable = value;
        oldFogAlpha = alpha;
        foreach (var v in visiblePoints)
        {
            TileMap.list[0].SetWarFog(v.Value.x, v.Value.y, value, alpha);
        }
    }
    // 地块中心点
    public IntVector2 center
    {
        get { return m_Center; }
        set
        {
            if (m_Center != value)
            {
                m_Center = value;
            }
        }
    }

    /// <summary>
    /// This touches tile visibility only and leaves fogEnable and the stored alpha as they are.
    /// </summary>
    public void SetVisible(bool value)
    {
        foreach (var v in visiblePoints)
        {
            TileMap.list[0].SetVisible(v.Value.x, v.Value.y, value);
        }
    }

    /// <summary>
    /// 获取本地块包, 内含的所有元素tile数据
    /// </summary>
    /// <returns></returns>
    public List<IntVector2> GetTilesData()
    {
        // This scans offsets -50..49 on each axis around center. For centre (10,20) that is x
        // -40..59 and y -30..69, so area tiles further out are never collected. The list is filled
        // once and cached; later changes to centre or map data are not picked up.
        int offsetX = -50;
        int offsetY = -50;
        if (m_Points == null)
        {
            m_Points = new List<IntVector2>();

            for (offsetX = -50; offsetX < 50; offsetX++)
            {
                for (offsetY = -50; offsetY < 50; offsetY++)
                {
                    IntVector2 tempIndex = new IntVector2(center.x + offsetX, center.y + offsetY);
                    ushort area_id = TileMap.list[0].mapData.GetAreaAt(tempIndex.x, tempIndex.y,true);
                    if (area_id == index)
                    {
                        m_Points.Add(tempIndex);
                    }
                }
            }
        }
        return m_Points;
    }

    /// <summary>
    /// This reads m_Points directly, so GetTilesData must have run first. Only the four
    /// side-sharing tiles count, so diagonal contact does not make a neighbour. Each id is returned
    /// once.
    /// </summary>
    public List<ushort> GetNeighbors()
    {
         TileMapData tileMapData = TileMap.list[0].mapData;
        int offset_x = 0;
        int offset_y = 0;
        Dictionary<ushort, bool> areaNeighbor = new Dictionary<ushort, bool>();
        for (int i = 0; i < m_Points.Count; i++)
        {
            IntVector2 p = m_Points[i];
            for (offset_x = -1; offset_x < 2; offset_x++)
            {
                for (offset_y = -1; offset_y < 2; offset_y++)
                {
                    // Together with the next check this leaves only (0,±1) and (±1,0).
                    if (offset_x != 0 && offset_y != 0)
                    {
                        continue;
                    }
                    if (offset_x == 0 && offset_y == 0)
                    {
                        continue;
                    }
                    ushort area_id = tileMapData.GetAreaAt(p.x + offset_x, p.y + offset_y,true);
                    if (area_id != index && !areaNeighbor.ContainsKey(area_id))
                    {
                        areaNeighbor.Add(area_id, true);
                    }
                }
            }
        }
        return areaNeighbor.Keys.ToList();
    }

    // 获取地块包的边界点
    public List<IntVector2> GetOutEdgePoints()
    {
        // A tile is a border tile if any of its eight surrounding tiles, diagonals included,
        // belongs to another area. The result is cached, like the tile list.
        if (m_OutEdgePoints == null)
        {
            // This fills m_Points, which the loop below reads.
            GetTilesData();
            m_OutEdgePoints = new List<IntVector2>();
            TileMapData tileMapData = TileMap.list[0].mapData;
            int offset_x = 0;
            int offset_y = 0;
            bool value = false;

            for (int i = 0; i < m_Points.Count; i++)
            {
                IntVector2 p = m_Points[i];
                value = false;
                for (offset_x = -1; offset_x < 2; offset_x++)
                {
                    for (offset_y = -1; offset_y < 2; offset_y++)
                    {
                        if (tileMapData.GetAreaAt(p.x + offset_x, p.y + offset_y,true) != index)
                        {
                            m_OutEdgePoints.Add(p);
                            value = true;
                            // The break and the value check leave both loops at the first foreign
                            // tile, so each border tile is added once.
                            break;
                        }
                    }
                    if (value)
                        break;
                }
            }
        }
        return m_OutEdgePoints;
    }

    // 获取有序的地块边界点
    public List<IntVector2> GetOrderedOutEdgePoints()
    {
        List<IntVector2> points = new List<IntVector2>();
        TileMap tileMap = TileMap.list[0];
        int offset_x = 0;
        int offset_y = 0;

        int one = 99999;
        List<IntVector2> edge_points = GetOutEdgePoints();
        Dictionary<int, IntVector2> dic_points = new Dictionary<int, IntVector2>();
        for (int i = 0; i < edge_points.Count; i++)
        {
            // The key packs a point as y*99999+x, so (3,2) gives 200001. Keys stay distinct only
            // while x is in 0..99998. Add throws on a repeated point, but each border tile appears
            // once.
            dic_points.Add(edge_points[i].y * one + edge_points[i].x, edge_points[i]);
        }
        // There is one byte per border point. Bits mark which side neighbours are also border
        // points: 0x8 up (y+1), 0x4 down (y-1), 0x2 left, 0x1 right.
        byte[] flags = new byte[edge_points.Count];
        for (int i = 0; i < edge_points.Count; i++)
        {
            IntVector2 p = edge_points[i];
            int key = p.y * one + p.x;
            for (offset_x = -1; offset_x < 2; offset_x++)
            {
                for (offset_y = -1; offset_y < 2; offset_y++)
                {
                    if (offset_x != 0 && offset_y != 0)
                    {
                        continue;
                    }
                    if (offset_x == 0 && offset_y == 0)
                    {
                        continue;
                    }
                    IntVector2 neightIndex = new IntVector2(p.x + offset_x, p.y + offset_y);
                    int nk = neightIndex.y * one + neightIndex.x;
                    if (dic_points.ContainsKey(nk))
                    {
                        if (offset_x == 0 && offset_y == 1)//上
                        {
                            flags[i] = (byte)(flags[i] | 0x8);
                        }
                        if (offset_x == 0 && offset_y == -1)//下
                        {
                            flags[i] = (byte)(flags[i] | 0x4);
                        }
                        if (offset_x == -1 && offset_y == 0)//左
                        {
                            flags[i] = (byte)(flags[i] | 0x2);
                        }
                        if (offset_x == 1 && offset_y == 0)//右
                        {
                            flags[i] = (byte)(flags[i] | 0x01);
                        }
                    }
                }
            }
        }
        // The path starts at the first border point and steps to a flagged side neighbour not yet
        // on it, trying up, down, left and right in that order, until there is none.
        bool[] used = new bool[edge_points.Count];
        int current = edge_points.Count > 0 ? 0 : -1;
        while (current >= 0)
        {
            IntVector2 p = edge_points[current];
            byte side = flags[current];
            used[current] = true;
            points.Add(p);
            IntVector2[] sides = { new IntVector2(p.x, p.y + 1), new IntVector2(p.x, p.y - 1), new IntVector2(p.x - 1, p.y), new IntVector2(p.x + 1, p.y) };
            current = -1;
            for (int s = 0; s < sides.Length && current < 0; s++)
            {
                int next = (side & (0x8 >> s)) != 0 ? edge_points.IndexOf(sides[s]) : -1;
                if (next >= 0 && !used[next])
                {
                    current = next;
                }
            }
        }
        return points;
    }

    // 显示地块边界线
    public void ShowEdge()
    {
        TileMap tileMap = TileMap.list[0];
        List<Vector3> positions = new List<Vector3>();
        List<IntVector2> edge_points = GetOrderedOutEdgePoints();
        for (int i = 0; i < edge_points.Count; i++)
        {
            // Tile indices are halved before conversion, so tile (4,6) is passed as (2,3).
            Vector3 worldPos = tileMap.GetWorldPosByFloadData(edge_points[i].x * 0.5f, edge_points[i].y * 0.5f);
            positions.Add(worldPos);
        }
        // The line object is not kept by the area. Every call adds another one to the scene.
        GameObject obj = new GameObject();
        obj.name = "Line";
        obj.layer = LayerMask.NameToLayer("UI");
        LineRenderer lr = obj.AddComponent<LineRenderer>();
        lr.textureMode = LineTextureMode.Tile;
        // This draws below the neighbour links, which use sortingOrder 500.
        lr.sortingOrder = 100;
        lr.positionCount = positions.Count;
        lr.SetPositions(positions.ToArray());
        lr.startWidth = 0.03f;
        lr.endWidth = 0.03f;
        lr.numCornerVertices = 6;
    }

    bool DebugNeighbors = false;//是否显示领地临居标识
    bool NeightborConnect = false;//已连接
    // 连接地块临居
    public void ShowNeightborConnect()
    {
        TileMap tileMap = TileMap.list[0];
        // This draws only when DebugNeighbors is set, and at most once per area, because nothing
        // here resets NeightborConnect.
        if (DebugNeighbors && NeightborConnect == false)
        {
            NeightborConnect = true;
            Vector3 centerWorldPos = tileMap.GetWorldPosByData(this.center.x, this.center.y);
            for (int i = 0; i < this.neightbors.Count; i++)
            {
                if (this.neightbors[i] > -1)
                {
                    // One GameObject is created per neighbour, with a line from this centre to the
                    // neighbour's centre, named with both indices.
                    Area nested = tileMap.mapData.GetAreaByIndex(this.neightbors[i]);
                    Vector3 nestedWorldPos = tileMap.GetWorldPosByData(nested.center.x, nested.center.y);

                    GameObject obj = new GameObject();
                    obj.name = string.Format("Line_Area_{0} to {1}", this.index, this.neightbors[i]);
                    LineRenderer lr = obj.AddComponent<LineRenderer>();
                    lr.sortingOrder = 500;
                    lr.textureMode = LineTextureMode.Tile;
                    lr.positionCount = 2;
                    lr.SetPositions(new Vector3[] {
                           centerWorldPos,
                           nestedWorldPos
                        });
                    lr.startWidth = 0.1f;
                    lr.endWidth = 0.1f;
                    lr.numCornerVertices = 0;
                }
            }
        }
    }
    /// <summary>
    /// 地块连接区块领地成功
    /// </summary>
    public bool isConnecElement = false;
    /// <summary>
    /// 地块是否链接海洋
    /// </summary>
    public bool linkOcean;

    //路径规划数据
    public Area previous = null;
    public int distance;

    public bool link;
    public bool temLink;

    /// <summary>
    /// This is a single shared instance, so a change to its fields is seen everywhere it is used.
    /// </summary>
    public static Area NONE = new Area();
}
