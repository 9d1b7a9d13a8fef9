/*
 * Bridge connection element: Connect and DeConnect set the inherited link flag, and m_Connected
 * makes a repeated call in the same state do nothing.
 */
using System;
using System.Collections.Generic;

//桥

[Serializable]
public class Bridge : MapConnectElementBase
{
    public int start;
    public int end;

    public IntVector2 startPoint;
    public IntVector2 endPoint;

    /// 绘制桥接
    private bool m_Connected = false;

    public void Connect(TileMap tileMap)
    {
        if (m_Connected)
        {
            return;
        }

        m_Connected = true;
        link = true;
    }

    public void DeConnect(TileMap tileMap)
    {
        if (m_Connected == false)
        {
            return;
        }

        m_Connected = false;
        link = false;
    }

    /// <summary>
    /// Returns a new one-item list holding center, which ConnectElementData derives from start.
    /// </summary>
    public override List<IntVector2> GetConnectPoints()
    {
        var list = new List<IntVector2>();
        list.Add(center);
        return list;
    }
}
