/*
 * Keeps fog and visibility flags for a 64 by 64 tile window around a moving center and turns them
 * into a texture shown on a quad in the tile map. Update recenters the window (offset = center -
 * 32), moves the quad, resets all flags and publishes the mask texture and offsets as global
 * shader values. Callers then mark tiles with SetFog and SetVisible in map coordinates.
 * AppyFogChange runs FilterEdge to build per-cell colors and uploads them to the texture. Because
 * a recenter clears the flags, tiles must be set again after it.
 */
using UnityEngine;
using System;
using Civilization.Launch.Define;
using Civilization.Launch.Utils;

public class WarFog
{
    /// <summary>
    /// Must equal fogDataWidth * fogDataHeight, because the index math uses fogDataWidth.
    /// </summary>
    public int dataLength = fogDataWidth * fogDataHeight;

    private int mWidth = 0;
    private int mHeight = 0;

    public const int fogDataWidth = 64;
    public const int fogDataHeight = 64;

    public int offsetX = 0;
    public int offsetY = 0;

    /// <summary>
    /// Row-major flags indexed y * fogDataWidth + x in window coordinates; true in fogData means
    /// fogged, true in visibleData means visible.
    /// </summary>
    private bool[] fogData;
    private bool[] visibleData;

    /// <summary>
    /// One color per cell, uploaded as the mask texture. Red is the fog alpha, and green is 0.25
    /// for hidden or fogged cells and 0 otherwise. Blue and alpha are never written and stay 0.
    /// </summary>
    private Color[] fogAlphaData;

    /// <summary>
    /// A fogged cell within maxDis of a clear cell has its red lowered to the first alphaSteps
    /// entry whose stepDis exceeds the distance. Only the first stepsCount (3) distances are
    /// checked. The largest distance in the 5 by 5 neighbourhood is about 2.83, so every such
    /// neighbour gets a step.
    /// </summary>
    private float[] alphaSteps = new float[] { 0.5f, 0.8f, 1f };
    private float[] stepDis = new float[] { 1.15f, 2.40f, 3.2f, 5.0f };

    private const int maxDis = 2;
    private const int stepsCount = 3;

    private float unVisibleAreaAlpha = 0.2f;

    /// <summary>
    /// Update skips recentering while the new tile is within 7 tiles of the last center on both
    /// axes.
    /// </summary>
    private const int updateDistance = 8;
    private int mCenterX = 0;
    private int mCenterY = 0;

    private Texture2D fogTex;
    private TileMap mTileMap;
    private GameObject fogGO;
    private MeshRenderer fogRenderer;

    public WarFog(int mapWidth, int mapHeight, TileMap tileMap)
    {
        mWidth = mapWidth;
        mHeight = mapHeight;
        mTileMap = tileMap;

        if (fogTex == null)
        {
            // The mask texture is loaded once and reused as the target of every AppyFogChange.
            fogTex = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.warfog_mask, null) as Texture2D;
        }

