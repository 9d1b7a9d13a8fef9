/*
 * Keeps the data and on-screen pieces of one map cell and pools those pieces across all cells.
 * Static Allocate and Free recycle Tile objects and index live ones by a key built from their
 * coordinates. SetVisible builds the cell's layer textures, resource icon, background and area
 * border sprites, and SetInvisible returns them to static pools. Sprites, layer textures, label
 * prefabs and effect prefabs each have their own pool, and prefab instances are tracked by source
 * path and by parent so they can be found and reused. SetVisible reads map, regin, tileWorldX/Y,
 * res and combinNumbers, so these must be set first, and Clear drops every static pool and index
 * at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Civilization.Launch.Helpers;
using Civilization.Launch.Utils;
using Civilization.Lanuch.Utils;


/**
 * this class store the data for a tile.
 */

public class Tile
{
    /// <summary>
    /// Dictionary key in allocateTiles and s_VisibleMap, and the point key in Area.visiblePoints:
    /// tileCoordY * tileCoordHash + tileCoordX, set in Allocate.
    /// </summary>
    public int key;
    /** 所属的Area */
    public Regin regin;
    /** 瓦片的坐标, 以像素为基础单位 */
    public int tileWorldX;
    public int tileWorldY;

    /** 瓦片在数据中的地址(这个是倒推出来的，最准确的坐标) */
    public int dataX;
    public int dataY;

    /** 瓦片在数据中的地址 */
    public int tileCoordX;
    /// <summary>
    /// tileCoordX equals dataX; tileCoordY is dataY flipped vertically by Allocate, so with a map
    /// height of 100 a dataY of 0 becomes 99.
    /// </summary>
    public int tileCoordY;

    /** 当前瓦片的资源数据 */
    public UInt16 res;

	/// <summary>
	/// Area ID at the tile's data cell from GetAreaAt, looked up by SetVisible, where the value
	/// 63000 is stored as 0; it selects area and is pushed to and removed from the map's visible
	/// areas.
	/// </summary>
	public UInt16 areaID;

    /// <summary>
    /// Area index of the tile's own cell under AreaType.J, set in SetVisible; border masks and
    /// corner shapes compare neighbours against it.
    /// </summary>
    public UInt16 filterAreaID;

    /// <summary>
    /// True between SetVisible and SetInvisible; both methods return early when it already has the
    /// target value, so repeated calls do nothing.
    /// </summary>
    private bool mVisible = false;

    /** 瓦片所属的TileMap对象 */
    public TileMap map;

    /** 瓦片资源ID */
    public int resId;
    /// <summary>
    /// Level and climate of the resource; together with resId they make commbinResID.
    /// </summary>
    public int resLevel;
    public int resClimate;
    /** 资源ID */
    public uint commbinResID;
    /** 当前瓦片的名字(这个是原来的瓦片名字 */
    public string name = string.Empty;
    
    /// <summary>
    /// Position of the tile centre in its layer, set by SetVisible from tileWorldX/Y; every display
    /// of the tile is placed relative to it.
    /// </summary>
    public Vector3 localPostion;

    /** 所属的地区 */
    public Area area;

    /// <summary>
    /// Per-layer terrain codes packed four bits each: layer i sits at bits i*4 to i*4+3, so 0x0F4
    /// means layer 0 holds 4 and layer 1 holds 15. A zero nibble means that layer draws nothing.
    /// </summary>
    public UInt64 combinNumbers;

    /// <summary>
    /// Whether the resource icon should show when the tile becomes visible; a value remembered in
    /// s_VisibleMap for the same key overrides it, and Free resets it to true.
    /// </summary>
    private bool resVisible = true;

    /// <summary>
    /// Copied from the resource mapping in NewRes; effectPrefabPath feeds CreateResEffect, and an
    /// empty string means no effect.
    /// </summary>
    public string soundPath = string.Empty;
    public string effectPrefabPath = string.Empty;

    /// <summary>
    /// Layer textures currently drawn by this tile, one per non-zero layer; SetInvisible returns
    /// them all to freeLayerDisplays.
    /// </summary>
    public List<UITexture> layerDisplays = new List<UITexture>();
    
    /// <summary>
    /// Shared pools of layer textures and sprites waiting for reuse. Pooled objects stay alive with
    /// no parent until taken again.
    /// </summary>
    private static List<UITexture>                          freeLayerDisplays = new List<UITexture>();
    private static List<UISprite>                           freeSpritDisplays = new List<UISprite>();
    /// <summary>
    /// Label prefab instances waiting for reuse, grouped by the prefab path they were loaded from.
    /// </summary>
    private static Dictionary<string, List<GameObject>>     freeLabelGos = new Dictionary<string, List<GameObject>>();
    /// <summary>
    /// Source prefab path of every label and effect instance ever created, keyed by instance ID;
    /// the Free methods use it to pick the right pool.
    /// </summary>
    private static Dictionary<Int32, String>                instanceID2Path = new Dictionary<int, string>();
    /** 
     * Key -- parent instance_id; 
     * Val -- All Child 
     */
    private static Dictionary<Int32, List<GameObject>>      parentInstanceID2Gos = new Dictionary<int, List<GameObject>>();

    /// <summary>
    /// Effect prefab instances waiting for reuse, grouped by prefab path; kept apart from label
    /// instances even when paths match.
    /// </summary>
    private static Dictionary<string, List<GameObject>>     freeEffectGos = new Dictionary<string,List<GameObject>>();
    
    public UIWidget                                         areaLineDisplay;

    /// <summary>
    /// Resource icon sprite; null while no icon is shown. NewRes overwrites it, so every path that
    /// calls NewRes frees or checks the old one first.
    /// </summary>
    public UISprite                                         resDisplay;
    /** 资源效果 */
    public GameObject                                       resEffect;

    /// <summary>
    /// Background sprite created once in SetVisible and kept across visibility changes; Tint needs
    /// it to exist, while ResetResBg skips when it is null.
    /// </summary>
    public UISprite                                         resBg;
    /// <summary>
    /// Freed to the sprite pool by SetInvisible when set.
    /// </summary>
    public UISprite                                         lineDisplay;
    /** 战争迷雾  */
    public UITexture                                        resWarFog;

    public delegate void OnInvisibleHandler(Tile tile);
    /// <summary>
    /// Called by SetInvisible before the tile's displays are released, so the handler still sees
    /// them; exceptions it throws are logged and do not stop the release.
    /// </summary>
    public OnInvisibleHandler                               onInvisibleHandler;

    /// <summary>
    /// Shared by all tiles and called at the end of every NewRes, whether or not a resource mapping
    /// was found.
    /// </summary>
    public static ResVisibleCallback                        resVisibleCallback;
    public delegate void ResVisibleCallback(int resType, int resLevel, Tile tile); 

    /// <summary>
    /// Lazily made holder for effects, parented under the label layer by GetTopContainer.
    /// </summary>
    private GameObject                                      m_TopContainer;

    /// <summary>
    /// Read-only view of mVisible.
    /// </summary>
    public bool Visible 
    { 
        get 
        { 
            return this.mVisible;  
        } 
    }
    
    /// <summary>
    /// Empties every static pool and index. The pooled Unity objects are not destroyed here, only
    /// dropped from the lists, and tiles still in use lose their allocateTiles entries, so Get
    /// returns null for them afterwards.
    /// </summary>
    public static void Clear()
    {
        if (freeLayerDisplays != null)
        {
            freeLayerDisplays.Clear();
        }

        if (freeSpritDisplays != null)
        {
            freeSpritDisplays.Clear();
        }

        if (freeLabelGos != null)
        {
            freeLabelGos.Clear();
        }

        if (instanceID2Path != null)
        {
            instanceID2Path.Clear();
        }

        if (parentInstanceID2Gos != null)
        {
            parentInstanceID2Gos.Clear();
        }

        if (freeEffectGos != null)
        {
            freeEffectGos.Clear();
        }

        if (freeTiles != null)
        {
            freeTiles.Clear();
        }

        if (allocateTiles != null)
        {
            allocateTiles.Clear();
        }

        if (s_VisibleMap != null)
        {
            s_VisibleMap.Clear();
        }
    }

