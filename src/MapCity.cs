/*
 * Pooled record of a city or other building placed on the first TileMap. A static dictionary maps
 * a position key to each live instance, and a static list holds released instances for reuse. New
 * builds the key from the area centre for city types, or from the given data coordinates for other
 * types, and then returns the existing entry or sets up a pooled or fresh instance; Get looks up
 * the same key. Init(level) fills the building grid and calls UpdateDisplayer, which attaches to
 * the tile's city root, prepares one UISprite per grid cell and chooses sprites through
 * ResIDMaper. Destroy, or the tile becoming invisible, removes the key and returns the instance to
 * the pool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MapCity
{
    public delegate void OnReleased( MapCity mapCity );

    /// <summary>
    /// Size of the city in tiles. Width and Height being half the full size.
    /// As such (0, 0) is the tile specified by x and y, and extends in each direction.
    /// Width and Height are actually the maximum distances from the center tile.
    /// </summary>

    protected int range;
    /// <summary>
    /// UpdateDisplayer uses this only when it is greater than 0, so both -1 and 0 fall back to the
    /// area's parent region.
    /// </summary>
    public int customSubRegionID = -1;
    /// <summary>
    /// When this is 0 or more, UpdateDisplayer picks the resource by style id instead of by
    /// sub-region.
    /// </summary>
    public int customStyleID = -1;

    /// <summary>
    /// Atlas used for city generation.
    /// </summary>

    protected UIAtlas m_Atlas;

    /// <summary>
    /// One byte per grid cell in row-major order with row length m_Width. Zero means empty, and
    /// cells above 0 are drawn by UpdateDisplayer. ClearData allocates the array.
    /// </summary>
    protected byte[] builds;
    /// <summary>
    /// Both dimensions start at 1, so with range 0 the grid is a single cell at index 0, which is
    /// also its centre.
    /// </summary>
    protected byte m_Width = 1;
    protected byte m_Height = 1;

    /// <summary>
    /// Returns one of the BuildType enum values.
    /// </summary>

    public MapBuildType buildType;


    /// <summary>
    /// List of instantiated terrain objects
    /// </summary>

    protected UISprite[] buildDisplays;

    /// <summary>
    /// Root game object, specifying the position and rotation of the terrain.
    /// </summary>

    protected GameObject root;

    /// <summary>
    /// Notification triggered when the terrain gets released. At this point all references
    /// to it should be dropped. You should not keep calling Get() expecting the city to spawn again.
    /// </summary>

    public OnReleased onReleased;

    /// <summary>
    /// Area index set by New. Init and UpdateDisplayer use it to read the area type and parent
    /// region.
    /// </summary>
    private ushort m_Index;

    private int m_Level;
    public IntVector2 center;

    public bool needGenWall;
    public bool free;

    /// <summary>
    /// Init ignores any level above this.
    /// </summary>
    const int m_MaxLevel = 3;
    /// <summary>
    /// Half of each size forms the isometric step vectors in UpdateDisplayer.
    /// </summary>
    protected static float m_SpriteWidth = 200;
    protected static float m_SpriteHeight = 100;

    /// <summary>
    /// Holds at most one live city per key. Destroy and OnTileInvisible remove entries.
    /// </summary>
    static Dictionary<uint , MapCity> m_CityMap = new Dictionary<uint, MapCity>();
    static List<MapCity> freeMapCity = new List<MapCity>();

    public uint key;
    public MapCity()
    { range = 0; m_Width = m_Height = 1; }
    /// <summary>
    /// The key is y * 99999 + x, so centre (12,7) gives 7 * 99999 + 12 = 700005. The area is looked
    /// up from p_Index even for non-city types, which key on dataX and dataY instead.
    /// </summary>
    public static MapCity New( ushort p_Index , MapBuildType type = MapBuildType.MapCity , ushort dataX = 0 , ushort dataY = 0 , int subRegionID = -1 , int styleID = -1 )
    {
        TileMap tileMap = TileMap.list[0];
        Area area = tileMap.mapData.GetAreaByIndex(p_Index);
        uint p_Key = 0;

        if (type == MapBuildType.MapCity || type == MapBuildType.IslandCity)
        {
            p_Key = (uint)(area.center.y * 99999 + area.center.x);
        }
        else
        {
            p_Key = (uint)dataY * 99999 + dataX;
        }
        
        // When the key already exists, the existing city is returned and the type, subRegionID and
        // styleID passed in are ignored.
        if (m_CityMap.ContainsKey(p_Key))
            return m_CityMap[p_Key];

        MapCity city = null;
        // Released instances are reused first-in-first-out before a new one is allocated.
        if (freeMapCity.Count > 0)
        {
            city = freeMapCity[0];
            freeMapCity.RemoveAt(0);
        }
        else
        {
            city = new MapCity();
        }

        city.key = p_Key;
        // This reallocates builds as zeros, dropping any grid left over from the instance's
        // previous use.
        city.ClearData();
        city.free = false;

        city.m_Index = p_Index;
        city.customSubRegionID = subRegionID;
        city.customStyleID = styleID;
        city.needGenWall = false;
        city.buildType = type;
        if (type == MapBuildType.MapCity || type == MapBuildType.IslandCity)
        {
            city.center = area.center;
        }
        else
        {
            city.center = new IntVector2((int)dataX , (int)dataY);
        }
        city.m_Atlas = tileMap.GetCityAtlas();
        city._init = false;
        // The ContainsKey check above keeps this Add from hitting a duplicate key.
        m_CityMap.Add(city.key, city);

        return city;
    }
    /// <summary>
    /// Resolves the area that contains the data cell, then delegates. For city types the key comes
    /// from the area centre, so every cell of one area yields the same city.
    /// </summary>
    public static MapCity New( ushort dataX , ushort dataY , MapBuildType type = MapBuildType.MapCity , int subRegionID = -1 , int styleID = -1)
    {
        TileMap tileMap = TileMap.list[0];
        ushort index = tileMap.mapData.GetAreaAt(dataX, dataY);
        return New(index , type , dataX , dataY , subRegionID , styleID);
    }

    /// <summary>
    /// Only finds city-type entries, because it always keys on the area centre. Returns null when
    /// the area is missing or no city is registered.
    /// </summary>
    public static MapCity Get( ushort p_Index )
    {
        // Cities are keyed by their area's centre, as New keys them.
        Area area = TileMap.list[0].mapData.GetAreaByIndex(p_Index);
        if (area == null)
            return null;
        uint p_Key = (uint)(area.center.y * 99999 + area.center.x);
        if (m_CityMap.ContainsKey(p_Key))
            return m_CityMap[p_Key];
        return null;
    }

    public static MapCity Get( ushort dataX , ushort dataY , MapBuildType buildType = MapBuildType.MapCity )
    {
        int x = dataX;
        int y = dataY;
        // City types map any cell to its area centre, as New does. Other types use the coordinates
        // directly.
        if (buildType == MapBuildType.MapCity || buildType == MapBuildType.IslandCity)
        {
            TileMap tileMap = TileMap.list[0];
            ushort index = tileMap.mapData.GetAreaAt(dataX, dataY);
            Area area = tileMap.mapData.GetAreaByIndex(index);
            x = area.center.x;
            y = area.center.y;
        }
        
        uint p_Key = (uint)(y * 99999 + x);
        if (m_CityMap.ContainsKey(p_Key))
            return m_CityMap[p_Key];
        return null;
    }
    
	public void ClearData()
	{
        builds = new byte[m_Width * m_Height];
	}

    public int level { get { return m_Level; } }
    public void Init( byte[] data )
    {

    }

    bool _init = false;
    /// <summary>
    /// Returns early when the city is free or the level is above 3. The grid is rebuilt only when
    /// the level differs from the stored one, but UpdateDisplayer still runs for a repeated level.
    /// </summary>
    public void Init(int level = 1)
    {
        _init = true;
        // It's invalid to generate complex terrain features for invalid tiles
        if (free)
            return;

		if (level > m_MaxLevel)
			return;

		if(level != m_Level)
		{
			m_Level = level;
			int i = 0;
            
            // Clears the grid before the layout and resource checks repopulate it.
            for (int len = builds.Length; i < len; ++i)
            {
                builds[i] = 0;
            }

            TileMap tileMap = TileMap.list[0];
			CityConfig conf = tileMap.GetCityConfig();
			CityConfig.DataItem dataItem = CityConfig.DataItem.NONE;

			// Layout offsets are relative to the grid centre: index = (height/2 + dy) * width +
			// width/2 + dx. An id of 0 falls back to (index + m_Index) % 8 + 1, which is always 1
			// to 8. For example, index 0 with m_Index 13 gives 6.
			if (dataItem.builds != null)
			{
				int tmpX = m_Width / 2;
				int tmpY = m_Height / 2;
                int index = 0;

				for (int j = 0; j < dataItem.builds.Length; j ++)
				{
					int offsetX = dataItem.builds[j].x;
					int offsetY = dataItem.builds[j].y;
					index = (tmpY + offsetY) * m_Width + tmpX + offsetX;

                    if (dataItem.builds[j].id > 0)
                    {
                        builds[index] = dataItem.builds[j].id;
                    }
                    else
                    {
                        builds[index] = (byte)((index + m_Index) % 8 + 1);
                    }
				}		
			}

			int typeNum = 0;

			if(buildType == MapBuildType.MapCity || buildType == MapBuildType.IslandCity)
			{
				typeNum = (int)tileMap.mapData.GetAreaByIndex(m_Index).type;
			}
            else
            {
                typeNum = (int)buildType;
            }

			// The resource id joins the prefix, a two-digit level and a style digit. Type 3 at
			// level 2 gives "10003", "02", "0", which is 10003020, and level 12 gives 10003120.
			int prefix = int.Parse( string.Format( "{0}" , 10000 + typeNum ) );
			int styleNum = 0;
			// The mask keeps levels in 0..31.
			int lvl = level & 0x1F; //  5位表示等级
			
			uint citIndex = 0;
			
			if(lvl < 10)
			{
				citIndex = uint.Parse( string.Format("{0}0{1}{2}" , prefix , lvl , styleNum ) );
			}
			else
			{
				citIndex = uint.Parse( string.Format("{0}{1}{2}" , prefix , lvl , styleNum ) );
			}
			
			// A mapped resource id sets cell 0 to a nonzero value so that UpdateDisplayer draws
			// it.
			bool hasRes = ResIDMaper.Get().HasMaperPair( citIndex );

            if (hasRes)
            {
				builds[0] = 6; 
			}
		}

        // Runs on every Init call that gets past the early returns, including calls that repeat
        // the current level.
        UpdateDisplayer(center.x , center.y);

    }

    /// <summary>
    /// Converts data coordinates to tile coordinates. Returns null when that tile is not loaded.
    /// </summary>
    public UnityEngine.GameObject GetCityInfoRoot()
    {
        TileMap tileMap = TileMap.list[0];
        int x = 0;
        int y = 0;
        tileMap.GetTileCoordByData(center.x, center.y, ref x, ref y);
        Tile t = Tile.Get(x, y);

        if (t == null)
            return null;

        return t.GetCityInfoRoot();
    }

	/// <summary>
	/// Hide the specified city, but don't destroy it just yet.
	/// </summary>

	public void Hide()
	{
            // Nothing was drawn yet while the tile was never loaded.
            if (buildDisplays == null)
                return;
            // Only disables the sprites. They stay parented, and the city stays registered and
            // subscribed.
            for (int i = 0; i < buildDisplays.Length; i++)
            {
                var display = buildDisplays[i];
                if (display != null)
                {
                    display.enabled = false;
                }
            }
	}
    /// <summary>
    /// Converts data coordinates to tile coordinates, then hands off to the IntVector2 overload.
    /// </summary>
    public void UpdateDisplayer( int dataX , int dataY )
    {
        TileMap tileMap = TileMap.list[0];
        int x = 0;
        int y = 0;
        tileMap.GetTileCoordByData(dataX , dataY , ref x, ref y );
        UpdateDisplayer(new IntVector2( x , y ));
    }

	/// <summary>
	/// Destroy all generated city objects.
	/// </summary>

	public void Destroy()
    {
        // Unlike OnTileInvisible, this does not invoke onReleased. Sprites are blanked, removed
        // from their panel and detached, while the array itself is kept for the next use.
        int i = 0;

        if (root != null)
        {
            root.name = "Destroy city";
        }

        // The key is removed here, so Get and New stop finding this instance and New can pool it
        // under another key.
        freeMapCity.Add(this);
        m_CityMap.Remove( this.key );

        if (buildDisplays != null)
        {
            for (int len = buildDisplays.Length; i < len; ++i)
            {
                UISprite buildDisplay = buildDisplays[i];

                if (buildDisplay != null)
                {
                    buildDisplay.spriteName = string.Empty;
                    buildDisplay.FourceUpdate();
                    buildDisplay.RemoveFromPanel();
                    
                    buildDisplay.gameObject.transform.parent = null;
                }
            }
        }

        free = true;
        root = null;
        m_Level = 0;
        m_Index = 0;
        customSubRegionID = -1;
        customStyleID = -1;
        needGenWall = false;
        buildType = MapBuildType.MapCity;
    }

    /// <summary>
    /// Listeners are notified first, and any exception they throw is logged so the release still
    /// runs. The sprites are only detached, with their sprite names left as they were.
    /// </summary>
    private void OnTileInvisible( Tile tile )
    {
        if (onReleased != null)
        {
            try
            {
                onReleased(this);
            }
            catch (Exception e)
            {
                Debug.Log("Invoke map city release failed. error info :" + e.ToString());
            }
        }

        int i = 0;

		if (root != null)
		{
			root.name = "Destroy!!!";
		}
		
		m_CityMap.Remove( this.key );
        freeMapCity.Add(this);

        // buildDisplays is set here because this handler is subscribed only in UpdateDisplayer,
        // which allocates the array in that same call.
        for (int len = buildDisplays.Length; i < len; ++i)
        {
            UISprite buildDisplay = buildDisplays[i];

            if (buildDisplay != null)
            {
                buildDisplay.transform.parent = null; 
            }
        }
		
		free = true;
		root = null;
		m_Level = 0;
		m_Index = 0;
        customSubRegionID = -1;
        customStyleID = -1;
        needGenWall = false;
        buildType = MapBuildType.MapCity;
        // Unsubscribing from the tile that raised the event keeps a reused instance from being
        // released by an old tile.
        tile.onInvisibleHandler -= OnTileInvisible;
    }

    public void UpdateDisplayer( IntVector2 tilePos )
    {
        // A released city is only logged here, and drawing still continues.
        if (free )
        {
            Debug.LogError("Map city released but still referenced!");
        }
        TileMap tilemap = TileMap.list[0];
        Tile tile = Tile.Get(tilePos.x , tilePos.y);

        if (tile == null)
            return;
        
        root = tile.GetCityRoot();
        // Released with its tile.
        tile.onInvisibleHandler -= OnTileInvisible;
        tile.onInvisibleHandler += OnTileInvisible;

        byte building = 0;
        float x = 0 , y = 0;
        int centerX = m_Width / 2;
        int centerY = m_Height / 2;
        int index = 0;
        float spriteWidthHalf = m_SpriteWidth / 2;
        float spriteHeightHalf = m_SpriteHeight / 2;
        
        float spriteWidthHalfR = spriteWidthHalf;
        float spriteHeightHalfR = spriteHeightHalf;
        // These vectors are the isometric basis: one step in xx moves (+100, +50) and one step in
        // yy moves (-100, +50). Cell (1,1) therefore lands at (0, 100).
        Vector2 v2X = new Vector2(spriteWidthHalfR, spriteHeightHalfR);
        Vector2 v2Y = new Vector2(-spriteWidthHalfR, spriteHeightHalfR);
        

        // The array is sized once from builds.Length and survives pooling. This relies on the grid
        // size staying the same between uses.
        if (buildDisplays == null)
        {
            buildDisplays = new UISprite[builds.Length];
        }

        // The first pass ensures every cell in -range..range has a sprite under the current root
        // with its name cleared. The second pass draws only the nonzero cells.
        for (int xx = range; xx >= -range; --xx)
        {
            for (int yy = range; yy >= -range; --yy)
            {
                index = (centerY + yy) * m_Width + centerX + xx;

                if (buildDisplays[index] == null)
                {
                    buildDisplays[index] = NGUITools.AddWidget<UISprite>(root, int.MaxValue);
                }
                else
                {
                    buildDisplays[index].transform.parent = root.transform;
                    buildDisplays[index].spriteName = string.Empty;
                }
            }
        }

        for (int xx = range; xx >= -range; --xx)
        {
            for (int yy = range; yy >= -range; --yy)
            {
                index = (centerY + yy) * m_Width + centerX + xx;
                building = builds[index];

                if (building > 0)
                {
                    UISprite display = buildDisplays[index];
                    Vector2 point =  xx * v2X + yy * v2Y;

                    x = point.x;
                    y = point.y;

                    int typeNum = 0;

                    if (buildType == MapBuildType.MapCity || buildType == MapBuildType.IslandCity)
                    {
                        typeNum = (int)tilemap.mapData.GetAreaByIndex(m_Index).type;
                    }
                    else
                    {
                        typeNum = (int)buildType;
                    }

                    Area area = tilemap.mapData.GetAreaByIndex(m_Index);
                    // The parent region of the area is used unless customSubRegionID is greater
                    // than 0.
                    int regionId = TileMap.list[0].GetRegionClass().GetAreaParent( area.index );

                    if( customSubRegionID > 0 )
                    {
                        regionId = customSubRegionID;
                    }

                    int prefix = int.Parse( string.Format("{0}" , 10000 + typeNum ) );
                    int styleNum = 0;
                    int lvl = level & 0x1F; //  5位表示等级

                    uint citIndex = 0;

                    if(lvl < 10)
                    {
                        citIndex = uint.Parse( string.Format("{0}0{1}{2}" , prefix , lvl , styleNum ) );
                    }
                    else
                    {
                        citIndex = uint.Parse( string.Format("{0}{1}{2}" , prefix , lvl , styleNum ) );
                    }

                    ResIDMaperPair pair = null;

                    // customStyleID chooses the lookup: a negative value matches by sub-region,
                    // and any other value matches by style id.
                    if( customStyleID < 0 )
                    {
                     pair = ResIDMaper.Get().GetResoucePairWithSubReginID(citIndex , regionId );
                    }
                    else
                    {
                        pair = ResIDMaper.Get().GetResoucePairWithStyleID(citIndex , customStyleID );
                    }
                         
                    if (pair != null)
                    {
                        UIAtlas resAtlas = tilemap.GetCustomResAtlas( pair.PrefabPath );
                        if (resAtlas != null)
                        {
                            display.atlas = resAtlas;
                        }
                        display.spriteName = string.Format("res_{0}" , pair.ResourceID);
                        

                        // The resource's offset is scaled by tile size over 400, with the x
                        // component negated.
                        Vector3 offset = new Vector3(-TileMap.tileWidth * (pair.Offset.x / 400) , TileMap.tileHeight * (pair.Offset.y / 400) , 0);
                        display.transform.rotation = Quaternion.Euler(new Vector3(0 , 0 , 0));
                        
                        display.transform.localPosition = new Vector3(x, y, 0) + offset;

                        // The resource's own size overrides the sprite's size.
                        display.width = (int)pair.Size.x;
                        display.height = (int)pair.Size.y;
                        tile.CreateResEffect(pair.effectPrefabPath);
                    }
                    else
                    {
                        // When no resource matches, the cell gets the city atlas with an empty
                        // sprite name at the plain isometric position.
                        display.atlas = m_Atlas;
                        display.spriteName = string.Empty;
                        display.transform.localScale = Vector3.one;
                        display.transform.localPosition = new Vector3(x, y, 0);
                        display.transform.rotation = Quaternion.Euler(new Vector3(0 , 0 , 0));
                        display.MakePixelPerfect();
                    }

                    display.transform.parent = root.transform;
                    // All sprites of one city share a depth of center.y * 9999 + center.x, so
                    // centre (12,7) gives 70005 and cities with a larger y get a higher depth.
                    display.depth = center.y * 9999 + center.x;
                    display.enabled = true;
                    display.FourceUpdate();
                }
            }
        }
    }

    /// <summary>
    /// Null before the first display and again after release.
    /// </summary>
    public GameObject GetDisplayer()
    {
        return root;
    }
}