        Clear();
        CreateFogGo();
    }

    public void CreateFogGo()
    {
        if (fogGO == null)
        {
            // The quad sits under two parents: the outer one halves the Y scale and the inner one
            // rotates about Z by TileMap.mapRotAngle, so the quad is rotated first and then
            // squashed vertically.
            var parent = mTileMap.GetLayer(TileMapData.MaxTerrainLayer + LayerSetting.Order_WarFog);
            GameObject scaleGo = new GameObject();
            scaleGo.transform.parent = parent.transform;
            scaleGo.transform.localScale = new Vector3(1f, 0.5f, 1f);
            scaleGo.name = "WarFogScaleGo";
            scaleGo.layer = LayerMask.NameToLayer("UI");
            GameObject rotGo = new GameObject();
            rotGo.transform.rotation = Quaternion.Euler(new Vector3(0f, 0, TileMap.mapRotAngle));
            rotGo.transform.parent = scaleGo.transform;
            rotGo.transform.localScale = Vector3.one;
            rotGo.name = "WarFogRotGo";
            rotGo.layer = LayerMask.NameToLayer("UI");
            fogGO = new GameObject("WarFog");
            fogGO.transform.parent = rotGo.transform;
            fogGO.transform.localEulerAngles = Vector3.zero;

            // BuildMesh takes half-extents, so the quad is tileWidth * 64 wide and tileHeight * 64
            // tall before parent scaling, one tile per data cell.
            Mesh mesh = BuildMesh(Vector3.zero, TileMap.tileWidth * 0.5f * fogDataWidth, TileMap.tileHeight * 0.5f * fogDataHeight);

            MeshFilter filter = fogGO.AddComponent<MeshFilter>();
            filter.sharedMesh = mesh;
            fogRenderer = fogGO.AddComponent<MeshRenderer>();
            Material mat = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.WarFog, null) as Material;

            fogRenderer = fogGO.GetComponent<MeshRenderer>();
            fogRenderer.material = mat;
            fogRenderer.sortingLayerName = LayerSetting.GetRenderLayerName(TileMapData.MaxTerrainLayer + LayerSetting.Order_WarFog);
            fogRenderer.transform.localScale = Vector3.one;
        }
    }

    Mesh BuildMesh(Vector3 point, float w, float h)
    {
        // Builds a flat quad in the XY plane centered on point's x and z, with z used as the
        // vertical coordinate. Triangles 0-2-3 and 0-3-1 split it along the left-up to right-down
        // diagonal.
        var vecLeftUp = new Vector3(point.x - w, point.z + h, 0);
        var vecRightUp = new Vector3(point.x + w, point.z + h, 0);
        var vecLeftDown = new Vector3(point.x - w, point.z - h, 0);
        var vecRightDown = new Vector3(point.x + w, point.z - h, 0);

        Mesh mesh = new Mesh();

        mesh.vertices = new Vector3[]
        {
            vecLeftUp,vecRightUp,vecLeftDown,vecRightDown
        };

        mesh.triangles = new int[] { 0, 2, 3, 0, 3, 1 };

        return mesh;
    }

    public void Clear()
    {
        // Arrays are allocated on the first call and reused afterwards. Only red is reset to 1
        // (fully fogged); green is rewritten by FilterEdge.
        if (fogData == null)
        {
            fogData = new bool[dataLength];
        }

        for (int i = 0; i < dataLength; ++i)
        {
            fogData[i] = false;
        }

        if (visibleData == null)
        {
            visibleData = new bool[dataLength];
        }

        for (int i = 0; i < dataLength; ++i)
        {
            visibleData[i] = false;
        }

        if (fogAlphaData == null)
        {
            fogAlphaData = new Color[dataLength];
        }

        for (int i = 0; i < dataLength; ++i)
        {
            fogAlphaData[i].r = 1;
        }
    }

    public void Update(int tileX, int tileY, bool force = false)
    {
        // Example: with the last center at (100, 100), a move to (107, 103) returns here. A move
        // to (108, 100) recenters with offset (76, 68), so the window spans tiles 76 to 139 by 68
        // to 131.
        if (!force && Math.Abs(tileX - mCenterX) < updateDistance && Math.Abs(tileY - mCenterY) < updateDistance)
        {
            return;
        }

        mCenterX = tileX;
        mCenterY = tileY;

        offsetX = tileX - 32;
        offsetY = tileY - 32;

        if (fogGO != null)
        {
            Vector3 uiPos = mTileMap.GetUIPosByTileCoord(tileX, tileY);
            fogGO.transform.localPosition = uiPos;
        }

        // Clear wipes all flags, since their indices were relative to the old offset.
        Clear();

        Shader.SetGlobalTexture("_WarFog_Mask", fogTex);
        Shader.SetGlobalFloat("OffsetTileX", offsetX);
        Shader.SetGlobalFloat("OffsetTileY", offsetY);
    }

    public void SetFog(int tileX, int tileY, bool val)
    {
        int x = tileX - offsetX;
        int y = tileY - offsetY;

        // Tiles outside the 64 by 64 window are ignored.
        int dataIndex = y * fogDataWidth + x;

        // The explicit x check is needed because the flat index alone can wrap: x = -1, y = 5
        // gives 319, which is cell 63 of row 4.
        if (dataIndex >= dataLength || dataIndex < 0 || x < 0 || x >= fogDataWidth)
        {
            return;
        }

        fogData[dataIndex] = val;
    }

    public void SetVisible(int tileX, int tileY, bool val)
    {
        int x = tileX - offsetX;
        int y = tileY - offsetY;

        int dataIndex = y * fogDataWidth + x;

        // Same window mapping and bounds check as SetFog.
        if (dataIndex >= dataLength || dataIndex < 0 || x < 0 || x >= fogDataWidth)
        {
            return;
        }

        visibleData[dataIndex] = val;
    }

    public bool GetWarFogValue(int tileX, int tileY)
    {
        int x = tileX - offsetX;
        int y = tileY - offsetY;

        int dataIndex = y * fogDataWidth + x;

        // Tiles outside the window read as unfogged.
        if (dataIndex >= dataLength || dataIndex < 0 || x < 0 || x >= fogDataWidth)
        {
            return false;
        }

        return fogData[dataIndex];
    }

    public void AppyFogChange()
    {
        // FilterEdge rebuilds every cell's color from the current flags before the whole array
        // goes to the texture, so flag changes only show after this call.
        FilterEdge();

        fogTex.SetPixels(fogAlphaData);
        fogTex.Apply();
    }

    public void FilterEdge()
    {
        int index = 0;
        int temp_index = 0;
        for (int i = 0; i < fogDataWidth; i++)
        {
            for (int j = 0; j < fogDataHeight; j++)
            {
                // j is the row and i the column here.
                index = j * fogDataWidth + i;

                // First pass: hidden cells get green 0.25. Fogged cells get red 1 and green 0.25
                // whatever their visibility, and clear cells get red 0.
                if (!visibleData[index])
                {
                    fogAlphaData[index].g = 1f * 0.25f;
                }
                else
                {
                    fogAlphaData[index].g = 0;
                }

                if (!fogData[index])
                {
                    fogAlphaData[index].r = 0;
                }
                else
                {
                    fogAlphaData[index].r = 1;
                    fogAlphaData[index].g = 1f * 0.25f;
                }
            }
        }

        for (int i = 0; i < fogDataWidth; i++)
        {
            for (int j = 0; j < fogDataHeight; j++)
            {
                index = j * fogDataWidth + i;
                //原始像素为黑
                if (!fogData[index])
                {
                    // The second pass softens fog next to clear cells. Each clear cell looks at
                    // the 5 by 5 block around it (maxDis 2) and lowers the red of its fogged
                    // neighbours by distance.
                    for (int k = -maxDis; k <= maxDis; k++)
                    {
                        for (int z = -maxDis; z <= maxDis; z++)
                        {
                            if (k == 0 && z == 0)
                            {
                                continue;
                            }
                            temp_index = (j + k) * fogDataWidth + i + z;
                            // Rows out of range fail the index test; columns need their own test
                            // so that z does not wrap into the next row.
                            if (temp_index < 0 || temp_index >= dataLength || i + z < 0 || i + z >= fogDataWidth)
                            {
                                continue;
                            }
                            //该周围像素为白
                            if (fogData[temp_index])
                            {
                                for (int m = 0; m < stepsCount; m++)
                                {
                                    // Worked values: distance 1 gives 0.5; the diagonal 1.41, a
                                    // straight 2 and 2.24 all give 0.8; the corner at 2.83 gives
                                    // 1. The comparison keeps the lowest value any nearby clear
                                    // cell asks for, so a cell right next to clear ground stays at
                                    // 0.5.
                                    if (Mathf.Sqrt(k * k + z * z) < stepDis[m])
                                    {
                                        if (fogAlphaData[temp_index].r > alphaSteps[m])
                                        {
                                            fogAlphaData[temp_index].r = alphaSteps[m];
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
