/*
 * Pier element keyed by its start tile. Connect and DeConnect set linkOcean, and m_Connected makes
 * each call do nothing when the pier is already in that state. GetConnectPoints gives only center.
 */
using System;
using System.Collections.Generic;
using UnityEngine.AI;

//码头
[Serializable]
public class Pier : MapConnectElementBase
{
    public int start;

    public int[] connectAreas;
    NavMeshDataInstance areaLinkIns; //用于绘制相应地区到码头的导航线
    List<NavMeshDataInstance> connectLinkInsList; //用于绘制码头到相应岛屿的导航线

    /// 绘制码头
    private bool m_Connected = false;

    /// <summary>
    /// A second call while connected returns early and leaves linkOcean as it is.
    /// </summary>
    public void Connect(TileMap tileMap)
    {
        if (m_Connected)
        {
            return;
        }

        m_Connected = true;
        linkOcean = true;
    }

    public void DeConnect(TileMap tileMap)
    {
        if (m_Connected == false)
        {
            return;
        }

        m_Connected = false;
        linkOcean = false;
    }

    public override List<IntVector2> GetConnectPoints()
    {
        var list = new List<IntVector2>();
        list.Add(center);
        return list;
    }
}