    /// <summary>
    /// Takes the first pooled sprite or creates a new widget under go. Either way the sprite
    /// carries a disabled UISpriteAnimation, which FreeSprit and NewRes rely on. A reused sprite
    /// keeps its previous atlas and size until the caller sets them.
    /// </summary>
    public static UISprite AllocateSprit(GameObject go)
    {
        UISprite sprite = null;
        if (freeSpritDisplays.Count > 0)
        {
            sprite                                      = freeSpritDisplays[0];
            // Reparenting and resetting the transform make a reused sprite behave like a fresh
            // child of go.
            sprite.transform.parent                     = go.transform;
            sprite.transform.localPosition              = Vector3.zero;
            sprite.transform.localScale                 = Vector3.one;
            sprite.transform.localRotation              = Quaternion.identity;
            UISpriteAnimation animation                 = sprite.gameObject.GetComponent<UISpriteAnimation>();
            animation.enabled                           = false;
            // Taking from the front means the sprite freed first is reused first.
            freeSpritDisplays.RemoveAt(0);
        }
        else
        {
            sprite                                      = NGUITools.AddWidget<UISprite>(go);
            UISpriteAnimation animation                 = sprite.gameObject.AddComponent<UISpriteAnimation>();

            animation.enabled                           = false;
        }
        return sprite;
    }

    /// <summary>
    /// Returns a sprite to the pool: stops its animation, blanks its sprite name, takes it off its
    /// panel and detaches it. The sprite must carry a UISpriteAnimation, as every sprite from
    /// AllocateSprit does, or the first line throws.
    /// </summary>
    public static void FreeSprit(UISprite sprite)
    {
        UISpriteAnimation animation                     = sprite.GetComponent<UISpriteAnimation>();
        animation.enabled                               = false;
        
        sprite.spriteName                               = string.Empty;
        sprite.RemoveFromPanel();
        sprite.gameObject.transform.parent              = null;

        freeSpritDisplays.Add(sprite);
    }

    /// <summary>
    /// Finds the tracked instances under parent that were loaded from prefabPath. Returns null when
    /// parent has no tracked children at all, an empty list when none match, and on any error logs
    /// it and returns whatever was collected so far.
    /// </summary>
    public static List<GameObject> GetLabelGo(GameObject parent, String prefabPath)
    {
        List<GameObject> labelGos                       = new List<GameObject>();
        try
        {
            int                                         parentId        = parent.GetInstanceID();
            if (parentInstanceID2Gos.ContainsKey(parentId) == false)
            {
                return null;
            }

            List<GameObject>                            gos             = parentInstanceID2Gos[parentId];

            for (int i = 0;  i < gos.Count;  ++i)
            {
                int                                     instanceId      = gos[i].GetInstanceID();
                String                                  path            = instanceID2Path[instanceId];
                // The path comes from instanceID2Path; an instance missing there throws
                // KeyNotFoundException, which the catch below logs.
                if (path != null  &&  path != string.Empty  &&  String.Equals(path, prefabPath))
                {
                    labelGos.Add(gos[i]);
                }
            }
        }
        catch (Exception error)
        {
            Debug.Log(string.Format("Invoke GetLabelGo error, error info : {0}", error.ToString()));
        }

        return labelGos;
    }

    /// <summary>
    /// Gets a label prefab instance from the pool for prefabPath or loads and instantiates it,
    /// records its path, files it under parent and places it at localPos. On any exception the
    /// error is logged and go is returned as far as it got, which is null if loading failed.
    /// </summary>
    public static GameObject AllocateLabelGo(GameObject parent, string prefabPath, Vector3 localPos)
    {
        GameObject go                                   = null;
        try
        {
            if (freeLabelGos.ContainsKey(prefabPath) == true)
            {
                List<GameObject> gos                    = freeLabelGos[prefabPath];
                // Only the first pooled instance is taken; an empty pool list falls through to
                // loading a new one.
                if (gos.Count > 0)
                {
                    go                                  = gos[0];
                    gos.RemoveAt(0);
                }
            }
            if (go == null)
            {
                UnityEngine.Object asset                = Civilization.Launch.Utils.DelegateProxy.Instance.OnLoadAsset(prefabPath, null);
                go                                      = GameObject.Instantiate(asset) as GameObject;
                // Only new instances are recorded; a pooled one already has its path from when it
                // was created.
                instanceID2Path.Add(go.GetInstanceID(), prefabPath);
            }

            int parentId = parent.GetInstanceID();
            if(parentInstanceID2Gos.ContainsKey(parentId) == false)
            {
                parentInstanceID2Gos[parentId] = new List<GameObject>();
            }
            // Every allocation adds the instance to its parent's list; FreeLabelGo or FreeEffectGo
            // removes it again.
            parentInstanceID2Gos[parentId].Add(go);

            go.transform.parent                     = parent.transform;
            go.transform.localPosition              = localPos;
            go.transform.localScale                 = Vector3.one;
            go.transform.localRotation              = Quaternion.identity;

            // After the move each label and sprite is taken off its old panel and FourceUpdate is
            // called on it, so none stays registered with the panel it had under a previous
            // parent.
            UILabel[] labels = go.GetComponentsInChildren<UILabel>();
            for (int i = 0; i < labels.Length; ++i)
            {
                labels[i].RemoveFromPanel();
                labels[i].FourceUpdate();
            }

            UISprite[] sprites = go.GetComponentsInChildren<UISprite>();
            for (int i = 0; i < sprites.Length; ++i)
            {
                sprites[i].RemoveFromPanel();
                sprites[i].FourceUpdate();
            }
        }
        catch (Exception error)
        {
            Debug.Log(string.Format("Invoke AllocateLabelGo error, error info : {0}", error.ToString()));
        }
        return go;
    }

    /// <summary>
    /// Returns a label instance to the pool for its recorded path. The instance must still have a
    /// parent, because its parent's tracking list is found through it; with no parent, or with no
    /// recorded path, the exception is logged and the instance is not pooled. A null go does
    /// nothing.
    /// </summary>
    public static void FreeLabelGo(GameObject go)
    {
        try
        {
            if (go != null)
            {
                String                                  path            = instanceID2Path[go.GetInstanceID()];
                if (freeLabelGos.ContainsKey(path) == false)
                {
                    // Pools for a path are made on first free, so AllocateLabelGo may find no
                    // entry yet.
                    freeLabelGos[path] = new List<GameObject>();
                }
                List<GameObject>                        gos             = freeLabelGos[path];
                {
                    UILabel[] labels = go.GetComponentsInChildren<UILabel>();
                    for (int i = 0; i < labels.Length; ++i)
                    {
                        labels[i].RemoveFromPanel();
                    };
                }

                {
                    UISprite[] sprites = go.GetComponentsInChildren<UISprite>();
                    for (int i = 0; i < sprites.Length; ++i)
                    {
                        sprites[i].RemoveFromPanel();
                    };
                }

                int parentId = go.transform.parent.gameObject.GetInstanceID();
                if(parentInstanceID2Gos.ContainsKey(parentId) == true)
                {
                    parentInstanceID2Gos[parentId].Remove(go);
                }

                // Detaching comes after the parent lookup above; the instance then waits at the
                // scene root until reused.
                go.transform.parent                     = null;
                gos.Add(go);
            }
        }
        catch (Exception error)
        {
            LogHelper.LogWarning("Invoke FreeLabelGo error, error info : ", error.ToString());
        }
    }

