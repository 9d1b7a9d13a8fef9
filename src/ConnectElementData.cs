/*
 * Holds one shared set of pier and bridge connection elements loaded from an asset. Get loads it
 * once and runs Init or Init2; later calls return the same instance and ignore their arguments.
 * Both init paths key the elements by start in m_Dic and assign indices and tile centers; Init
 * also links them to map areas and adds them to the map. DestroyIns resets the static so the next
 * Get loads the asset again.
 */
using System.Collections.Generic;
using Civilization.Launch.Utils;
using UnityEngine;

/// <summary>
/// 地图数据
/// </summary>
public class ConnectElementData : ScriptableObject
{
    /// <summary>
    /// Start value to element; filled by Init or Init2, which must run before GetElement.
    /// </summary>
    private Dictionary<int, MapConnectElementBase> m_Dic;
    public Pier[] pierData;
    public Bridge[] bridgeData;
    public Pass[] passData;

    private static ConnectElementData s_Data = null;

    /// <summary>
    /// Clears the arrays before unloading so the next Get loads a fresh asset; does nothing when
    /// nothing is loaded.
    /// </summary>
    public static void DestroyIns()
    {
        if (s_Data == null)
        {
            return;
        }

        s_Data.ClearData();
        Resources.UnloadAsset(s_Data);
        s_Data = null;
    }

    public void ClearData()
    {
        this.pierData = null;
        this.bridgeData = null;
        this.passData = null;
    }

    /// <summary>
    /// Arguments matter only on the loading call: with mapData null Init2 runs, otherwise Init
    /// runs, which also needs indexMap.
    /// </summary>
    public static ConnectElementData Get(TileMapData mapData = null, ushort[] indexMap = null)
    {
        if (s_Data == null)
        {
            s_Data =
                DelegateProxy.Instance.OnLoadAsset(Civilization.Launch.Define.TileMapResDefine.ConnectElementData, null) as
                    ConnectElementData;
            if (mapData == null)
            {
                s_Data.Init2();
            }
            else
            {
                s_Data.Init(mapData, indexMap);
            }
        }

        return s_Data;
    }

    public void Init2()
    {
        TileMap map = TileMap.list[0];
        TileMapData mapData = map.mapData;
        m_Dic = new Dictionary<int, MapConnectElementBase>();
        int i = 0;
        int j = 0;
        int n = pierData.Length;
        ushort id = 0;
        // Indices count down from 65000 across piers then bridges: with 3 piers and 2 bridges, the
        // piers get 65000, 64999, 64998 and the bridges get 64997, 64996.
        ushort startId = 65000;

        Bridge bridge = null;
        Pier pier = null;
        for (i = 0; i < pierData.Length; ++i)
        {
            pier = pierData[i];
            // A repeated start value makes Dictionary.Add throw ArgumentException.
            m_Dic.Add(pier.start, pier);
            pier.index = (ushort) (startId - id);
            pier.isConnecElement = true;

            // Start is a row-major tile index: with mapWidth 100, start 523 gives x 23, y 5.
            int x = pier.start % mapData.mapWidth;
            int y = pier.start / mapData.mapWidth;
            pier.center = new IntVector2(x, y);
            id++;
        }

        for (i = 0; i < bridgeData.Length; ++i)
        {
            bridge = bridgeData[i];
            m_Dic.Add(bridge.start, bridge);
            bridge.index = (ushort) (startId - id);
            bridge.isConnecElement = true;
            
            int x = bridge.start % mapData.mapWidth;
            int y = bridge.start / mapData.mapWidth;
            bridge.center = new IntVector2(x, y);
            id++;
        }
    }

    //创建连接地区数据
    public void Init(TileMapData mapData = null, ushort[] indexMap = null)
    {
        m_Dic = new Dictionary<int, MapConnectElementBase>();
        int i = 0;
        int j = 0;
        int n = pierData.Length;
        ushort id = 0;
        ushort startId = 65000;

        Bridge bridge = null;
        Pier pier = null;
        for (i = 0; i < pierData.Length; ++i)
        {
            pier = pierData[i];
            m_Dic.Add(pier.start, pier);
            pier.index = (ushort) (startId - id);
            pier.isConnecElement = true;

            int x = pier.start % mapData.mapWidth;
            int y = pier.start / mapData.mapWidth;
            pier.center = new IntVector2(x, y);

            // Looks up the area that owns the pier's tile; mapWidth*y+x gives back start when
            // start lies inside the map.
            ushort areaId = indexMap[(mapData.mapWidth * y) + x];
            Area area = mapData.GetAreaByIndex(areaId);
            if (area != null)
            {
                //相邻的城市/岛屿
                area.AddNeighbor(pier.index);
                pier.AddNeighbor(area.index);

                //城市绑定的岛屿
                for (j = 0; j < area.neightbors.Count; ++j)
                {
                    ushort p_index = area.neightbors[j];
                    Area p_area = mapData.GetAreaByIndex(p_index);
                    if (p_area == null)
                    {
                        continue;
                    }

                    // Of the area's neighbors, only those of type J are also linked to the pier,
                    // in both directions.
                    if (p_area.type == AreaType.J)
                    {
                        p_area.AddNeighbor(pier.index);
                        pier.AddNeighbor(p_area.index);
                    }
                }

                // The pier takes parent and climate only when an area was found; type N is set
                // either way.
                pier.parent = area.parent;
                pier.climate = area.climate;
            }

            pier.type = AreaType.N;

            mapData.AddCustomArea(pier);

            id++;
        }

        for (i = 0; i < bridgeData.Length; ++i)
        {
            bridge = bridgeData[i];
            m_Dic.Add(bridge.start, bridge);
            bridge.index = (ushort) (startId - id);
            bridge.isConnecElement = true;

            int x = bridge.start % mapData.mapWidth;
            int y = bridge.start / mapData.mapWidth;
            bridge.center = new IntVector2(x, y);

            ushort areaId = indexMap[(mapData.mapWidth * y) + x];
            Area area = mapData.GetAreaByIndex(areaId);
            if (area != null)
            {
                //相邻的城市/岛屿
                area.AddNeighbor(bridge.index);
                bridge.AddNeighbor(area.index);
                bridge.parent = area.parent;
                bridge.climate = area.climate;
            }
            // Bridges are typed M and, unlike piers, link only to the area at their start tile.
            bridge.type = AreaType.M;
            mapData.AddCustomArea(bridge);

            id++;
        }

        for (i = 0; i < bridgeData.Length; ++i)
        {
            bridge = bridgeData[i];
            // This pass runs after every element is in m_Dic, so end can refer to any pier or
            // bridge; an end that is not a registered start makes the indexer throw
            // KeyNotFoundException.
            Area area = m_Dic[bridge.end];
            //监测和城市的绑定
            if (area != null)
            {
                //相邻的城市/岛屿
                area.AddNeighbor(bridge.index);
                bridge.AddNeighbor(area.index);
            }

            id++;
        }
    }

    /// <summary>
    /// Returns null instead of throwing for an unknown start.
    /// </summary>
    public MapConnectElementBase GetElement(int id)
    {
        if (m_Dic.ContainsKey(id))
        {
            return m_Dic[id];
        }

        return null;
    }
}
