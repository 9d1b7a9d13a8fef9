using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A chunk of 8x8 tiles of a map. When the camera's view reaches it, it allocates and shows its
/// tiles, and lets the neighbouring chunks that the view also reaches do the same; when no kept
/// rectangle touches it any more, it frees them.
/// </summary>
public class Regin
{
    public static List<Regin> reginMap = new List<Regin>();

    public TileMap map;
    public int rx;
    public int ry;
    public int visibleTimeStamp = -1;
    /// <summary>
    /// The chunk in UI space.
    /// </summary>
    public Rect rectangle;
    public List<Tile> tiles = new List<Tile>();

    private bool mChecked;
    private readonly Dictionary<int, Transform> mLayers = new Dictionary<int, Transform>();

    public static void Clear()
    {
        reginMap.Clear();
    }

    /// <summary>
    /// Starts a new pass over the chunks of the map: none has been checked yet.
    /// </summary>
    public static void ReCheckVisible(TileMap map)
    {
        for (int i = 0; i < reginMap.Count; ++i)
        {
            if (reginMap[i].map == map)
            {
                reginMap[i].mChecked = false;
            }
        }
    }

    /// <summary>
    /// The chunk at the region coordinates, made on first use; null off the map.
    /// </summary>
    public static Regin Get(int rx, int ry, TileMap map)
    {
        if (rx < 0 || ry < 0 || rx >= map.regionCol || ry >= map.regionRow)
        {
            return null;
        }
        for (int i = 0; i < reginMap.Count; ++i)
        {
            Regin r = reginMap[i];
            if (r.map == map && r.rx == rx && r.ry == ry)
            {
                return r;
            }
        }
        Regin regin = new Regin();
        regin.map = map;
        regin.rx = rx;
        regin.ry = ry;
        regin.rectangle = new Rect(rx * TileMap.reginWidth, ry * TileMap.reginHeight, TileMap.reginWidth, TileMap.reginHeight);
        reginMap.Add(regin);
        return regin;
    }

    /// <summary>
    /// The container of this chunk's widgets in one drawing layer.
    /// </summary>
    public Transform GetReginLayer(int layer)
    {
        Transform container;
        if (!mLayers.TryGetValue(layer, out container) || container == null)
        {
            GameObject go = new GameObject(string.Format("Regin_{0}_{1}", rx, ry));
            go.transform.SetParent(map.GetLayer(layer).transform, false);
            go.layer = LayerMask.NameToLayer("UI");
            container = go.transform;
            mLayers[layer] = container;
        }
        return container;
    }

    public void CheckVisible(Rect visibleRect, Rect freeRect)
    {
        if (mChecked)
        {
            return;
        }
        mChecked = true;
        visibleTimeStamp = map.visibleTimeStamp;
        map.visibleRegions.Add(this);
        Show();
        for (int dy = -1; dy <= 1; ++dy)
        {
            for (int dx = -1; dx <= 1; ++dx)
            {
                if (dx == 0 && dy == 0)
                {
                    continue;
                }
                Rect next = new Rect((rx + dx) * TileMap.reginWidth, (ry + dy) * TileMap.reginHeight, TileMap.reginWidth, TileMap.reginHeight);
                if (!FMathf.RectIntersectrect(next, visibleRect))
                {
                    continue;
                }
                Regin neighbour = Get(rx + dx, ry + dy, map);
                if (neighbour != null)
                {
                    neighbour.CheckVisible(visibleRect, freeRect);
                }
            }
        }
    }

    /// <summary>
    /// Frees the tiles unless one of the rectangles still touches the chunk.
    /// </summary>
    public void CheckFree(List<Rect> keepRects)
    {
        if (tiles.Count == 0)
        {
            return;
        }
        for (int i = 0; i < keepRects.Count; ++i)
        {
            if (FMathf.RectIntersectrect(rectangle, keepRects[i]))
            {
                return;
            }
        }
        for (int i = 0; i < tiles.Count; ++i)
        {
            Tile.Free(tiles[i]);
        }
        tiles.Clear();
    }

    private void Show()
    {
        if (tiles.Count > 0)
        {
            return;
        }
        TileMapData data = map.mapData;
        for (int ty = ry * TileMap.reginDataH; ty < (ry + 1) * TileMap.reginDataH; ++ty)
        {
            for (int tx = rx * TileMap.reginDataW; tx < (rx + 1) * TileMap.reginDataW; ++tx)
            {
                int dataX = 0, dataY = 0;
                map.GetDataCoordByTile(tx, ty, ref dataX, ref dataY);
                Tile tile = Tile.Allocate(dataX, dataY);
                tile.map = map;
                tile.regin = this;
                tile.res = data.GetRes(dataX, dataY);
                tile.combinNumbers = data.GetCombinNumbers(dataX, dataY);
                tile.tileWorldX = tx * TileMap.tileWidth;
                tile.tileWorldY = ty * TileMap.tileHeight;
                tiles.Add(tile);
                tile.SetVisible();
            }
        }
    }
}