    /// <summary>
    /// Same pooling as AllocateLabelGo but with the effect pool; afterwards each MeshRenderer gets
    /// the sorting layer from LayerSetting.GetEffectRenderLayerName and each SkinnedMeshRenderer
    /// the layer named Highest. Shares instanceID2Path and parentInstanceID2Gos with the label
    /// instances.
    /// </summary>
    public static GameObject AllocateEffectGo(GameObject parent, string prefabPath, Vector3 localPos)
    {
        GameObject go                                   = null;
        try
        {
            if (freeEffectGos.ContainsKey(prefabPath) == true)
            {
                List<GameObject> gos                    = freeEffectGos[prefabPath];
                if (gos.Count > 0)
                {
                    go                                  = gos[0];
                    gos.RemoveAt(0);
                }
            }
            if (go == null)
            {
	            UnityEngine.Object asset                = Civilization.Launch.Utils.DelegateProxy.Instance.OnLoadAsset(prefabPath, null);
	            go                                      = GameObject.Instantiate(asset) as GameObject;
                instanceID2Path.Add(go.GetInstanceID(), prefabPath);
            }

            int parentId = parent.GetInstanceID();
            if(parentInstanceID2Gos.ContainsKey(parentId) == false)
            {
                parentInstanceID2Gos[parentId] = new List<GameObject>();
            }
            parentInstanceID2Gos[parentId].Add(go);

            go.transform.parent                     = parent.transform;
            go.transform.localPosition              = localPos;
            go.transform.localScale                 = Vector3.one;
            go.transform.localRotation              = Quaternion.identity;

            MeshRenderer[] meshRenderers = go.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < meshRenderers.Length; ++i)
            {
                meshRenderers[i].sortingLayerName       = LayerSetting.GetEffectRenderLayerName();
            }

            SkinnedMeshRenderer[] smeshRenderers = go.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0;  i < smeshRenderers.Length;  ++i)
            {
                smeshRenderers[i].sortingLayerName      = "Highest";
            }
        }
        catch (Exception error)
        {
            Debug.Log(string.Format("Invoke AllocateLabelGo error, error info : {0}", error.ToString()));
        }
        return go;
    }

    /// <summary>
    /// Effect counterpart of FreeLabelGo, with the same requirements: a recorded path and a parent
    /// still set. Failures are logged and leave the instance out of the pool.
    /// </summary>
    public static void FreeEffectGo(GameObject go)
    {
        try
        {
            if (go != null)
            {
                String                                  path            = instanceID2Path[go.GetInstanceID()];
                if (freeEffectGos.ContainsKey(path) == false)
                {
                    freeEffectGos[path] = new List<GameObject>();
                }
                List<GameObject>                        gos             = freeEffectGos[path];
                {
                    UILabel[] labels = go.GetComponentsInChildren<UILabel>();
                    for (int i = 0; i < labels.Length; ++i)
                    {
                        labels[i].RemoveFromPanel();
                    };
                }

                {
                    UISprite[] sprites = go.GetComponentsInChildren<UISprite>();
                    for (int i = 0; i < sprites.Length; ++i)
                    {
                        sprites[i].RemoveFromPanel();
                    };
                }

                int parentId = go.transform.parent.gameObject.GetInstanceID();
                if(parentInstanceID2Gos.ContainsKey(parentId) == true)
                {
                    parentInstanceID2Gos[parentId].Remove(go);
                }

                go.transform.parent                     = null;
                gos.Add(go);
            }
        }
        catch (Exception error)
        {
            LogHelper.LogWarning("Invoke FreeLabelGo error, error info : ", error.ToString());
        }
    }

    /// <summary>
    /// Rebuilds the border sprites of every allocated tile by calling UpdateLine on each.
    /// </summary>
    public static void RepaintLine()
    {
        foreach (KeyValuePair<int, Tile> pair in allocateTiles)
        {
            pair.Value.UpdateLine();
        }
    }

#region Allocate & Free Api

    /// <summary>
    /// Tile objects released by Free and waiting for reuse.
    /// </summary>
    public static List<Tile> freeTiles = new List<Tile>();
    /// <summary>
    /// Tiles currently in use, keyed by key; Allocate adds, Free removes, Get looks up.
    /// </summary>
    public static Dictionary<int, Tile> allocateTiles = new Dictionary<int, Tile>();

    /// <summary>
    /// Reuses the first pooled tile or makes a new one, sets its data and tile coordinates and
    /// registers it. A reused tile keeps fields Free does not reset, such as res and tileWorldX.
    /// Allocating a second tile at the same coordinates makes Dictionary.Add throw
    /// ArgumentException.
    /// </summary>
    public static Tile Allocate(int dataX, int dataY)
    {
        Tile tile = null;
        if (Tile.freeTiles.Count > 0)
        {
            tile = Tile.freeTiles[0];
            Tile.freeTiles.RemoveAt(0);
        }

        if (tile == null)
        {
            tile = new Tile();
        }

        tile.dataX                          = dataX;
        tile.dataY                          = dataY;

        tile.tileCoordX                     = dataX;
        // Flips the row using the height of the first map in TileMap.list: with mapHeight 100,
        // dataY 0 gives 99 and dataY 99 gives 0.
        tile.tileCoordY                     = TileMap.list[0].mapData.mapHeight - dataY - 1;
        // With tileCoordHash 9999, a tile at tileCoordX 3, tileCoordY 2 gets key 2*9999+3 = 20001;
        // keys stay distinct while tileCoordX stays below 9999.
        tile.key                            = tile.tileCoordY * Tile.tileCoordHash + tile.tileCoordX;

        Tile.allocateTiles.Add(tile.key, tile);

        return tile;
    }

    /// <summary>
    /// Hides the tile, clears its resource, area and terrain data and moves it from allocateTiles
    /// to the pool. The tile's entry in s_VisibleMap is kept, so a later tile at the same key
    /// restores that icon visibility.
    /// </summary>
    public static void Free(Tile tile)
    {
        tile.SetInvisible();

        tile.resId                          = 0;
        tile.resLevel                       = 0;
        tile.resClimate                     = 0;

        tile.regin                          = null;
        tile.area                           = null;
        tile.combinNumbers                  = 0;
        tile.resVisible                     = true;

        Tile.allocateTiles.Remove(tile.key);
        Tile.freeTiles.Add(tile);
    }

    /// <summary>
    /// Looks up a live tile by tile coordinates with the same key formula as Allocate; returns null
    /// when none is allocated there.
    /// </summary>
    public static Tile Get(int tileCoordX, int tileCoordY)
    {
        int key                             = tileCoordY * Tile.tileCoordHash + tileCoordX;
        if (allocateTiles.ContainsKey(key))
        {
            return allocateTiles[key];
        }
        return null;
    }
