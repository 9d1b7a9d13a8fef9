/*
 * Holds a tile's data coordinates and, after Setup, one slot per terrain layer for layered data.
 */
using UnityEngine;

public class TileData
{
    public ushort dataX;
    public ushort dataY;
    public bool multilayer;

    public TileSingleLayerData[] multilayerData;

    //Dynamic
    public bool doneStup;
    public void Setup()
    {
        doneStup = true;
        multilayerData = new TileSingleLayerData[TileMapData.MaxTerrainLayer];
    }
}