#endregion
    /// <summary>
    /// Row multiplier of the key formula in Allocate and Get.
    /// </summary>
    private static int tileCoordHash = 9999;

    /// <summary>
    /// UV rectangles for an atlas cut into 8 columns and 4 rows: entry n lies in column n / 4 and,
    /// counting from the top, row n % 4, since UV y grows upward. Entry 5 is at x 1/8, y 2/4 with
    /// size 1/8 by 1/4.
    /// </summary>
    public static Dictionary<int, Rect> TileOffset = new Dictionary<int, Rect>()
    {
        { 0, new Rect(0, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 1, new Rect(0, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },
        { 2, new Rect(0, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },
        { 3, new Rect(0, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },

        { 4, new Rect(1.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 5, new Rect(1.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 6, new Rect(1.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 7, new Rect(1.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },

        { 8, new Rect(2.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 9, new Rect(2.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 10, new Rect(2.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 11, new Rect(2.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },
        
        { 12, new Rect(3.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 13, new Rect(3.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 14, new Rect(3.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 15, new Rect(3.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },
        
        { 16, new Rect(4.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 17, new Rect(4.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 18, new Rect(4.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 19, new Rect(4.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },
        
        { 20, new Rect(5.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 21, new Rect(5.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 22, new Rect(5.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 23, new Rect(5.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },
        
        { 24, new Rect(6.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 25, new Rect(6.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 26, new Rect(6.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 27, new Rect(6.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },

        { 28, new Rect(7.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 29, new Rect(7.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 30, new Rect(7.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 31, new Rect(7.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }
    };

    /// <summary>
    /// UV rectangles for a square texture: entries 0 to 15 cut it into 4 by 4 cells of size 2/8,
    /// column n / 4 and row n % 4 from the top, while entries 16 to 31 repeat the 8 by 4 cells of
    /// TileOffset. Entry 5 is at x 2/8, y 2/4 with size 2/8 by 2/8.
    /// </summary>
    public static Dictionary<int, Rect> TileOffset2 = new Dictionary<int, Rect>()
    {
        { 0, new Rect(0, 3.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 1, new Rect(0, 2.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) },
        { 2, new Rect(0, 1.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) },
        { 3, new Rect(0, 0 / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) },

        { 4, new Rect(2.0f / 8.0f, 3.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 5, new Rect(2.0f / 8.0f, 2.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 6, new Rect(2.0f / 8.0f, 1.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 7, new Rect(2.0f / 8.0f, 0 / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) },

        { 8, new Rect(4.0f / 8.0f, 3.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 9, new Rect(4.0f / 8.0f, 2.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 10, new Rect(4.0f / 8.0f, 1.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 11, new Rect(4.0f / 8.0f, 0 / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) },
        
        { 12, new Rect(6.0f / 8.0f, 3.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 13, new Rect(6.0f / 8.0f, 2.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 14, new Rect(6.0f / 8.0f, 1.0f / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) }, 
        { 15, new Rect(6.0f / 8.0f, 0 / 4.0f, 2.0f / 8.0f, 2.0f / 8.0f) },
        
        { 16, new Rect(4.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 17, new Rect(4.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 18, new Rect(4.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 19, new Rect(4.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },
        
        { 20, new Rect(5.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 21, new Rect(5.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 22, new Rect(5.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 23, new Rect(5.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },
        
        { 24, new Rect(6.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 25, new Rect(6.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 26, new Rect(6.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 27, new Rect(6.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) },

        { 28, new Rect(7.0f / 8.0f, 3.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 29, new Rect(7.0f / 8.0f, 2.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 30, new Rect(7.0f / 8.0f, 1.0f / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }, 
        { 31, new Rect(7.0f / 8.0f, 0 / 4.0f, 1.0f / 8.0f, 1.0f / 4.0f) }
    };

    private static byte OutCornerMask_top_left       = 0x02;
    private static byte OutCornerMask_top_right      = 0x03;
    private static byte OutCornerMask_bot_left       = 0x03;
    private static byte OutCornerMask_bot_right      = 0x03;

    private static byte InnerCornerMask_top_left     = 0x02;
    private static byte InnerCornerMask_top_right    = 0x02;
    private static byte InnerCornerMask_bot_left     = 0x02;
    private static byte InnerCornerMask_right        = 0x02;

    /// <summary>
    /// Picks the square table or the 8 by 4 table; a sum outside 0 to 31 throws
    /// KeyNotFoundException.
    /// </summary>
    private Rect GetTileUVRect(byte sum, bool square = false)
    {
        if (square)
        {
            return TileOffset2[sum];
        }
        return TileOffset[sum];
    }
    
    /// <summary>
    /// Returns the layer, cast to LayerSetting.TypeEnum, that decides the tile's terrain. Three
    /// passes scan the layers from the highest down, each returning the first layer whose nibble in
    /// combinNumbers is in its set: 4, 13, 7 or 14 first, then 5, 12 or 9, then 15. With two layers
    /// and combinNumbers 0x0F4 the first pass skips layer 1 (15) and returns layer 0 (4). When no
    /// pass matches the result is DepthSea.
    /// </summary>
    public LayerSetting.TypeEnum GetTerrainType()
    {
        for (int i = TileMapData.MaxTerrainLayer - 1; i > -1; --i)
        {
            byte eleData = (byte)((combinNumbers >> (i * 4)) & 0x0f);
            if (eleData == 0)
                continue;

            if (eleData == 4)
                return (LayerSetting.TypeEnum)i;
            if (eleData == 13)
                return (LayerSetting.TypeEnum)i;
            if (eleData == 7)
                return (LayerSetting.TypeEnum)i;
            if (eleData == 14)
                return (LayerSetting.TypeEnum)i;
        }

        for (int i = TileMapData.MaxTerrainLayer - 1; i > -1; --i)
        {
            byte eleData = (byte)((combinNumbers >> (i * 4)) & 0x0f);
            if (eleData == 0)
                continue;

            if (eleData == 5)
                return (LayerSetting.TypeEnum)i;
            if (eleData == 12)
                return (LayerSetting.TypeEnum)i;
            if (eleData == 9)
                return (LayerSetting.TypeEnum)i;
        }

        for (int i = TileMapData.MaxTerrainLayer - 1; i > -1; --i)
        {
            byte eleData = (byte)((combinNumbers >> (i * 4)) & 0x0f);
            if (eleData == 0)
                continue;

            if (eleData == 0)
                return (LayerSetting.TypeEnum)i;
            if (eleData == 15)
                return (LayerSetting.TypeEnum)i;
        }

        return LayerSetting.TypeEnum.DepthSea;
    }

    /// <summary>
    /// Builds a four-bit mask of the tile's orthogonal neighbours that lie off the map or in a
    /// different AreaType.J area than filterAreaID: 0x01 for x+1, 0x02 for x-1, 0x04 for y-1 and
    /// 0x08 for y+1. The row offset moves x and the column offset moves y. A tile whose only
    /// differing neighbour is at x-1 gets 0x02.
    /// </summary>
    public byte GetNeightborsMask(int centerX, int centerY)
    {
        TileMapData data = TileMap.list[0].mapData;

        int neightborRow        = 0;
        int neightborColum      = 0;
        
        byte mask               = 0;

        int checkX              = 0;
        int checkY              = 0;

        for (neightborRow = -1;  neightborRow <= 1;  ++neightborRow)
        {
            for (neightborColum = -1;  neightborColum <= 1;  ++neightborColum)
            {
                // Diagonals and the centre are skipped, so only four cells are checked.
                if (neightborRow != 0  &&  neightborColum != 0)
                {
                    continue;
                }
                if (neightborRow == 0  &&  neightborColum == 0)
                {
                    continue;
                }

                {
                    checkX          = centerX + neightborRow;
                    checkY          = centerY + neightborColum;

                    // Both coordinates are bounded by mapWidth; an off-map cell counts as a
                    // different area.
                    if (OutOfData(checkX, checkY, 0, data.mapWidth) || 
                        data.GetFilterAreaAt(checkX, checkY, AreaType.J) != this.filterAreaID)
                    {
                        if (neightborRow == 0 && neightborColum == -1)
                        {
                            mask        = (byte)(mask | 0x04);
                        }
                        if (neightborRow == 0 && neightborColum == 1)
                        {
                            mask        = (byte)(mask | 0x08);
                        }
                        if (neightborRow == -1 && neightborColum == 0)
                        {
                            mask        = (byte)(mask | 0x02);
                        }
                        if (neightborRow == 1 && neightborColum == 0)
                        {
                            mask        = (byte)(mask | 0x01);
                        }
                    }
                }
            }
        }

        return mask;
    }

    /// <summary>
    /// True when either coordinate is below min or at or above max; max itself is out of range.
    /// </summary>
    public bool OutOfData(int dx, int dy, int min, int max)
    {
        if (dx < min || dy < min)
        {
            return true;
        }

        if (dx >= max || dy >= max)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Area index of a cell, or UInt16.MaxValue for a cell off the map, using the same mapWidth
    /// bounds as OutOfData.
    /// </summary>
    public UInt16 GetAreaIndex(int cx, int cy)
    {
        TileMapData data = TileMap.list[0].mapData;
        if (OutOfData(cx, cy, 0, data.mapWidth))
        {
            return UInt16.MaxValue;
        }

        return data.GetFilterAreaAt(cx, cy, AreaType.J);
    }

    /// <summary>
    /// Decides how the given corner of the tile is drawn from the area indices of its eight
    /// neighbours. Round is returned when both edge neighbours of the corner and the diagonal one
    /// share a single area other than the tile's; Right when both edge neighbours differ from the
    /// tile's area in any other way; otherwise NONE. For a tile in area 5 with top 7, left 7 and
    /// top-left 7, the top-left corner is Round; with top 7 and left 8 it is Right.
    /// </summary>
    public TileCornerShape GetCornerShape(TileCornerDir dir)
    {
        UInt16 tResultTopLeft        = UInt16.MaxValue;
        UInt16 tResultTopCenter      = UInt16.MaxValue;
        UInt16 tResultTopRight       = UInt16.MaxValue;

        UInt16 tResultLeftCenter     = UInt16.MaxValue;
        UInt16 tResultRightCenter    = UInt16.MaxValue;

        UInt16 tResultBotLeft        = UInt16.MaxValue;
        UInt16 tResultBotCenter      = UInt16.MaxValue;
        UInt16 tResultBotRight       = UInt16.MaxValue;

        TileMapData data             = TileMap.list[0].mapData;

        int neightborRow             = 0;
        int neightborColum           = 0;

        byte mask                    = 0;

        UInt16 checkResult           = 0;

        int checkX                   = 0;
        int checkY                   = 0;

        for (neightborRow = -1;  neightborRow <= 1;  ++neightborRow)
        {
            for (neightborColum = -1;  neightborColum <= 1;  ++neightborColum)
            {
                if (neightborRow == 0 && neightborColum == 0)
                {
                    continue;
                }

                checkX          = this.dataX + neightborRow;
                checkY          = this.dataY + neightborColum;

                // Off-map cells are skipped, leaving their slot at UInt16.MaxValue, so a corner
                // whose three cells are all off the map reads them as equal and becomes Round.
                if (OutOfData(checkX, checkY, 0, data.mapWidth))
                {
                    continue;
                }

                checkResult                         = GetAreaIndex(this.dataX + neightborRow, this.dataY + neightborColum);

                // Top means y-1 and left means x-1 here; the nine-cell loop fills the eight slots
                // below.
                if (neightborRow == 0 && neightborColum == -1)
                {
                    tResultTopCenter                = checkResult;
                }
                if (neightborRow == 0 && neightborColum == 1)
                {
                    tResultBotCenter                = checkResult;
                }
                if (neightborRow == -1 && neightborColum == 0)
                {
                    tResultLeftCenter               = checkResult;
                }
                if (neightborRow == 1 && neightborColum == 0)
                {
                    tResultRightCenter              = checkResult;
                }

                if (neightborRow == -1 && neightborColum == -1)
                {
                    tResultTopLeft                  = checkResult;
                }
                if (neightborRow == 1 && neightborColum == -1)
                {
                    tResultTopRight                 = checkResult;
                }
                if (neightborRow == -1 && neightborColum == 1)
                {
                    tResultBotLeft                  = checkResult;
                }
                if (neightborRow == 1 && neightborColum == 1)
                {
                    tResultBotRight                 = checkResult;
                }
            }
        }

        if (dir == TileCornerDir.Top_Left)
        {
            if (Same(tResultTopCenter, tResultLeftCenter, tResultTopLeft) && tResultTopCenter != this.filterAreaID)
            {
                return TileCornerShape.Round;
            }
            if (tResultTopCenter != this.filterAreaID && tResultLeftCenter != this.filterAreaID)
            {
                {
                    return TileCornerShape.Right;
                }
            }
        }

        if (dir == TileCornerDir.Top_Right)
        {
            if (Same(tResultTopCenter, tResultRightCenter, tResultTopRight) && tResultTopCenter != this.filterAreaID)
            {
                return TileCornerShape.Round;
            }
            if (tResultTopCenter != this.filterAreaID && tResultRightCenter != this.filterAreaID)
            {

                return TileCornerShape.Right;
            }
        }

        if (TileCornerDir.Bot_Left == dir)
        {
            if (Same(tResultBotCenter, tResultLeftCenter, tResultBotLeft) && tResultBotCenter != this.filterAreaID)
            {
                return TileCornerShape.Round;
            }
            if (tResultBotCenter != this.filterAreaID && tResultLeftCenter != this.filterAreaID)
            {
                return TileCornerShape.Right;
            }
        }

        if (TileCornerDir.Bot_Right == dir)
        {
            if (Same(tResultBotCenter, tResultRightCenter, tResultBotRight) && tResultBotCenter != this.filterAreaID)
            {
                return TileCornerShape.Round;
            }
            if (tResultBotCenter != this.filterAreaID && tResultRightCenter != this.filterAreaID)
            {
                return TileCornerShape.Right;
            }
        }

        return TileCornerShape.NONE;
    }

    /// <summary>
    /// True only when a, b and c are equal: 3a = a+b+c and 3b = a+b+c give a = b, and then c = a.
    /// The sums are done in int, so three values up to UInt16.MaxValue fit. For 7, 7, 8 the sum is
    /// 22 and 3*7 is 21, so the result is false.
    /// </summary>
    private bool Same(UInt16 a, UInt16 b, UInt16 c)
    {
        int ta                          = a * 3;
        int tb                          = b * 3;
        int tc                          = c * 3;

        int check                       = a + b + c;

        if (ta != check)
        {
            return false;
        }
        if (tb != check)
        {
            return false;
        }
        if (tc != check)
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// Corner sprites per direction, made once and reused by GenCornerSprit; innerCorners hold the
    /// tile's own corner, outCorners the enlarged Round overlay from the diagonal area.
    /// SetInvisible frees both.
    /// </summary>
    private Dictionary<TileCornerDir, UISprite>     innerCorners    = new Dictionary<TileCornerDir, UISprite>();
    private Dictionary<TileCornerDir, UISprite>     outCorners      = new Dictionary<TileCornerDir, UISprite>();

    /// <summary>
    /// Shows the sprite for one corner shape. It lives on the tile-line layer, uses this tile's
    /// area line atlas or the map's default, is named Corner{shape}_{dir} and is one tile in size
    /// at localPostion. For Round an extra sprite named with shape 2 and 1.5 tiles in size is drawn
    /// in the atlas of the area outAreaId, when that area is found.
    /// </summary>
    public void GenCornerSprit(TileCornerDir dir, TileCornerShape shape, UInt16 outAreaId)
    {
        // Returning here leaves any sprite made earlier for this direction in place; it is only
        // released by SetInvisible.
        if (shape == TileCornerShape.NONE)
            return;

        GameObject tGameObject           = regin.GetReginLayer((int)TileMapData.MaxTerrainLayer + LayerSetting.Order_TileLine).gameObject;

        UISprite tSprite                = null;
        if (this.innerCorners.ContainsKey(dir))
        {
            tSprite                     = this.innerCorners[dir];
        }
        else
        {
            tSprite                     = AllocateSprit(tGameObject);
            this.innerCorners.Add(dir, tSprite);
        }

        if (area != null && area.lineAtlas != null)
        {
            tSprite.atlas               = area.lineAtlas;
        }
        else
        {
            tSprite.atlas               = map.GetLineAtlas();
        }
        tSprite.spriteName              = string.Format("Corner{0}_{1}", (int)shape, (int)dir);
        tSprite.enabled                 = true;

        tSprite.width                   = (int)TileMap.tileWidth;
        tSprite.height                  = (int)TileMap.tileHeight;

        tSprite.transform.localPosition = this.localPostion;
        tSprite.FourceUpdate();

        if (shape == TileCornerShape.Round)
        {
            Area outArea = map.mapData.GetAreaByIndex(outAreaId);

            if (outArea != null)
            {
                UISprite tSprite2                = null;
                if (this.outCorners.ContainsKey(dir))
                {
                    tSprite2                     = this.outCorners[dir];
                }
                else
                {
                    tSprite2                     = AllocateSprit(tGameObject);
                    this.outCorners.Add(dir, tSprite2);
                }

                if (outArea.lineAtlas != null)
                {
                    tSprite2.atlas               = outArea.lineAtlas;
                }
                else
                {
                    tSprite2.atlas               = map.GetLineAtlas();
                }
                tSprite2.spriteName              = string.Format("Corner{0}_{1}", 2, (int)dir);
                tSprite2.enabled                 = true;

                tSprite2.width                   = (int)(TileMap.tileWidth * 1.5f);
                tSprite2.height                  = (int)(TileMap.tileHeight * 1.5f);

                tSprite2.transform.localPosition = this.localPostion;
                tSprite2.FourceUpdate();
            }
        }
    }
    
    /// <summary>
    /// Edge-block sprites keyed by the name passed to GenCornerBlockSprit; freed in SetInvisible.
    /// </summary>
    private Dictionary<string, UISprite> cornerBlocks = new Dictionary<string, UISprite>();
    /// <summary>
    /// Shows the sprite CornerBlock{name} on the tile-line layer, one tile in size at localPostion,
    /// reusing the sprite already made for that name.
    /// </summary>
    public void GenCornerBlockSprit(string name)
    {
        UISprite                        tSprite         = null;
        if (this.cornerBlocks.ContainsKey(name))
        {
            tSprite                     = this.cornerBlocks[name];
        }
        else
        {
            GameObject tGameObject       = regin.GetReginLayer((int)TileMapData.MaxTerrainLayer + LayerSetting.Order_TileLine).gameObject;

            tSprite                     = AllocateSprit(tGameObject);
            this.cornerBlocks.Add(name, tSprite);
        }

        if (area != null && area.lineAtlas != null)
        {
            tSprite.atlas               = area.lineAtlas;
        }
        else
        {
            tSprite.atlas               = map.GetLineAtlas();
        }
        tSprite.spriteName              = string.Format("CornerBlock{0}", name);
        tSprite.enabled                 = true;

        tSprite.width                   = (int)TileMap.tileWidth;
        tSprite.height                  = (int)TileMap.tileHeight;

        tSprite.transform.localPosition = this.localPostion;
        tSprite.FourceUpdate();
    }
    /// <summary>
    /// Last icon visibility chosen per tile key; outlives Free and is read back by SetVisible, and
    /// only Clear empties it.
    /// </summary>
    private static Dictionary<Int32, bool> s_VisibleMap = new Dictionary<int, bool>();

    //是否显示该图块的BackGround, Res, Goods
    public void SetResVisible(bool value)
    {
        // The choice is recorded first, so it holds even when the tile has no icon to show now.
        if (s_VisibleMap.ContainsKey(this.key) == false)
        {
            s_VisibleMap.Add(this.key, false);
        }

        s_VisibleMap[this.key]                  = value;

        // Showing builds the icon only when none exists and hiding frees it only when one exists,
        // so repeated calls do nothing.
        if (value == true)
        {
            if (resDisplay != null)
                return;

            NewRes();
        }
        else
        {
            if (resDisplay == null)
                return;
            
            FreeSprit(resDisplay);
            resDisplay                              = null;
        }
    }

    /// <summary>
    /// Replaces the icon with one for a new resource ID and level, keeping resClimate. commbinResID
    /// is the decimal text of resId, the level padded to two digits, and the climate: resId 12,
    /// level 3, climate 2 give 12032; level 15 gives 12152. uint.Parse throws when that text is
    /// negative or too large for a uint.
    /// </summary>
    public void ReplaceRes(int resId, int resLevel)
    {
        // The icon is always released before a new one is made.
        if (this.resDisplay != null)
        {
            FreeSprit(this.resDisplay);
            this.resDisplay                     = null;
        }

        this.resId                              = resId;
        this.resLevel                           = resLevel;

        if (resLevel < 10)
            commbinResID                        = uint.Parse(string.Format("{0}0{1}{2}", resId, resLevel, resClimate));
        else
            commbinResID                        = uint.Parse(string.Format("{0}{1}{2}", resId, resLevel, resClimate));

        this.NewRes();
    }

    /// <summary>
    /// Removes the resource effect and icon, resets resId to 0 and resLevel to 1, and rebuilds
    /// commbinResID from those values and the kept resClimate through LaunchUtils.StringBuilder. No
    /// callback runs and no new icon is made.
    /// </summary>
    public void DeleteRes()
    {
        if (resEffect != null)
        {
            FreeEffectGo(resEffect);
            resEffect                   = null;
        }
        if (this.resDisplay != null)
        {
            FreeSprit(this.resDisplay);
            this.resDisplay             = null;
        }
        
        this.resId                      = 0;
        this.resLevel                   = 1;

        String tmp                      = Civilization.Lanuch.Utils.LaunchUtils.StringBuilder(resId, resLevel, resClimate);
        commbinResID                    = uint.Parse(tmp);
    }

    /// <summary>
    /// Builds the icon for commbinResID when ResIDMaper has an entry for it; with no entry nothing
    /// is drawn and resDisplay stays null. Either way resVisibleCallback is then invoked, and its
    /// exceptions are logged.
    /// </summary>
    private void NewRes()
    {
        ResIDMaperPair                          pair            = ResIDMaper.Get().GetResoucePair(commbinResID);
        
        if (pair != null)
        {
            GameObject regingo                  = regin.GetReginLayer((int)TileMapData.MaxTerrainLayer + LayerSetting.Order_Res).gameObject;

            this.soundPath                      = pair.soundPath;
            this.effectPrefabPath               = pair.effectPrefabPath;

            this.resDisplay                     = AllocateSprit(regingo);
            this.resDisplay.name                = String.Format("res_{0}_{1}_{2}", this.resId, this.resClimate, this.resLevel);
            // Depth grows with row and then column, so for a tile at x 3, y 2 it is 2*9999+3 =
            // 20001 and icons further down the data grid draw over those above; SetVisible gives
            // the layer textures the same depth.
            this.resDisplay.depth               = (this.dataY * 9999 + this.dataX);

            // A custom atlas for the prefab replaces the sprite's atlas; without one the sprite
            // keeps whatever atlas it already had.
            UIAtlas                             customAtlas     = map.GetCustomResAtlas(pair.PrefabPath);     
            if (null != customAtlas)
            {                
                this.resDisplay.atlas           = customAtlas;  
            }
            // Offset is in 1/400ths of a tile with x negated: an Offset of (200, 100) moves the
            // icon half a tile left and a quarter tile up.
            Vector3 customOffset                = new Vector3(-TileMap.tileWidth * (pair.Offset.x / 400f), TileMap.tileHeight * (pair.Offset.y / 400f), 0);
            this.resDisplay.spriteName          = String.Format("res_{0}", pair.ResourceID);
            this.resDisplay.transform.rotation  = Quaternion.Euler(new Vector3(0, 0, 0));
            this.resDisplay.transform.localPosition = this.localPostion + customOffset;
            this.resDisplay.width               = (int)pair.Size.x;
            this.resDisplay.height              = (int)pair.Size.y;
            // The height is doubled after taking Size, so a Size.y of 40 gives 80.
            this.resDisplay.height              = resDisplay.height * 2;

            if (pair.ISAnimation)
            {
                // AllocateSprit attaches this component to every sprite it hands out, so it is
                // found here.
                UISpriteAnimation               animation               = this.resDisplay.gameObject.GetComponent<UISpriteAnimation>();
                animation.framesPerSecond       = pair.FrameRate;
                animation.enabled               = true;
                animation.RebuildSpriteList();
            }

            // Called even with an empty effectPrefabPath, in which case CreateResEffect does
            // nothing.
            CreateResEffect(this.effectPrefabPath);

            this.resDisplay.FourceUpdate();
        }

        if (resVisibleCallback != null)
        {
            try
            {
                resVisibleCallback.Invoke(this.resId, this.resLevel, this);
            }
            catch (Exception error)
            {
                Debug.LogError(string.Format("Invoke resVisibleCallback  error! error info : {0}", error.ToString()));
            }
        }
    }

    /// <summary>
    /// Replaces the current effect with an instance of path under the top container; an empty path
    /// leaves any existing effect as it is.
    /// </summary>
    public void CreateResEffect(string path)
    {
        if (path != string.Empty)
        {
            if (resEffect != null)
            {
                FreeEffectGo(resEffect);
                resEffect = null;
            }
            resEffect = AllocateEffectGo(this.GetTopContainer(), path, Vector3.zero);
        }
    }

    /// <summary>
    /// Builds everything the tile shows: resolves its areas, draws one texture per non-zero terrain
    /// layer, decodes res into the icon, places the background and draws area borders. Does nothing
    /// if already visible.
    /// </summary>
    public void SetVisible()
    {
        if (this.mVisible == true)
            return;

		this.areaID             = map.mapData.GetAreaAt(dataX,dataY,true);

		if (this.areaID == 63000)
		{
			this.areaID = 0;
		}

        this.filterAreaID       = this.GetAreaIndex(this.dataX, this.dataY);
        // Paired with RemoveInVisibleArea in SetInvisible, with the same areaID.
        map.PushVisibleArea(this.areaID);

        this.area               = map.mapData.GetAreaByIndex(this.areaID);
        if (this.area != null)
        {
            this.area.ShowNeightborConnect();

            // The check keeps a repeated key from making Dictionary.Add throw.
            if (this.area.visiblePoints.ContainsKey(this.key) == false)
            {
                this.area.visiblePoints.Add(this.key, new IntVector2(this.tileCoordX, this.tileCoordY));
            }
        }

        this.mVisible           = true;
        // Set here from the world position; every display below, and later corner and icon
        // sprites, is placed from it.
        localPostion            = new Vector3(this.tileWorldX, this.tileWorldY, 0);

        // Layer i uses nibble i of combinNumbers; zero nibbles draw nothing.
        for (int i = 0;  i < TileMapData.MaxTerrainLayer; ++i)
        {
            byte eleData        = (byte)((this.combinNumbers >> (i * 4)) & 0x0f);
            // Layer 0 is forced to code 15 whenever layer 2 holds any code: combinNumbers 0x300
            // has a zero nibble for layer 0, yet layer 0 is still drawn, with 15.
            if (i == 0)
            {
                byte tmp = (byte)((this.combinNumbers >> 8) & 0x0f);
                if (tmp > 0)
                {
                    eleData = 15;
                }
            }
            if (eleData == 0)
                continue;

            GameObject regingo           = regin.GetReginLayer(i).gameObject;
            
            UITexture tile = null;
            // A pooled texture is re-enabled and moved to this layer; otherwise a new one is made
            // and hidden in the hierarchy view.
            if (freeLayerDisplays.Count > 0)
            {
                tile                         = freeLayerDisplays[0];
                tile.enabled                 = (true);
                tile.transform.parent        = regingo.transform;
                freeLayerDisplays.RemoveAt(0);

                this.layerDisplays.Add(tile);
            }

            if (tile == null)
            {
                tile                         = NGUITools.AddWidget<UITexture>(regingo);
                this.layerDisplays.Add(tile);

                tile.gameObject.hideFlags    = HideFlags.HideInHierarchy;
            }

            LayerMaterailSettingItem item    = LayerMaterailSetting.Get().GetItem(i);
            if (15 <= eleData)
            {
                eleData = 15;
            }
            // With a material for the layer, code 15 uses UV cell 15. Without one, the texture
            // comes from the map and code 15 is replaced by a cell from 15 to 29 picked from the
            // position: a tile at x 3, y 2 gives 20001 % 15 + 15 = 21, so tiles next to each other
            // along x get different cells.
            if (item != null && item.material != null)
            {
                tile.material           = item.material;
                if (tile.material.HasProperty("_HeightmapBlend") == true)
                {
                    tile.material.SetFloat("_HeightmapBlend", item.heightmapBlend);
                }
            }
            else
            {
                if (15 <= eleData)
                {
                    int rand = (this.dataY * 9999 + this.dataX) % 15 + 15;
                    eleData = (byte)rand;
                }
                tile.mainTexture            = map.GetLayerTexture(i);
            }
            
            // A square texture uses TileOffset2 and any other shape the 8 by 4 TileOffset;
            // mainTexture must not be null here, whether it came from the material or from
            // GetLayerTexture.
            if (tile.mainTexture.width == tile.mainTexture.height)
            {
                tile.uvRect                  = this.GetTileUVRect(eleData, true);
            }
            else
            {
                tile.uvRect                  = this.GetTileUVRect(eleData, false);
            }
            
            tile.width                       = (int)TileMap.tileWidth;
            tile.height                      = (int)TileMap.tileHeight;

            tile.depth                               = (this.dataY * 9999 + this.dataX);
            // Shifted half a tile left and up from the tile centre, and scaled up by 0.15 percent
            // so neighbouring quads overlap slightly.
            tile.transform.localPosition             = new Vector3((this.localPostion.x - TileMap.tileWidth * 0.5f),
                                                                    (this.localPostion.y + TileMap.tileHeight * 0.5f),
                                                                    this.localPostion.z);
            tile.transform.localScale                = Vector3.one * 1.0015f;
            tile.FourceUpdate();
        }

        //check the tile has res or not
        if (this.res > 0)
        {
            // res packs the resource: resId in bits 8 and up, climate in bits 5 to 7 plus one (1
            // to 8), level in bits 0 to 4 (0 to 31). res 0x0C43 gives resId 12, climate 3, level 3
            // and commbinResID 12033.
            this.resId                      = this.res >> 8;
            this.resClimate                 = ((this.res >> 5) & 0x07) + 1;
            this.resLevel                   = this.res & 0x1f;

            if (this.resLevel < 10)
                this.commbinResID           = uint.Parse(string.Format("{0}0{1}{2}", resId, resLevel, resClimate));
            else
                this.commbinResID           = uint.Parse(string.Format("{0}{1}{2}", resId, resLevel, resClimate));
            
            // A visibility remembered for this key overrides resVisible, so a hidden icon stays
            // hidden when the tile is shown again.
            if (s_VisibleMap.ContainsKey(this.key))
            {
                this.resVisible         = s_VisibleMap[this.key];
            }

            SetResVisible(this.resVisible);
        }

        {
            GameObject backgroudgo                                  = regin.GetReginLayer((int)TileMapData.MaxTerrainLayer + LayerSetting.Order_ResBackgroud).gameObject;
            // The background is made once per Tile object and only repositioned and given a null
            // atlas on later calls.
            if (null == this.resBg)
            {
                this.resBg                                      = NGUITools.AddWidget<UISprite>(backgroudgo.gameObject);
            }

            this.resBg.atlas                                = null;
            this.resBg.transform.parent                     = backgroudgo.transform;
            this.resBg.transform.localPosition              = this.localPostion;
        }

        // Borders come last because they read filterAreaID, area and localPostion set above.
        this.UpdateLine();
        this.UpdateWarFog();
    }

    public void UpdateWarFog()
    {
        return ;
    }

    /// <summary>
    /// Bits of the mask from GetNeightborsMask: Left is x-1, Right is x+1, Top is y+1, Bot is y-1.
    /// </summary>
    private static byte CornerMask_Left = 0x2;
    private static byte CornerMask_Right = 0x1;
    private static byte CornerMask_Top = 0x8;
    private static byte CornerMask_Bot = 0x4;


    /// <summary>
    /// Draws area border pieces when at least one orthogonal neighbour is off the map or in another
    /// area: first a corner sprite for each of the four corners from GetCornerShape, then edge
    /// blocks where a side neighbour shares the tile's area but the cell beyond it does not.
    /// Sprites are only added or updated here, never removed, until SetInvisible.
    /// </summary>
    private void UpdateLine()
    {
        byte mask = this.GetNeightborsMask(this.dataX, this.dataY);

        if (mask > 0)
        {
            {
                TileCornerShape tShape                                  = this.GetCornerShape(TileCornerDir.Top_Left);
                TileCornerShape tShape2                                 = this.GetCornerShape(TileCornerDir.Top_Right);
                TileCornerShape tShape3                                 = this.GetCornerShape(TileCornerDir.Bot_Left);
                TileCornerShape tShape4                                 = this.GetCornerShape(TileCornerDir.Bot_Right);

                // Each corner passes the area index of its diagonal neighbour, which
                // GenCornerSprit uses for the Round overlay.
                GenCornerSprit(TileCornerDir.Top_Left, tShape, this.GetAreaIndex(this.dataX - 1, this.dataY - 1));
                GenCornerSprit(TileCornerDir.Top_Right, tShape2, this.GetAreaIndex(this.dataX + 1, this.dataY - 1));
                GenCornerSprit(TileCornerDir.Bot_Left, tShape3, this.GetAreaIndex(this.dataX - 1, this.dataY + 1));
                GenCornerSprit(TileCornerDir.Bot_Right, tShape4, this.GetAreaIndex(this.dataX + 1, this.dataY + 1));
            }

            int checkX                                                  = 0;
            int checkY                                                  = 0;

            //RightTop CornerBlock
            if ((mask & CornerMask_Top) == CornerMask_Top)
            {
                // With the y+1 side open: if x-1 is in this area and (x-1, y+1) is not, a top_left
                // block is drawn; the x+1 side gives top_right the same way. For a tile at (5, 5)
                // in area 2 with (5, 6) in area 3, (4, 5) in area 2 and (4, 6) in area 3, top_left
                // is drawn.
                checkX                                                  = this.dataX - 1;
                checkY                                                  = this.dataY;
                if (this.GetAreaIndex(checkX, checkY) == this.filterAreaID)
                {
                    if (this.GetAreaIndex(checkX, checkY + 1) != this.filterAreaID)
                    {
                        GenCornerBlockSprit("top_left");
                    }
                }

                checkX                                                  = this.dataX + 1;
                checkY                                                  = this.dataY;
                if (this.GetAreaIndex(checkX, checkY) == this.filterAreaID)
                {
                    if (this.GetAreaIndex(checkX, checkY + 1) != this.filterAreaID)
                    {
                        GenCornerBlockSprit("top_right");
                    }
                }
            }
            if ((mask & CornerMask_Bot) == CornerMask_Bot)
            {
                // The y-1 side uses the same test against the cell below each side neighbour,
                // (x-1, y-1) and (x+1, y-1).
                checkX                                                  = this.dataX - 1;
                checkY                                                  = this.dataY;
                if (this.GetAreaIndex(checkX, checkY) == this.filterAreaID)
                {
                    if (this.GetAreaIndex(checkX, checkY - 1) != this.filterAreaID)
                    {
                        GenCornerBlockSprit("bot_left");
                    }
                }

                checkX                                                  = this.dataX + 1;
                checkY                                                  = this.dataY;
                if (this.GetAreaIndex(checkX, checkY) == this.filterAreaID)
                {
                    if (this.GetAreaIndex(checkX, checkY - 1) != this.filterAreaID)
                    {
                        GenCornerBlockSprit("bot_right");
                    }
                }
            }
            if ((mask & CornerMask_Left) == CornerMask_Left)
            {
                // With the x-1 side open: if (x, y+1) shares the area and (x-1, y+1) does not,
                // left_top is drawn; (x, y-1) with (x-1, y-1) gives left_bot.
                checkX                                                  = this.dataX;
                checkY                                                  = this.dataY + 1;
                if (this.GetAreaIndex(checkX, checkY) == this.filterAreaID)
                {
                    if (this.GetAreaIndex(checkX - 1, checkY) != this.filterAreaID)
                    {
                        GenCornerBlockSprit("left_top");
                    }
                }

                checkX                                                  = this.dataX;
                checkY                                                  = this.dataY - 1;
                if (this.GetAreaIndex(checkX, checkY) == this.filterAreaID)
                {
                    if (this.GetAreaIndex(checkX - 1, checkY) != this.filterAreaID)
                    {
                        GenCornerBlockSprit("left_bot");
                    }
                }
            }
            if ((mask & CornerMask_Right) == CornerMask_Right)
            {
                // Same as the left side, but checked against the cells at x+1.
                checkX                                                  = this.dataX;
                checkY                                                  = this.dataY + 1;
                if (this.GetAreaIndex(checkX, checkY) == this.filterAreaID)
                {
                    if (this.GetAreaIndex(checkX + 1, checkY) != this.filterAreaID)
                    {
                        GenCornerBlockSprit("right_top");
                    }
                }

                checkX                                                  = this.dataX;
                checkY                                                  = this.dataY - 1;
                if (this.GetAreaIndex(checkX, checkY) == this.filterAreaID)
                {
                    if (this.GetAreaIndex(checkX + 1, checkY) != this.filterAreaID)
                    {
                        GenCornerBlockSprit("right_bot");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the tile's effect holder, creating it on first use and on every call re-parenting it
    /// under the label layer at localPostion with y scaled by 2.
    /// </summary>
    public GameObject GetTopContainer()
    {
        if (this.m_TopContainer == null)
        {
            m_TopContainer = new GameObject();
        }

        Transform tran = this.regin.GetReginLayer((int)TileMapData.MaxTerrainLayer + LayerSetting.Order_Label);
        m_TopContainer.transform.parent = tran;
        m_TopContainer.transform.localPosition = localPostion;
        m_TopContainer.transform.localScale = new Vector3(1.0f, 2.0f, 1.0f);
        return m_TopContainer;
    }

    /// <summary>
    /// Blanks the background's atlas and sprite name; does nothing before SetVisible has created
    /// it.
    /// </summary>
    public void ResetResBg()
    {
        if (this.resBg == null)
            return;
        this.resBg.atlas = null;
        this.resBg.spriteName = string.Empty;
    }

    private GameObject cityDisplay;
    /// <summary>
    /// Returns the tile's city holder on the resource layer, created on first use and on every call
    /// re-parented, placed at localPostion, unrotated, with y scaled by 2 and named CityRoot.
    /// </summary>
    public GameObject GetCityRoot()
    {
        GameObject tGameObject       = regin.GetReginLayer((int)TileMapData.MaxTerrainLayer + LayerSetting.Order_Res).gameObject;

        #region 城市的形象
        if (cityDisplay == null)
        {
            cityDisplay                              = new GameObject();
        }
        cityDisplay.transform.parent                 = tGameObject.gameObject.transform;
        cityDisplay.transform.localPosition          = localPostion;
        cityDisplay.transform.rotation               = Quaternion.Euler(new Vector3(0, 0, 0));
        cityDisplay.transform.localScale             = new Vector3(1.0f, 2.0f, 1.0f);
        cityDisplay.gameObject.name = "CityRoot";
        #endregion

        return cityDisplay;
    }

    private GameObject               cityInfoDisplay;
    /// <summary>
    /// Same as GetCityRoot, but on the label layer and named CityRootInfo.
    /// </summary>
    public GameObject GetCityInfoRoot()
    {
        GameObject tGameObject       = regin.GetReginLayer(TileMapData.MaxTerrainLayer + LayerSetting.Order_Label).gameObject;

        #region 城市的形象
        if (cityInfoDisplay == null)
        {
            cityInfoDisplay                              = new GameObject();
        }
        cityInfoDisplay.transform.parent                 = tGameObject.gameObject.transform;
        cityInfoDisplay.transform.localPosition          = localPostion;
        cityInfoDisplay.transform.rotation               = Quaternion.Euler(new Vector3(0, 0, 0));
        cityInfoDisplay.transform.localScale             = new Vector3(1.0f, 2.0f, 1.0f);
        cityInfoDisplay.gameObject.name = "CityRootInfo";
        #endregion

        return cityInfoDisplay;
    }

    /** 更新瓦片颜色*/
    public void Tint(TileBgColor col)
    {
        // resBg must exist, so SetVisible must have run once; any value not listed leaves the
        // current colour.
        if (col == TileBgColor.Normal) resBg.color = Color.blue;
        else if (col == TileBgColor.Blue) resBg.color = Color.blue;
        else if (col == TileBgColor.Red) resBg.color = Color.red;
    }

    /// <summary>
    /// Undoes SetVisible: leaves the area, runs onInvisibleHandler, then returns layer textures,
    /// effect, icon, line sprite and all corner sprites to their pools. resBg, the top container
    /// and the city holders stay with the tile. Does nothing when already invisible.
    /// </summary>
    public void SetInvisible()
    {
        if (!this.mVisible)
            return;

        this.mVisible = false;

        // Because the area is left before the handler runs, the handler sees the tile already out
        // of the map's visible areas and its visiblePoints entry gone.
        map.RemoveInVisibleArea(this.areaID);
        if (this.area != null)
        {
            this.area.visiblePoints.Remove(this.key);
        }

        int i = 0;
        if (this.onInvisibleHandler != null)
        {
            try
            {
                onInvisibleHandler(this);
            }
            catch(Exception error)
            {
                Debug.LogError(string.Format("Invoke tile invisible callback error! error info : {0}", error.ToString()));
            }
        }

        // Each texture loses its texture and material, is disabled and detached before pooling, so
        // SetVisible must set them again.
        for (i = 0;  i < this.layerDisplays.Count;  ++i)
        {
            UITexture tile                   = this.layerDisplays[i];
            tile.FourceUpdate();
            tile.mainTexture                 = null;
            tile.material                    = null;
			tile.enabled = false;
            tile.transform.parent            = null;

            freeLayerDisplays.Add(tile);
        }
        this.layerDisplays.Clear();

        if (this.resEffect != null)
        {
            FreeEffectGo(this.resEffect);
            this.resEffect                   = null;
        }

        if (this.resDisplay != null)
        {
            FreeSprit(this.resDisplay);
            this.resDisplay                  = null;
        }

        if (this.lineDisplay != null)
        {
            FreeSprit(this.lineDisplay);
            this.lineDisplay                 = null;
        }

        // The fog texture is cleared and detached but not pooled, and only when it is attached to
        // a panel.
        if (this.resWarFog != null && this.resWarFog.panel != null)
        {
            this.resWarFog.FourceUpdate();
            this.resWarFog.material = null;
            this.resWarFog.enabled = false;
            this.resWarFog.transform.parent = null;
        }

        // Dictionaries are cleared after freeing so the next SetVisible allocates fresh sprites
        // through GenCornerSprit and GenCornerBlockSprit.
        foreach (KeyValuePair<TileCornerDir, UISprite> pair in this.innerCorners)
        {
            FreeSprit(pair.Value);
        }
        this.innerCorners.Clear();

        foreach (KeyValuePair<TileCornerDir,UISprite> pair in this.outCorners)
        {
            FreeSprit(pair.Value);
        }
        this.outCorners.Clear();

        foreach (KeyValuePair<string, UISprite> pair in this.cornerBlocks)
        {
            FreeSprit(pair.Value);
        }
        this.cornerBlocks.Clear();
    }
}
