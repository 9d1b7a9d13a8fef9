/*
 * Draws and drives a rotated tile map built from NGUI panels. Start sets the shared tile size and
 * loads map data; MapInit builds layer panels, a scene-sized touch collider and war fog;
 * CameraInit attaches the RTS camera; LoadNavMeshData registers areas for pathing. Each frame
 * UpdateControl turns taps and drags into click callbacks and camera pans. UpdateView then
 * raycasts the screen center onto the touch panel and, once that point has moved far enough,
 * recomputes visible regions, frees distant ones, updates fog and fires refresh callbacks.
 * Positions flow from data coordinates to tile coordinates (y flipped), then to UI pixels, then to
 * world space through UISpaceTransform.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Civilization.Launch;

using Civilization.Launch;
using Castle.Pathfinding;
using Civilization.Launch.Define;
using Civilization.Launch.Utils;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;

//地图管理器[地图绘制相关]
public class TileMap : MonoBehaviour
{
    public static string ResPath = "TileMap/TileMapRes/";
    /// <summary>
    /// Number of resource panels MapInit creates after the terrain layers. The touch panel's depth
    /// is MaxTerrainLayer plus this value, so it sits above every created layer panel.
    /// </summary>
    public static int MaxResLayer = 5;
    /// <summary>
    /// Edge size of a tile texture before the 45 degree projection. ComputeTileSize multiplies it
    /// by cos 45°, so 410 gives about 289.9, which is truncated to 289 UI units per tile.
    /// </summary>
    public static float tileTexSize = 410;
    public static float mapRotAngle = -45;
    /// <summary>
    /// The cosine and tangent below are evaluated once when the class is initialised, so assigning
    /// X_ROT or Y_ROT later does not update them. LookAtPostion reads X_ROT_TAN and Y_ROT_COS.
    /// </summary>
    public static float X_ROT = 20;
    public static float X_ROT_COS = Mathf.Cos(X_ROT*Mathf.Deg2Rad);
    public static float X_ROT_TAN = Mathf.Tan(X_ROT * Mathf.Deg2Rad);
    public static float Y_ROT = 45;
    public static float Y_ROT_COS = Mathf.Cos(Y_ROT * Mathf.Deg2Rad);
    /// <summary>
    /// Shared by every TileMap instance and zero until Start assigns ComputeTileSize. While they
    /// are zero, GetTileCoordByUIPos returns without writing its outputs.
    /// </summary>
    public static int tileWidth = 0;
    public static int tileHeight = 0;
    public static int reginDataW = 8;
    public static int reginDataH = 8;
    public const int TILEMAPSIZE = 8192; 
    /// <summary>
    /// Computed from tileWidth at class initialisation, when it is still zero, and recomputed in
    /// MapInit once the tile size is known. GetRegin divides UI positions by these sizes.
    /// </summary>
    public static int reginWidth = tileWidth * reginDataW;
    public static int reginHeight = tileHeight * reginDataH;
    /// <summary>
    /// Whole regions per row and column, from integer division of the map size by 8 data cells; a
    /// 100-cell-wide map yields 12 columns.
    /// </summary>
    public int regionCol;
    public int regionRow;
    /// <summary>
    /// Scene size in UI units (map cells times tile size); it sizes the touch panel collider.
    /// </summary>
    public int SceneWidth = 0;
    public int SceneHeight = 0;
    /// <summary>
    /// Region containing the most recent center passed to UpdateView(Vector3); null when no region
    /// exists there.
    /// </summary>
    public Regin centerRegin = null;
    public TileMapData mapData;
    public int ID = 0;
    /// <summary>
    /// Every started TileMap adds itself here. The static Clear empties it along with the Regin and
    /// Tile caches.
    /// </summary>
    public static List<TileMap> list = new List<TileMap>();
    public Vector3 camCenterWorldPos = Vector3.zero;
    public Vector3 camCenterUIPos = Vector3.zero;
    /// <summary>
    /// Cleared at the start of each move-triggered refresh in UpdateView; ResetAllTileBg walks its
    /// tiles.
    /// </summary>
    public List<Regin> visibleRegions = new List<Regin>();
    /// <summary>
    /// Layer panels created by MapInit in depth order; GetLayer indexes into this list.
    /// </summary>
    private List<GameObject> layers = new List<GameObject>();
    /// <summary>
    /// Maps a custom layer name to the rotated child object that GetCustomLayer returns.
    /// </summary>
    private Dictionary<string, GameObject> customLayers = new Dictionary<string, GameObject>();

    /// <summary>
    /// Holds one texture per terrain layer in layer order, followed by the fog texture as the last
    /// entry. GetWarFogTexture depends on that order.
    /// </summary>
    private List<Texture2D> layerTextures = new List<Texture2D>();

    private UIAtlas mResAtlas;
    private UIAtlas mTileLineAtlas;
    private bool initFinish = false;

    public delegate void InitFinish();
    public delegate bool OnClickMarchArmyHandler(GameObject obj);
    public delegate void OnClickTileHandler(Tile tile);
    public delegate void OnJumpEnd(int dataX, int dataY);
    /// <summary>
    /// These handler properties have private getters, so callers only assign them. UpdateControl
    /// invokes them on taps, drags and pans.
    /// </summary>
    public OnClickTileHandler SetOnClickTileHandler { private get; set; }
    public OnClickMarchArmyHandler SetOnClickMarchArmyHandler { private get; set; }
    public OnClickTileHandler SetMouseOverHandler { private get; set; }
    public Action SetMousePostionHandler { private get; set; }
    public delegate void Refresh(int x, int y);

    public delegate void RefreshViewFun();

    /// <summary>
    /// Called once at the end of Start. An exception from it is logged and does not stop
    /// initialisation.
    /// </summary>
    public InitFinish OnInitFinish = null;
    /// <summary>
    /// Called when a multi-point jump finishes, with the data coordinates of the camera target.
    /// </summary>
    public OnJumpEnd onJumpEnd = null;
    /// <summary>
    /// Fired from UpdateView when the countdown set by RefreshView reaches 1.
    /// </summary>
    public RefreshViewFun OnRefreshView = null;
    /// <summary>
    /// Fired after each move-triggered refresh with the data coordinates under the screen center.
    /// </summary>
    public Refresh OnRefreshHandler = null;
    public Camera mCamera = null;
    public GameObject panelRoot;
    /// <summary>
    /// A square of 3.5 screen widths, sized in MapInit. UpdateView(Vector3) recentres a copy of it
    /// on each view point.
    /// </summary>
    private Rect visibleRectangel;
    /// <summary>
    /// The visible rectangle grown by 50 UI units. Its recentred copy is what CheckFree receives.
    /// </summary>
    private Rect freeRectangle;
    private Rect cameraRectangle;
    private Rect tempVisibleRectangel;
    private Rect tempfreeRectangle;
    public Vector3 initPos = Vector3.zero;
    private int touchMask = 0;
    private Rect CameraMoveableRectangle;
    private Rect ScreenRectangle;
    /// <summary>
    /// Reference count per area id. PushVisibleArea increments it, and RemoveInVisibleArea
    /// decrements it and drops the entry at zero, so an area stays listed while any caller still
    /// holds it.
    /// </summary>
    public Dictionary<ushort, int> curViewAreaIds = new Dictionary<ushort,int>();

    /// <summary>
    /// World-space distance the screen-center hit point must move before UpdateView rebuilds
    /// visibility. RefreshView also compares against it to choose its refresh delay.
    /// </summary>
    public float RefreshDistance = 1.5f;
    /// <summary>
    /// Center point at the last move-triggered refresh; the distance from it decides when the next
    /// refresh happens.
    /// </summary>
    private Vector3 oldCamPos = new Vector3();
    /// <summary>
    /// Waypoints of the current jump, kept parallel to m_JumpTags. A true tag makes the camera snap
    /// to that waypoint instead of stepping toward it.
    /// </summary>
    private List<Vector3> m_JumpPoints = new List<Vector3>();
    private List<bool> m_JumpTags = new List<bool>();
    /// <summary>
    /// Distances above this make JumpTo use waypoints. It also sets the 0.4-unit offset (8 × 0.05)
    /// of the second and third waypoints.
    /// </summary>
    private float jumpStep = 8.0f;

    /// <summary>
    /// Extra UI positions whose surroundings are kept visible during a jump, in addition to the
    /// screen center.
    /// </summary>
    private List<Vector3> customViewPoints = new List<Vector3>();
    /// <summary>
    /// Free rectangles gathered for one refresh pass and handed to each region's CheckFree.
    /// </summary>
    private List<Rect> freeRts = new List<Rect>();

    Dictionary<int, bool> connect = new Dictionary<int, bool>();
    /// <summary>
    /// While sleeping, non-forced UpdateView calls only do work on every sixth tick. m_SleepTick
    /// counts the idle processed frames left before sleeping.
    /// </summary>
    private bool m_Sleeping = false;
    private int m_SleepTick = 0;
    private int tick = 0;
    /// <summary>
    /// Incremented after each move-triggered refresh. Regions already carrying the current value
    /// are skipped by CheckFree.
    /// </summary>
    public int visibleTimeStamp = 0;

    public List<ushort> visibleAreas = new List<ushort>();
    /// <summary>
    /// Countdown decremented once per processed UpdateView. OnRefreshView fires on the call that
    /// sees it at 1.
    /// </summary>
    int requestRefreshViewTick = 0;
    private RtsCamera mRtsCamera = null;
    private RtsCameraMouse mRtsMouse = null;
    private WarFog m_WarFog = null;
    public NavMeshManager navMeshMgr;

    UnityEngine.AI.NavMeshData navMeshData;
    //WarFog
    public List<ushort> fogAreas = new List<ushort>();
    public List<ushort> fogAreas2 = new List<ushort>();

    Color halffogCol = new Color(0.4f, 1f, 1f, 1);

    RegionClass m_RegioncClass = null;


    /// <summary>
    /// Loaded once for all instances by StaticLoadRegionClass. The SetWarFog overload that takes a
    /// sub-region id reads it directly.
    /// </summary>
    static RegionClass s_RegioncClass = null;

    /// <summary>
    /// Pushed to shaders as _LightDir on each processed frame.
    /// </summary>
    public Vector3 LightDir = new Vector3(0.18f, 0.25f, -0.2f);

    private UIAtlas m_CityAtlas;
    private UIAtlas m_FortressAtlas;
    private CityConfig m_CityConfig;
    private FortressConfig m_FortressConfig;
    /// <summary>
    /// Atlases loaded by GetCustomResAtlas, keyed by asset path; failed loads are not stored.
    /// </summary>
    private Dictionary<string, UIAtlas> customResAtlasMap = new Dictionary<string, UIAtlas>();

    private GameObject go;
    private bool MoveRequest = false;
    private Texture2D warfog_mask_tex;
    private Texture2D heightMap;
    private UITexture oldDisplayObject;
    /// <summary>
    /// Reused by every UpdateView(Vector3) call. Because Rect is a struct, the value returned and
    /// stored in freeRts is a copy.
    /// </summary>
    private Rect cviewRect = new Rect();

    Matrix4x4 NormalCameraMatrix;

    /// <summary>
    /// Transform of the scene object named UISpaceRotation. Its matrices convert between world
    /// positions and UI pixel positions, and they are also pushed to shaders.
    /// </summary>
    Transform UISpaceTransform = null;

    /// <summary>
    /// Projects the tile texture edge by cos 45°: 0.7071 × 410 ≈ 289.9, truncated to 289.
    /// </summary>
    public static int ComputeTileSize()
    {
        float s = Mathf.Cos(45 * Mathf.Deg2Rad);
        float Size = s * tileTexSize;
        return (int)Size;
    }

    /// <summary>
    /// Resets static state shared across maps. The instances themselves are not destroyed; they are
    /// only removed from list.
    /// </summary>
    public static void Clear()
    {
        if (list != null && list.Count > 0)
        {
            list.Clear(); 
        }
        Regin.Clear();
        Tile.Clear();
    }

    /// <summary>
    /// Enabling restarts the 30-frame idle countdown so the view updates at full rate.
    /// </summary>
    protected virtual void OnEnable()
    {
        Wakeup();
    }

    /// <summary>
    /// Stopping the jump clears the waypoints and any follow target, so a re-enabled map does not
    /// resume an old jump.
    /// </summary>
    protected virtual void OnDisable()
    {
        StopJump();
        Sleep();
    }

    /// <summary>
    /// The order of steps matters. The static tile size must be set before MapInit derives region
    /// and scene sizes from it. MapInit creates the touch panel that later raycasts use. CameraInit
    /// must run before any camera jump. The scene must contain an object named UISpaceRotation.
    /// </summary>
    private void Start()
    {
        list.Add(this);
        tileWidth = tileHeight = ComputeTileSize();
        UISpaceTransform = GameObject.Find("UISpaceRotation").transform;
        // Map data is loaded only when none was assigned. Only in that case does Start load the
        // region class here and map areas to it.
        if(mapData == null)
        {
            mapData = MapResInitManager.INSTANCE.GetTileMapData();
            mapData.MappingArea2ReginClass(GetRegionClass());
        }
        MapInit();
        CameraInit();
        LoadNavMeshData();
        if (OnInitFinish != null)
        {
            try
            {
                OnInitFinish();
            }
            catch (Exception e)
            {
                Debug.Log(string.Format("Invoke OnInitFinish callback error, info {0}", e.ToString()));
            }
        }
    }

    /// <summary>
    /// Snaps the camera to the tile and forces a refresh, which updates camCenterWorldPos from the
    /// new screen-center hit. If the tile still lies more than RefreshDistance from that hit,
    /// OnRefreshView is delayed to the 15th processed frame. Otherwise the countdown starts at 2:
    /// the first call sees 2 and only decrements it to 1, and the next call fires the callback.
    /// </summary>
    public void RefreshView(int tileX,int tileY)
    {
        MoveAndLookAtTileImmediately(tileX, tileY);
        Vector3 p = TileCoordToWorldPos(tileX, tileY);
        if (Vector3.Distance(p, camCenterWorldPos) > RefreshDistance)
        {
            requestRefreshViewTick = 15;
        }
        else
        {
            requestRefreshViewTick = 2;
        }
    }
    /// <summary>
    /// Lazily takes the shared region class and builds its relationship map. Because the object is
    /// shared, each new TileMap calls BuildRelationshipMap on the same instance again.
    /// </summary>
    public RegionClass GetRegionClass()
    {
        if (m_RegioncClass == null)
        {
            m_RegioncClass = StaticLoadRegionClass();
            if (m_RegioncClass != null)
            {
                m_RegioncClass.BuildRelationshipMap();
            }
        }
        return m_RegioncClass;
    }

    /// <summary>
    /// Caches the region class for all instances on the first call.
    /// </summary>
    public static RegionClass StaticLoadRegionClass()
    {
        if (s_RegioncClass == null)
        {
            s_RegioncClass = MapResInitManager.INSTANCE.GetRegionClass();

        }
        return s_RegioncClass;
    }

    /// <summary>
    /// Attaches an RtsCamera to the camera when one is missing and initialises it. RtsCameraMouse
    /// is only looked up, so it stays null if absent, and UpdateControl then skips all input
    /// handling.
    /// </summary>
    void CameraInit()
    {
        mRtsCamera = mCamera.gameObject.GetComponent<RtsCamera>();
        if (mRtsCamera == null)
        {
            mRtsCamera = mCamera.gameObject.AddComponent<RtsCamera>();
        }
        mRtsCamera.Init();
        mRtsMouse = mCamera.GetComponent<RtsCameraMouse>();
    }
    public void ZoomSpeed(float val)
    {
        mRtsMouse.ZoomSpeed = val;
    }

    public void ViewDistance(float value)
    {
        mRtsCamera.Distance = value;
    }

    public void AllowZoom(bool value)
    {
        mRtsMouse.AllowZoom = value;
    }

    public void SetCameraDistance(RtsCameraDistance distance)
    {
        mRtsCamera.SetCameraDistance(distance);
    }

    /// <summary>
    /// Resets the resource background of every tile in the regions currently listed as visible.
    /// </summary>
    public void ResetAllTileBg()
    {
        for (int i = 0; i < visibleRegions.Count;i++ )
        {
            List<Tile> tiles = visibleRegions[i].tiles;
            for (int j = 0; j < tiles.Count;j++ )
            {
                tiles[j].ResetResBg();
            }
        }
    }
    /// <summary>
    /// Only the camera's z is zeroed before measuring, so a target with non-zero z contributes that
    /// z to the distance. Returns true when the distance exceeds jumpStep (8).
    /// </summary>
    public bool NeedJump(Vector3 target)
    {
        Vector3 pos = mCamera.transform.position;

        pos.z = 0;
        float d = Vector3.Distance(pos, target);
        if (d > jumpStep)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Without a camera target, the RtsCamera handles the jump itself. Otherwise a long jump
    /// becomes four waypoints: the start, 0.4 units toward the target, 0.4 units short of the
    /// target (snapped to), and the target. From (0,0,0) to (20,0,0) these are 0, 0.4, 19.6 and 20
    /// on x. Short jumps snap directly.
    /// </summary>
    public void JumpTo(Vector3 target, bool snap = false)
    {
        if (mRtsCamera.CameraTarget == null)
        {
            mRtsCamera.JumpTo(target, snap);
            return;
        }

        // Any earlier jump is discarded before the new one is built.
        m_JumpPoints.Clear();
        m_JumpTags.Clear();

        Vector3 currentPoint = mRtsCamera.CameraTarget.transform.position;
        if (NeedJump(target))
        {
            Vector3 dir = (target - currentPoint).normalized;
            Vector3 p1 = currentPoint;
            Vector3 p2 = currentPoint + dir * jumpStep * 0.05f;
            Vector3 p3 = target - dir * jumpStep * 0.05f;
            Vector3 p4 = target;
            m_JumpPoints.Add(p1);
            m_JumpPoints.Add(p2);
            m_JumpPoints.Add(p3);
            m_JumpPoints.Add(p4);
            m_JumpTags.Add(false);
            m_JumpTags.Add(false);
            m_JumpTags.Add(true);
            m_JumpTags.Add(false);
            // UpdateCameraJump waits two calls before moving. The destination's UI positions are
            // added as extra view points so that refreshes during the jump also keep the
            // destination's regions.
            waitJum = 2;
            customViewPoints.Clear();
            customViewPoints.Add(WorldPos2UIPos(p3));
            customViewPoints.Add(WorldPos2UIPos(p4));
            // Runs one view update right away. jumping is set after it, so this update can still
            // record a camera move.
            UpdateView(false);
            jumping = true;
        }
        else
        {
            mRtsCamera.JumpTo(target, true);
        }
    }
    private  int waitJum = 0;
    private bool jumping = false;
    /// <summary>
    /// Advances a jump by one step per processed frame and returns true while waypoints remain. A
    /// waypoint within 0.2 units is removed from both parallel lists, one per call. Untagged
    /// waypoints are approached 0.3 units at a time without snapping; tagged ones are snapped to.
    /// For the 20-unit jump, the start point is removed at once because the camera is already on
    /// it.
    /// </summary>
    bool UpdateCameraJump()
    {
        if (m_JumpPoints.Count > 0)
        {
            if (waitJum > 0)
            {
                waitJum--;
                return false;
            }
            Vector3 currentPoint = mRtsCamera.CameraTarget.transform.position;
            Vector3 targetPoint = m_JumpPoints[0];
            float d = Vector3.Distance(currentPoint, targetPoint);
            if (d < 0.2f)
            {
                m_JumpPoints.RemoveAt(0);
                m_JumpTags.RemoveAt(0);
            }
            if (m_JumpPoints.Count > 0)
            {
                if (m_JumpTags[0] == false)
                {
                    Vector3 direction = Vector3.Normalize(m_JumpPoints[0] - currentPoint);
                    mRtsCamera.JumpTo(mRtsCamera.CameraTarget.transform.position + direction * 0.3f, false);
                    return true;
                }
                else
                {
                    mRtsCamera.JumpTo(m_JumpPoints[0], true);
                    return true;
                }
               
            }
            // Once the list empties, the jump ends. Custom view points are dropped so refreshes
            // track only the screen center again, war fog is forced to update at the center tile,
            // and onJumpEnd receives the camera target's data coordinates.
            customViewPoints.Clear();
            jumping = false;
            if (m_WarFog != null)
            {
                int tileX = 0;
                int tileY = 0;
                GetTileCoordByUIPos((int)camCenterUIPos.x, (int)camCenterUIPos.y, ref tileX, ref tileY);
                m_WarFog.Update(tileX, tileY, true);
            }
            if (onJumpEnd != null)
            {
                int dataX = 0;
                int dataY = 0;
                Vector3 p = WorldPos2UIPos(mRtsCamera.CameraTarget.transform.position);
                GetDataCoordByUIPos((int)p.x, (int)p.y, ref dataX, ref dataY);
                onJumpEnd(dataX, dataY);
            }
        }
        return false;
    }
    /// <summary>
    /// Forces a war fog update at the tile under the current screen-center UI position.
    /// </summary>
    public void ForceUpdateWarFog()
    {
        if (m_WarFog != null)
        {
            int tileX = 0;
            int tileY = 0;
            GetTileCoordByUIPos((int)camCenterUIPos.x, (int)camCenterUIPos.y, ref tileX, ref tileY);
            m_WarFog.Update(tileX, tileY, true);
        }
    }
    /// <summary>
    /// Cancels any jump in progress and ends camera follow.
    /// </summary>
    public void StopJump()
    {
        m_JumpPoints.Clear();
        m_JumpTags.Clear();
        customViewPoints.Clear();
        jumping = false;
        EndFollow();
    }
    public void Follow(Transform followTarget, bool snap = false)
    {
        mRtsCamera.Follow(followTarget, snap);
    }

    public void EndFollow()
    {
        mRtsCamera.EndFollow();
    }

    public void AllowMousePan(bool value)
    {
        mRtsMouse.AllowPan = value;
        mRtsMouse.enabled = value;
    }

    public bool IsMoving()
    {
        return mRtsCamera.moving;
    }

    /// <summary>
    /// Ocean links are set before the nav mesh manager is built, then every area of the map is
    /// added as a site.
    /// </summary>
    private void LoadNavMeshData()
    {
        ConnectElementData data = ConnectElementData.Get(null, null);
        BuildOceanConnection();
        navMeshMgr = new NavMeshManager();
        foreach (Area area in mapData.areas.Values)
        {
            navMeshMgr.AddSite(area);
        }
    }
    public MapConnectElementBase GetConnectElement(int index)
    {
        return ConnectElementData.Get(null, null).GetElement(index);
    }

    public void AddConnectSite(ConnectElementType type, int id)
    {
    }

    public void RemoveConnectSite(ConnectElementType type, int id)
    {
    }

    /// <summary>
    /// Marks areas of type AreaType.J as ocean-linked; other areas keep their current flag.
    /// </summary>
    public void BuildOceanConnection()
    {
        foreach (KeyValuePair<ushort, Area> item in mapData.areas)
        {
            Area a = item.Value;
            if (a.type == AreaType.J)
            {
                a.linkOcean = true;
            }
        }
    }
    /// <summary>
    /// Sets linkOcean to the inverse of block; unknown indexes are ignored.
    /// </summary>
    public void SetOceanLink(ushort index, bool block)
    {

        Area area = mapData.GetAreaByIndex(index);
        if (area == null)
        {
            return;
        }
        if (block == false)
        {
            area.linkOcean = true;
        }
        else
        {
            area.linkOcean = false;
        }

    }
    /// <summary>
    /// Unblocking sets link to true and blocking sets it to false, for any area. For AreaType.N
    /// areas, linkOcean is set the same way. Unknown indexes are ignored.
    /// </summary>
    public void SetAreaBlock(ushort index, bool block)
    {
        Area area = mapData.GetAreaByIndex(index);
        if (area == null)
        {
            return;
        }
        if (area.type == AreaType.N)
        {
            if (block == false)
            {
                area.linkOcean = true;
            }
            else
            {
                area.linkOcean = false;
            }
        }
        if (block == false)
        {
            area.link = true;
        }
        else
        {
            area.link = false;
        }
    }
    /// <summary>
    /// Scans lhd's neighbour list linearly. lhd must resolve to an area.
    /// </summary>
    public bool IsNeightbor(ushort lhd, ushort rhd)
    {
        Area area = mapData.GetAreaByIndex(lhd);
        for (int i = 0; i < area.neightbors.Count;i++ )
        {
            if (area.neightbors[i] == rhd)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// A path counts as complete when it has at least two points and ends exactly at target.
    /// </summary>
    public bool PathComplete(List<IntVector2> path,IntVector2 target)
    {
        if (path.Count < 2)
        {
            return false;
        }
        if (path[path.Count - 1] != target)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Thins a tile path to one point per connect-element cell and one per area. Points on a
    /// connect element are deduplicated by cell index (y × mapWidth + x, so (3,2) on a 100-wide map
    /// is 203). Other points are deduplicated by the cell index of their area's center. The first
    /// point seen for each key is kept as given, not replaced by the center.
    /// </summary>
    private List<IntVector2> FilterPoints(List<IntVector2> points)
    {
        Dictionary<int, bool> connectIndexMap = new Dictionary<int, bool>();
        List<IntVector2> retPoints = new List<IntVector2>();
        for (int i = 0; i < points.Count; ++i)
        {
            IntVector2 p = points[i];
            int index = p.y * mapData.mapWidth + p.x;
            MapConnectElementBase e = GetConnectElement(index);
            if (e != null)
            {
                if (!connectIndexMap.ContainsKey(index))
                {
                    connectIndexMap.Add(index, true);
                    retPoints.Add(p);
                }
            }
            else
            {
                ushort areaIndex = mapData.GetAreaAt(p.x, p.y, true);
                Area area = mapData.GetAreaByIndex(areaIndex);
                int areaCenterIndex = area.center.y * mapData.mapWidth + area.center.x;
                if (!connectIndexMap.ContainsKey(areaCenterIndex))
                {
                    connectIndexMap.Add(areaCenterIndex, true);
                    retPoints.Add(p);
                }
            }
        }
        return retPoints;
    }
    /// <summary>
    /// Sums IntVector2.Distance between consecutive points. Empty or single-point paths give 0
    /// because the loop bound is count − 1.
    /// </summary>
    public int CalulateDistance(List<IntVector2> path)
    {
        int dist = 0;
        for (int i = 0, icount = path.Count - 1; i < icount; i++)
        {
            dist += IntVector2.Distance(path[i], path[i + 1]);
        }
        return dist;
    }
    /// <summary>
    /// Returns area centers with the last one replaced by the exact target, so centers A, B, C
    /// become A, B, target. When the search yields one point or none and both positions share an
    /// area, source and target are appended to whatever the search returned. Otherwise the search
    /// result is returned unchanged.
    /// </summary>
    public List<IntVector2> RequestPathClosest(IntVector2 source,IntVector2 target)
    {
        ushort sourceIndex = mapData.GetAreaAt(source.x, source.y, true);
        ushort targetIndex = mapData.GetAreaAt(target.x, target.y, true);
        List<IntVector2> path = null;
        path = new List<IntVector2>();
        path = RequestPath(source, target);
        if (path.Count > 1)
        {
            path.RemoveAt(path.Count - 1);
            path.Add(target);
            return path;
        }
        if (targetIndex == sourceIndex)
        {
            path.Add(source);
            path.Add(target);
            return path;
        }
        return path;
    }


    /// <summary>
    /// Returns the area-level path between two area indexes, as computed by RequestPath.
    /// </summary>
    public List<Area> RequestPathClosest(ushort sourceIndex, ushort targetIndex)
    {
        List<Area> path = new List<Area>();
      
        Area sourceArea = mapData.GetAreaByIndex(sourceIndex);
        Area targetArea = mapData.GetAreaByIndex(targetIndex);
        path = RequestPath(sourceIndex, targetIndex);
        return path;
    }
    /// <summary>
    /// Delegates to PathManager with the areas looked up by index.
    /// </summary>
    public List<Area> RequestPath(ushort sourceIndex, ushort targetIndex)
    {
        List<Area> areaPath = PathManager.CalculatePath(mapData.GetAreaByIndex(sourceIndex), mapData.GetAreaByIndex(targetIndex));
        return areaPath;
    }
    /// <summary>
    /// Converts the area path into area centers, so the first point is the source area's center
    /// rather than sourcePos. An empty area path gives an empty list.
    /// </summary>
    public List<IntVector2> RequestPath(IntVector2 sourcePos, IntVector2 targetPos)
    {
        ushort sourceIndex = mapData.GetAreaAt(sourcePos.x, sourcePos.y, true);
        ushort targetIndex = mapData.GetAreaAt(targetPos.x, targetPos.y, true);
        List<IntVector2> path = new List<IntVector2>();
        List<Area> areaPath = PathManager.CalculatePath(mapData.GetAreaByIndex(sourceIndex), mapData.GetAreaByIndex(targetIndex));
        List<ushort> areas = new List<ushort>();
        if (areaPath.Count > 0)
        {
            for (int i = 0; i < areaPath.Count; i++)
            {
                path.Add(areaPath[i].center);
            }
        }

        return path;
    }
    /// <summary>
    /// Sizes the regions and the scene from the tile size, so Start must set tileWidth first. The
    /// visible square is 3.5 screen widths per side (a 1080-pixel-wide screen gives 3780), and the
    /// free square is 50 larger.
    /// </summary>
    void MapInit()
    {
        reginWidth = tileWidth * reginDataW;
        reginHeight = tileHeight * reginDataH;
        regionCol = mapData.mapWidth / reginDataW;
        regionRow = mapData.mapHeight / reginDataH;
        SceneWidth = mapData.mapWidth * tileWidth;
        SceneHeight = mapData.mapHeight * tileHeight;
        int screenWidthT = (int)(Screen.width * 3.5f);
        int screenHeightT = (int)(Screen.width * 3.5f);

        visibleRectangel = new Rect(0, 0, screenWidthT, screenHeightT);
        freeRectangle = new Rect(0, 0, screenWidthT + 50, screenHeightT + 50);

        CameraMoveableRectangle.xMin = 0;
        CameraMoveableRectangle.xMax = SceneWidth;
        CameraMoveableRectangle.yMin = 0;
        CameraMoveableRectangle.yMax = SceneWidth;
        ScreenRectangle.width = Screen.width;
        ScreenRectangle.height = Screen.height;
        UIRoot root = UIRoot.list[0];

        // Creates MaxTerrainLayer + MaxResLayer child panels named Panel0, Panel1 and so on. Only
        // the first MaxTerrainLayer panels load a bitmap texture, chosen by a two-digit suffix
        // (00, 01, …).
        for (int i = 0; i < TileMapData.MaxTerrainLayer+MaxResLayer; i++)
        {
            GameObject panelGo = new GameObject();
            panelGo.transform.parent = panelRoot.transform;
            panelGo.transform.localScale = Vector3.one;
            panelGo.layer = LayerMask.NameToLayer("UI");
            panelGo.name = (string.Format("Panel{0}", i));
            layers.Add(panelGo);
            if (i < TileMapData.MaxTerrainLayer)
            {
                layerTextures.Add(DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.TileMapBitmapLayer + i.ToString("00"), null) as Texture2D);
            }
        }

        // The fog texture goes after all terrain textures, which makes it the last entry.
        Texture2D tex = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.layer_Fog, null) as Texture2D;
        layerTextures.Add(tex);

        // The touch panel is rotated like the map and carries a collider covering the whole scene,
        // so a screen ray hits it anywhere over the map. DoneTouchPanelRayCast depends on this
        // collider.
        mTouchPanel = NGUITools.AddChild<UIPanel>(panelRoot);
        mTouchPanel.name = (string.Format("TouchPanel"));
        mTouchPanel.depth = TileMapData.MaxTerrainLayer + MaxResLayer;
        mTouchPanel.transform.rotation = Quaternion.Euler(new Vector3(0, 0, mapRotAngle));
        NGUITools.AddWidgetCollider(mTouchPanel.gameObject);
        BoxCollider boxCollider = mTouchPanel.GetComponent<BoxCollider>();
        boxCollider.size = new Vector3(SceneWidth, SceneHeight, 1);
        boxCollider.center = new Vector3(SceneWidth / 2, SceneHeight / 2);
        GameObject obj = mTouchPanel.gameObject;
        obj.AddComponent<UIButton>();
        string[] layname = { "UI" };
        touchMask = LayerMask.GetMask(layname);
        // Distance along the view direction, from the camera's local z and tilt: a tilt of 20° and
        // a z of −10 give −10 / cos 20° ≈ −10.64.
        Camera cam = GetCamera();
        float tannNT = Mathf.Cos(cam.transform.localEulerAngles.x * Mathf.Deg2Rad);
        float distance = (cam.transform.localPosition.z) / tannNT;
        NormalCameraMatrix = new Matrix4x4();
        NormalCameraMatrix.SetTRS(new Vector3(0, 0, distance), cam.transform.rotation, Vector3.one);
        // The height map is loaded once and pushed to shaders each processed frame.
        if (heightMap == null)
        {
            heightMap = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.HeightMap, null) as Texture2D;
        }
        m_WarFog = new WarFog(mapData.mapWidth, mapData.mapHeight, this);

        // On the first run, this records the key and turns the area lines on in shaders; later
        // runs skip this step.
        if (!PlayerPrefs.HasKey("AreaLineInit"))
        {
            PlayerPrefs.SetInt("AreaLineInit", 1);
            Shader.SetGlobalFloat("AreaLineVisible", 1.0f);
        }


        if (!PlayerPrefs.HasKey("AreaLineInit"))
        {
            PlayerPrefs.SetInt("AreaLineInit", 1);
            Shader.SetGlobalFloat("AreaLineVisible", 1.0f);
        }
    }

    /// <summary>
    /// Fogs or clears every area of a sub-region, then applies the change once. It reads
    /// s_RegioncClass, which StaticLoadRegionClass or GetRegionClass loads.
    /// </summary>
    public void SetWarFog(int subRegionID, bool value, float alpha = 1.0f)
    {
        List<ushort> ids = s_RegioncClass.GetSubRegionAreaIDs(subRegionID);
        for (int i = 0; i < ids.Count; i++)
        {
            SetWarFog(ids[i], value, alpha);
        }
        ApplyWarFog();
    }

    /// <summary>
    /// Sets fog per area, then applies the change once at the end.
    /// </summary>
    public void SetWarFog(List<ushort> areaIDs, bool value, float alpha = 1.0f)
    {
        for (int i = 0; i < areaIDs.Count; i++)
        {
            SetWarFog(areaIDs[i], value, alpha);
        }
        ApplyWarFog();
    }

    /// <summary>
    /// Area index 0 is skipped and unknown indexes are ignored. The change appears only after
    /// ApplyWarFog.
    /// </summary>
    public void SetWarFog(ushort areaIndex, bool value, float alpha = 1.0f)
    {
        if (areaIndex < 1)
        {
            return;
        }
        Area area = mapData.GetAreaByIndex(areaIndex);
        if (area != null)
        {
            area.SetFog(value, alpha);
        }
    }

    /// <summary>
    /// Follows the same index rules as SetWarFog; apply the change with ApplyAreaVisibleSet.
    /// </summary>
    public void SetAreaVisible(ushort areaIndex, bool value)
    {
        if (areaIndex < 1)
        {
            return;
        }
        Area area = mapData.GetAreaByIndex(areaIndex);
        if (area != null)
        {
            area.SetVisible(value);
        }
    }

    /// <summary>
    /// Pushes pending visibility and fog changes through the same WarFog call that ApplyWarFog
    /// uses.
    /// </summary>
    public void ApplyAreaVisibleSet()
    {
         m_WarFog.AppyFogChange();
    }

    /// <summary>
    /// Behaves like SetWarFog(ushort) and does not apply the change.
    /// </summary>
    public void SetWarFogTest(ushort areaIndex, bool value, float alpha = 1.0f)
    {
        if (areaIndex < 1)
        {
            return;
        }
        Area area = mapData.GetAreaByIndex(areaIndex);
        if (area != null)
        {
            area.SetFog(value, alpha);
        }
    }

    /// <summary>
    /// Sets tile-level visibility, which WarFog stores.
    /// </summary>
    public void SetVisible(int tileX, int tileY, bool value)
    {
        m_WarFog.SetVisible(tileX,tileY,value);
    }


    /// <summary>
    /// Sets tile-level fog, which WarFog stores; call ApplyWarFog to show it.
    /// </summary>
    public void SetWarFog(int tileX, int tileY, bool value, float alpha = 1.0f)
    {
        
         m_WarFog.SetFog(tileX, tileY, value);
    }

    public void ApplyWarFog()
    {

        m_WarFog.AppyFogChange();
    }

    public bool GetWarFogValue(int tileX, int tileY)
    {
        return m_WarFog.GetWarFogValue(tileX, tileY);
    }

    public UIPanel GetTouchPanel()
    {
        return mTouchPanel;
    }
    /// <summary>
    /// Created in MapInit.
    /// </summary>
    UIPanel mTouchPanel;

    /// <summary>
    /// Creates a named layer once and returns the same object on later calls, ignoring depth on
    /// those calls. A positive depth is used as given; otherwise the depth is MaxTerrainLayer + 1 +
    /// the number of existing custom layers. The returned RotGo is rotated by mapRotAngle inside
    /// ScaleGo, which halves y, so content placed under it is rotated and then squashed like the
    /// map.
    /// </summary>
    public GameObject GetCustomLayer(string layerName,int depth = -1)
    {
        if(false == customLayers.ContainsKey(layerName))
        {
            UIPanel panel = NGUITools.AddChild<UIPanel>(panelRoot);
            panel.name = layerName;
            if (depth > 0)
            {
                panel.depth = depth;
            }
            else
            {
                panel.depth = TileMapData.MaxTerrainLayer + 1 + customLayers.Count;
            }

            GameObject scaleGo = new GameObject();//拉长
            scaleGo.transform.parent = panel.transform;
            scaleGo.transform.localScale = new Vector3(1, 0.5f, 1);
            scaleGo.name = "ScaleGo";
            scaleGo.layer = LayerMask.NameToLayer("UI");

            GameObject go = new GameObject();
            // The rotation is assigned before parenting, and Unity keeps the world rotation when
            // the parent is set.
            go.transform.rotation = Quaternion.Euler(new Vector3(0, 0, mapRotAngle));
            go.transform.parent = scaleGo.transform;
            go.transform.localScale = Vector3.one;
            go.name = "RotGo";
            go.layer = LayerMask.NameToLayer("UI");
            customLayers.Add(layerName, go);

        }
        return customLayers[layerName];
    }

    /// <summary>
    /// Loads the texture on every call; nothing is cached.
    /// </summary>
    public Texture2D GetResTexture(string name)
    {
        Texture2D tex = DelegateProxy.Instance.OnLoadAsset( LaunchUtils.StringBuilder( TileMapResDefine.TileMapRes, name), null) as Texture2D;
        return tex;
    }

    public void ForceUpdate()
    {
        UpdateView(false);
    }

    /// <summary>
    /// Caches atlases per path. A missing asset, or one without a UIAtlas, is logged and returns
    /// null without being cached, so later calls retry the load.
    /// </summary>
    public UIAtlas GetCustomResAtlas(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        if (customResAtlasMap.ContainsKey(path))
        {
            return customResAtlasMap[path];
        }
        GameObject atlasGo = DelegateProxy.Instance.OnLoadAsset(path, null) as GameObject;
        UIAtlas atlas = null;
        if (atlasGo != null)
        {
            atlas = atlasGo.GetComponent<UIAtlas>();
        }
        if (atlas == null)
        {
            Debug.LogError(string.Format("Check Res Atlas Path {0} Correct!", path));
            return null;
        }
        customResAtlasMap.Add(path, atlas);
        return atlas;
    }

    public UIAtlas GetLineAtlas()
    {
        return mTileLineAtlas;
    }

    public void SetLineAtlas(UIAtlas value)
    {
        mTileLineAtlas = value;
    }

    /// <summary>
    /// Loaded on the first call and cached.
    /// </summary>
    public UIAtlas GetCityAtlas()
    {
        if (m_CityAtlas == null)
        {
            GameObject atlasGo = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.CityBuilds, null) as GameObject;
            m_CityAtlas = atlasGo.GetComponent<UIAtlas>();
        }
        return m_CityAtlas;
    }

    public UIAtlas GetFortressAtlas()
    {
        if (m_FortressAtlas == null)
        {
            GameObject atlasGo = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.Fortress, null) as GameObject;
            m_FortressAtlas = atlasGo.GetComponent<UIAtlas>();
        }
        return m_FortressAtlas;
    }

    /// <summary>
    /// Loaded on first use; a null result is retried on the next call.
    /// </summary>
    public CityConfig GetCityConfig()
    {
        if (m_CityConfig == null)
        {
            m_CityConfig = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.CityConfig, null) as CityConfig;
        }
        return m_CityConfig;
    }

    public FortressConfig GetFortressConfig()
    {
        if (m_FortressConfig == null)
        {
            m_FortressConfig = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.FortressConfig, null) as FortressConfig;
        }
        return m_FortressConfig;
    }

    public UIRoot GetRoot()
    {
        return UIRoot.list[0];
    }

    public Camera GetCamera()
    {
        return mCamera;
    }

    /// <summary>
    /// Indexes at or beyond the layer count return null.
    /// </summary>
    public GameObject GetLayer(int index)
    {
        if (index >= layers.Count)
        {
            return null;
        }
        return layers[index];
    }

    /// <summary>
    /// Indexes below MaxTerrainLayer are terrain textures; index MaxTerrainLayer is the fog
    /// texture.
    /// </summary>
    public Texture GetLayerTexture(int index)
    {
        return layerTextures[index];
    }

    public Texture GetWarFogTexture()
    {
        return layerTextures[layerTextures.Count - 1];
    }

    /// <summary>
    /// Input handling runs first, so this frame's tap callbacks fire before this frame's refresh
    /// callbacks.
    /// </summary>
    void Update()
    {
        UpdateControl();
        UpdateView();
    }
    /// <summary>
    /// Unlike ForceUpdate, which calls UpdateView(false), this forces a move-triggered refresh and
    /// wakes the view.
    /// </summary>
    public void FourceUpdate()
    {
        UpdateView(true);
    }
    public void Sleep()
    {
        m_Sleeping = true;
    }

    /// <summary>
    /// Allows 30 processed idle frames before the view sleeps again.
    /// </summary>
    public void Wakeup()
    {
        m_SleepTick = 30;
        m_Sleeping = false;
    }


    /// <summary>
    /// Per-frame view step. It counts ticks, handles the refresh countdown and jump steps, and
    /// detects camera movement from the screen-center hit. On movement or when forced, it rebuilds
    /// region visibility, updates war fog and fires OnRefreshHandler.
    /// </summary>
    void UpdateView(bool fource = false)
    {
        if(!this.gameObject.activeInHierarchy)
        {
            LogHelper.LogError("Invoke updateView failed when activeInHierarchy is false !!");
            return;
        }

        if(! this.gameObject.activeSelf)
        {
            LogHelper.LogError("Invoke updateView failed !!");
        }

        if (mCamera == null || !mCamera.enabled)
        {
            return;
        }
        tick++;

        // While sleeping, only ticks divisible by 6 proceed, such as ticks 6 and 12.
        if (m_Sleeping == true && fource == false)
        {
            if (tick % 6 != 0)
            {
                return;
            }
        }
        
#region view related
        if (requestRefreshViewTick > 0)
        {
            if (requestRefreshViewTick == 1)
            {
                if (OnRefreshView != null)
                {
                    try
                    {
                        OnRefreshView();
                    }
                    catch (Exception e)
                    {
                        Debug.Log(string.Format("Invoke OnRefreshView callback error, info {0}", e.ToString()));
                    }
                }
            }
            requestRefreshViewTick--;
        }

        // Advances any jump by one step per processed frame.
        if(UpdateCameraJump())
        {
            
        }


        // Where the screen center hits the touch panel; Vector3.zero when the ray misses.
        camCenterWorldPos = DoneTouchPanelRayCast(Screen.width / 2, Screen.height / 2);
        // Movement is ignored during a jump, and oldCamPos is not updated then. The first frame
        // after a jump therefore compares against the pre-jump position and refreshes.
        if (false == jumping && Vector3.Distance(oldCamPos, camCenterWorldPos) > RefreshDistance)
        {
            oldCamPos = camCenterWorldPos;
            MoveRequest = true;
            Wakeup();

        }

        //需要强制更新
        if (fource == true)
        {
            MoveRequest = true;
            Wakeup();
        }
        // Idle processed frames count m_SleepTick down from 30; at 0 the view goes to sleep.
        if (MoveRequest == false && m_Sleeping == false)
        {
            if (m_SleepTick >= 1)
            {
                m_SleepTick--;
                if (m_SleepTick == 0)
                {
                    Sleep();
                }
            }
        }

#endregion

        camCenterUIPos = WorldPos2UIPos(camCenterWorldPos);

        // Shader globals are pushed on every processed frame, whether the camera moved or not.
        UpdateShaderConst();
        if (MoveRequest)
        {

            // Regions are rechecked, the visible list is rebuilt, and a free rectangle is
            // collected for the screen center plus one for each custom view point.
            Regin.ReCheckVisible(this);
            visibleRegions.Clear();
            tempfreeRectangle = UpdateView(camCenterUIPos);
            freeRts.Clear();
            freeRts.Add(tempfreeRectangle);
            for (int i = 0; i < customViewPoints.Count; ++i)
            {
                freeRts.Add(UpdateView(customViewPoints[i]));
                
            }
            // Each region of this map whose stamp differs from visibleTimeStamp gets CheckFree
            // with all collected rectangles. The stamp is then incremented so the next pass uses a
            // new value.
            for (int i = 0; i < Regin.reginMap.Count; ++i)
            {
                Regin r = Regin.reginMap[i];
                if (r.map == this)
                {
                    if (r.visibleTimeStamp != visibleTimeStamp)
                    {
                        r.CheckFree(freeRts);
                    }
                }
            }

            UIPanel.UpdateAll();
            visibleTimeStamp++;
        }
        else
        {
            // Without movement, NGUI panels are only updated, sorted and cleaned up.
            UIPanel.UpdateAll();
            UIPanel.SortPanel();
            UIPanel.UpdateRenderOrder();
            UIPanel.DestroyUnusedDrawCall();
        }

        // Fog follows the center tile on each move, without forcing.
        if (MoveRequest)
        {
            int tileX = 0;
            int tileY = 0;
            GetTileCoordByUIPos((int)camCenterUIPos.x, (int)camCenterUIPos.y, ref tileX, ref tileY);
            m_WarFog.Update(tileX, tileY, false);
        }

        if (MoveRequest && OnRefreshHandler != null)
        {
            int dataX = 0;
            int dataY = 0;
            GetDataCoordByUIPos((int)camCenterUIPos.x, (int)camCenterUIPos.y, ref dataX, ref dataY);
            try
            {
                OnRefreshHandler(dataX, dataY);
            }
            catch (Exception e)
            {
                Debug.Log(string.Format("Invoke OnRefreshHandler callback error, info {0}", e.ToString()));
            }
        }

        // Cleared on every processed frame; the next move or forced update sets it again.
        MoveRequest = false;
    }

    /// <summary>
    /// Two pushes followed by one removal leave the area listed with a count of 1.
    /// </summary>
    public void PushVisibleArea(ushort areaID)
    {
        if(!curViewAreaIds.ContainsKey(areaID))
        {
            curViewAreaIds.Add(areaID, 0);
        }
        curViewAreaIds[areaID] ++;
    }
    /// <summary>
    /// Unknown ids are ignored; the entry is removed when its count drops below 1.
    /// </summary>
    public void RemoveInVisibleArea(ushort areaID)
    {
        if (!curViewAreaIds.ContainsKey(areaID))
        {
            return;
        }
        curViewAreaIds[areaID] --;
        if(curViewAreaIds[areaID] < 1)
        {
            curViewAreaIds.Remove(areaID);
        }
    }
    /// <summary>
    /// Centres the visible and free rectangles on a UI position and asks only the region containing
    /// that point to check visibility against them. For example, a 3780-wide visible rectangle
    /// centred at x 1000 starts at x −890. The parameter hides the field of the same name.
    /// </summary>
    public Rect UpdateView(Vector3 camCenterUIPos)
    {
        tempVisibleRectangel.x = -visibleRectangel.width / 2;
        tempVisibleRectangel.y = -visibleRectangel.height / 2;
        tempVisibleRectangel.width = visibleRectangel.width;
        tempVisibleRectangel.height = visibleRectangel.height;
        tempVisibleRectangel.x += camCenterUIPos.x;
        tempVisibleRectangel.y += camCenterUIPos.y;

            cviewRect.x = -freeRectangle.width / 2;
            cviewRect.y = -freeRectangle.height / 2;
            cviewRect.width = freeRectangle.width;
            cviewRect.height = freeRectangle.height;
            cviewRect.x += camCenterUIPos.x;
            cviewRect.y += camCenterUIPos.y;
        centerRegin = GetRegin(camCenterUIPos);
        if (centerRegin != null)
        {
            centerRegin.CheckVisible(tempVisibleRectangel, cviewRect);
        }
        return cviewRect;
    }


    /// <summary>
    /// Loaded on the first call and cached.
    /// </summary>
    public Texture2D GetWarFogTex()
    {
        if (warfog_mask_tex == null)
        {
            warfog_mask_tex = DelegateProxy.Instance.OnLoadAsset(TileMapResDefine.warfog_mask, null) as Texture2D;
        }
        return warfog_mask_tex;
    }
    /// <summary>
    /// Caps the camera distance at 7 on every call. Pushes the UI-space matrix, tile size, light
    /// and height map as shader globals.
    /// </summary>
    void UpdateShaderConst()
    {
        if (mRtsCamera != null)
        {
            mRtsCamera.MaxDistance = 7.0f;
        }
        Shader.SetGlobalMatrix("World2UIMatrix", UISpaceTransform.worldToLocalMatrix);
        Shader.SetGlobalFloat("TileWidth", tileWidth);
        Shader.SetGlobalFloat("TileHeight", tileHeight);
        Shader.SetGlobalVector("_LightPos", camCenterWorldPos);
        Shader.SetGlobalVector("_LightDir", LightDir);
        Shader.SetGlobalTexture("_HeightMap", heightMap);

    }
    //小地图到大地图的坐标转换
    public IntVector2 MiniMapSpaceToWorld(Vector3 pos)
    {
        pos.x -= 0.5f;
        pos.y -= 0.5f;
        float fitFactor = 0.7071f;
        Matrix4x4 irdMat = new Matrix4x4();
        irdMat.SetTRS(Vector3.zero, Quaternion.Euler(0, 0, 45), new Vector3(fitFactor, fitFactor, 1));
        pos = irdMat.MultiplyPoint(pos);
        pos.x += 0.5f;
        pos.y += 0.5f;
        pos.x *= mapData.mapWidth;
        pos.y *= mapData.mapHeight;
        return new IntVector2((int)pos.x, (int)pos.y);
    }
    //UV space
    public Vector3 TileCoordToMimimap(int tileX, int tileY)
    {
        float uvX = (float)tileX/(float)mapData.mapWidth;
        float uvY = (float)tileY/(float)mapData.mapHeight;

        uvX -= 0.5f;
        uvY -= 0.5f;

        Vector3 pos = new Vector3(uvX, uvY, 0);
        float fitFactor = 1.414227f;
        Matrix4x4 irdMat = new Matrix4x4();
        irdMat.SetTRS(Vector3.zero, Quaternion.Euler(0, 0, -45), new Vector3(fitFactor, fitFactor, 1));
        pos = irdMat.MultiplyPoint(pos);

        pos.x += 0.5f;
        pos.y += 0.5f;

        return pos;
    }

    /// <summary>
    /// Uses tile coordinates directly as UI pixels (no y flip) and returns the camera position that
    /// looks at them.
    /// </summary>
    public Vector3 LookAtTile(int tileX, int tileY)
    {
        int posX = tileX * tileWidth;
        int posY = tileY * tileHeight;

        return LookAtPostion(new Vector3(posX, posY, 0));
    }
    //Tile target operation
    public void MoveAndLookAtPos(Vector3 postion)
    {
        Vector3 moveTarget = LookAtPostion(postion);
        JumpTo(moveTarget); 

        FourceUpdate();
    }
    /// <summary>
    /// Snaps the camera without waypoints.
    /// </summary>
    public void MoveAndLookAtPosImmediately(Vector3 postion)
    {
        Vector3 moveTarget = LookAtPostion(postion);
        mRtsCamera.JumpTo(moveTarget,true);

        FourceUpdate();
    }
    /// <summary>
    /// Sets the camera transform directly, bypassing RtsCamera.
    /// </summary>
    public void MoveAndLookAtPosLegacy(Vector3 postion)
    {
       Vector3  moveTarget = LookAtPostion(postion);
        GetCamera().transform.position = moveTarget;
        FourceUpdate();
    }

    /// <summary>
    /// Shifts a UI position to offset the camera tilt. The camera's local z times tan X_ROT, times
    /// cos Y_ROT, is subtracted from x and added to y, and z becomes the camera's local z. With z =
    /// −10 the shift is −3.64 × 0.7071 ≈ −2.57, so x grows and y shrinks by 2.57. The result is
    /// converted to world space.
    /// </summary>
    public Vector3 LookAtPostion(Vector3 worldPostion)
    {
        float heightDelta = X_ROT_TAN * GetCamera().transform.localPosition.z;
        float downMoveHeight = Y_ROT_COS * heightDelta;
        Vector3 uiPos = new Vector3(worldPostion.x - downMoveHeight, worldPostion.y + downMoveHeight, GetCamera().transform.localPosition.z);
        return UISpaceTransform.localToWorldMatrix.MultiplyPoint(uiPos);

    }
    /// <summary>
    /// Jumps straight to the tile's world position, without the tilt offset that LookAtPostion
    /// adds.
    /// </summary>
    public void MoveAndLookAtTileImmediately(int tileX, int tileY)
    {
        Vector3 worldPos = TileCoordToWorldPos(tileX, tileY);


        mRtsCamera.JumpTo(worldPos, true);


        FourceUpdate();
    }
    public void MoveAndLookAtTile(int tileX, int tileY)
    {
        Vector3 worldPos = TileCoordToWorldPos(tileX, tileY);

        JumpTo(worldPos);

        FourceUpdate();
    }
    //view related

    public Vector3 DoneTouchPanelRayCast(float screenX, float screenY)
    {
        BoxCollider bx = mTouchPanel.GetComponent<BoxCollider>();
        if (bx == null)
        {
            NGUITools.AddWidgetCollider(mTouchPanel.gameObject);
            bx = mTouchPanel.GetComponent<BoxCollider>();
            bx.size = new Vector3(SceneWidth, SceneHeight, 1);
            bx.center = new Vector3(SceneWidth / 2, SceneHeight / 2);
        }
        Ray ray = GetCamera().ScreenPointToRay(new Vector3(screenX, screenY, 0));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            return hit.point;
        }
        return Vector3.zero;
    }



    /// <summary>
    /// Only objects on the March layer are hit; UpdateControl uses this to detect taps on armies.
    /// </summary>
    GameObject DoneTouchPanelRayCastReturnObj(float screenX, float screenY)
    {
        Ray ray = GetCamera().ScreenPointToRay(new Vector3(screenX, screenY, 0));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 10000000f, 1 << LayerMask.NameToLayer("March")))
        {
            return  hit.collider.gameObject;
        }
        return null;
    }
    //pixel space
    Regin GetRegin(Vector3 pos)
    {
        int reginx = Mathf.FloorToInt(pos.x / reginWidth);
        int reginy = Mathf.FloorToInt(pos.y / reginHeight);
        return Regin.Get(reginx, reginy, this);
    }

    //地图坐标转换到UI的坐标，中间有个原点的平移，和旋转
    public Vector3 TileCoordToWorldPos(int tileX, int tileY)
    {
        Vector3 uiPos = GetUIPosByTileCoord(tileX, tileY);
        return UIPosToWorldPos(uiPos);
    }

    public Vector3 UIPosToWorldPos(Vector3 uiPos)
    {
        return UISpaceTransform.localToWorldMatrix.MultiplyPoint(uiPos);
    }

    public Vector3 WorldPos2UIPos(Vector3 worldPos)
    {
        return UISpaceTransform.worldToLocalMatrix.MultiplyPoint(worldPos);
    }

    /// <summary>
    /// With 289-unit tiles, tile (3, 4) is UI position (867, 1156).
    /// </summary>
    public Vector3 GetUIPosByTileCoord(int tileCoordX, int tileCoordY)
    {
        float pixelPosX = tileCoordX * tileWidth;
        float pixelPosY = tileCoordY * tileHeight;

        return new Vector3(pixelPosX, pixelPosY, 0);
    }

    public Vector3 GetUIPosByData(int dataX, int dataY)
    {
        int tileCoordX = 0;
        int tileCoordY = 0;
        GetTileCoordByData(dataX, dataY, ref tileCoordX, ref tileCoordY);

        return GetUIPosByTileCoord(tileCoordX, tileCoordY);
    }

    public Vector3 GetWorldPosByData(int dataX, int dataY)
    {
        int tileCoordX = 0;
        int tileCoordY = 0;
        GetTileCoordByData(dataX, dataY, ref tileCoordX, ref tileCoordY);
        Vector3 uiPos = GetUIPosByTileCoord(tileCoordX, tileCoordY);
        return UIPosToWorldPos(uiPos);
    }

    /// <summary>
    /// Data y and tile y run in opposite directions: with mapHeight 100, tile y 0 is data y 99.
    /// GetTileCoordByData applies the same flip in reverse.
    /// </summary>
    public void GetDataCoordByTile(int tileCoordX, int tileCoordY, ref int dataX, ref int dataY)
    {
        dataX = tileCoordX;
        dataY = mapData.mapHeight - tileCoordY - 1;
    }

    public void GetTileCoordByData(int dataX, int dataY, ref int tileCoordX, ref int tileCoordY)
    {
        tileCoordX = dataX;
        tileCoordY = mapData.mapHeight - dataY - 1;
    }

    /// <summary>
    /// Fractional data coordinates keep sub-tile precision, unlike GetWorldPosByData.
    /// </summary>
    public Vector3 GetWorldPosByFloadData(float dataX, float dataY)
    {
        float x = dataX;
        float y = mapData.mapHeight - dataY - 1;
        float uiPosX = x * tileWidth;
        float uiPosY = y * tileHeight;
        Vector3 uiPos = new Vector3(uiPosX, uiPosY, 0);
        return UIPosToWorldPos(uiPos);
    }

    public void GetDataCoordByUIPos(int uiPosX, int uiPosY, ref int dataX, ref int dataY)
    {
        int tileX = 0;
        int tileY = 0;
        GetTileCoordByUIPos(uiPosX, uiPosY, ref tileX, ref tileY);
        GetDataCoordByTile(tileX, tileY, ref dataX, ref dataY);
    }

    /// <summary>
    /// Rounds to the nearest tile by adding half a tile before integer division. With 289-unit
    /// tiles (half is 144), UI x 150 gives tile 1 and x 140 gives tile 0. The sum is truncated
    /// toward zero, so x −200 gives 0. The outputs stay untouched while the tile size is zero.
    /// </summary>
    public void GetTileCoordByUIPos(float uiPosX, float uiPosY, ref int tileCoordX, ref int tileCoordY)
    {
        if (tileWidth == 0 || tileHeight == 0)
        {
            return;
        }
        tileCoordX = (int)(uiPosX + tileWidth / 2) / tileWidth;
        tileCoordY = (int)(uiPosY + tileHeight / 2) / tileHeight;
    }

    /// <summary>
    /// Converts a screen position to a touch-panel hit, then to UI space, then to a tile. A ray
    /// miss resolves from the world origin.
    /// </summary>
    public void GetTileCoordByScreenPos(Vector3 screenPos, ref int tileCoordX, ref int tileCoordY)
    {
        Vector3 worldPos = DoneTouchPanelRayCast(screenPos.x, screenPos.y);
        Vector3 uiPos = WorldPos2UIPos(worldPos);//uiPos.y才是tile往上渐变的方向
        GetTileCoordByUIPos(uiPos.x, uiPos.y, ref tileCoordX, ref tileCoordY);
    }

    /// <summary>
    /// Draws editor gizmos in UIRoot space: every region outline in blue, the last visible
    /// rectangle in yellow and the screen center's last free rectangle in black.
    /// </summary>
    void OnDrawGizmos()
    {
        for (int i = 0; i < Regin.reginMap.Count; i++)
        {
            DrawRectangel(Regin.reginMap[i].rectangle, new Color(0, 0, 1));
        }


        DrawRectangel(tempVisibleRectangel, new Color(1, 1, 0));
        DrawRectangel(tempfreeRectangle, new Color(0, 0, 0));
    }


    /// <summary>
    /// Skipped when no UIRoot exists; corners are drawn in the first root's local space.
    /// </summary>
    private void DrawRectangel(Rect rect, Color color)
    {

        if (UIRoot.list == null || UIRoot.list.Count < 1)
        {
            return;
        }
        UIRoot root = UIRoot.list[0];
        Gizmos.matrix = root.transform.localToWorldMatrix;
        Gizmos.color = color;
        float xMin = rect.xMin;
        float xMax = rect.xMax;
        float yMin = rect.yMin;
        float yMax = rect.yMax;

        Vector3 TL = new Vector3(xMin, yMin);
        Vector3 TR = new Vector3(xMax, yMin);
        Vector3 BL = new Vector3(xMin, yMax);
        Vector3 BR = new Vector3(xMax, yMax);

        Gizmos.DrawLine(TL, TR);
        Gizmos.DrawLine(TR, BR);
        Gizmos.DrawLine(BL, BR);
        Gizmos.DrawLine(TL, BL);
    }
    /// <summary>
    /// clickDownPos and clickUpPos measure total press travel to tell taps from drags. downPos and
    /// upPos hold the last two pointer samples for incremental panning.
    /// </summary>
    private Vector3 clickDownPos = new Vector3();
    private Vector3 clickUpPos = new Vector3();
    private Vector3 downPos = new Vector3();
    private Vector3 upPos = new Vector3();
    private Vector3 oriPos = new Vector3();
    private bool movingState = false;
    private bool first = true;

    /// <summary>
    /// Handles taps, drag ends and panning. Nothing happens without an enabled camera and an
    /// RtsCameraMouse.
    /// </summary>
    void UpdateControl()
    {

        if (mCamera == null || !mCamera.enabled)
        {
            return;
        }


        if (mRtsMouse != null)
        {

            // A press starts tracking only when it is not over a UI element.
            if (Input.GetMouseButtonDown(0)
                || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began))
            {
                if (!LaunchUtils.IsPointerOverUIObject())
                {             
                    clickDownPos = Input.mousePosition;
                    downPos = Input.mousePosition;
                    movingState = true;
                }
            }
            // On release, travel under 1 pixel on both axes counts as a tap, and travel over 10
            // pixels on either axis counts as a drag end. Anything in between triggers nothing.
            if (Input.GetMouseButtonUp(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended))
            {
                if (!LaunchUtils.IsPointerOverUIObject())
                {
                    downPos = Input.mousePosition;
                    upPos = Input.mousePosition;
                    clickUpPos = Input.mousePosition;
                    movingState = false;

                    if (Math.Abs(clickUpPos.x - clickDownPos.x) < 1f && Math.Abs(clickUpPos.y - clickDownPos.y) < 1f)
                    {
                        // Army objects take precedence. When the army handler returns true, the
                        // tap is consumed and no tile click follows.
                        GameObject objCol = DoneTouchPanelRayCastReturnObj(Input.mousePosition.x, Input.mousePosition.y);
                        if (objCol != null)
                        {
                            bool ret = false;
                            if (SetOnClickMarchArmyHandler != null)
                            {
                                ret = SetOnClickMarchArmyHandler(objCol);
                            }
                            if (ret == true) return;
                        }

                        int tileX = 0;
                        int tileY = 0;
                        Vector3 worldTmp = DoneTouchPanelRayCast(Input.mousePosition.x, Input.mousePosition.y);
                        Vector3 uiPos = WorldPos2UIPos(worldTmp);
                        GetTileCoordByUIPos(uiPos.x, uiPos.y, ref tileX, ref tileY);

                        // When Tile.Get finds no tile here, the click handler is not called.
                        Tile tmp = Tile.Get(tileX, tileY);
                        if (tmp != null)
                        {
                            if (SetOnClickTileHandler != null)
                            {
                                try
                                {
                                    SetOnClickTileHandler(tmp);
                                }
                                catch (System.Exception e)
                                {
                                    LogHelper.LogWarning("Invoke SetOnClickTileHandler callback error, info ", e.ToString());
                                }
                            }
                        }
                    }

                    else if (Math.Abs(clickUpPos.x - clickDownPos.x) > 10 || Math.Abs(clickUpPos.y - clickDownPos.y) > 10)
                    {
                        // After a drag, the handler receives the tile under the screen center, not
                        // under the pointer, and may receive null.
                        if (SetMouseOverHandler != null)
                        {
                            this.camCenterUIPos = WorldPos2UIPos(camCenterWorldPos);

                            int tileX = 0;
                            int tileY = 0;
                            GetTileCoordByUIPos(this.camCenterUIPos.x, this.camCenterUIPos.y, ref tileX, ref tileY);

                            Tile t = Tile.Get(tileX, tileY);
                            SetMouseOverHandler(t);
                        }
                    }

                }
            }
            // With panning disabled, only click handling runs.
            if (mRtsMouse.AllowPan == false)
            {
                return;
            }

            // Multi-touch or a finished touch resets all samples and ends the drag, so the next
            // single touch starts from fresh positions.
            if (Input.touchCount > 1|| (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
            {
                downPos = Input.mousePosition;
                upPos = Input.mousePosition;
                clickDownPos = Input.mousePosition;
                clickUpPos = Input.mousePosition;
                movingState = false;
                return;
            }
            if (Input.GetMouseButton(0)
                || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved))
            {
                if (!LaunchUtils.IsPointerOverUIObject() && movingState == true)
                {

                    upPos = Input.mousePosition;

                    // The pan offset is the pointer movement since the last sample, scaled by
                    // 0.005 and inverted. A 100-pixel drag to the right adds −0.5 on x. downPos is
                    // then advanced so offsets do not accumulate.
                    Vector3 panOffset = (downPos - upPos) * 0.005f;


                    if (mRtsMouse.AllowPan)
                    {
                        mRtsCamera.AddToPosition(panOffset.x, panOffset.y, 0);
                        // When PanBreaksFollow is set, an offset beyond 0.001 on either axis ends
                        // camera follow.
                        if (mRtsMouse.PanBreaksFollow)
                        {
                            if (Mathf.Abs(panOffset.x) > 0.001f || Mathf.Abs(panOffset.y) > 0.001f)
                            {
                                mRtsCamera.EndFollow();
                            }
                        }
                    }

                    downPos = Input.mousePosition;

                    if (this.SetMousePostionHandler != null)
                    {
                        try
                        {
                            SetMousePostionHandler();
                        }
                        catch (Exception e)
                        {
                            Debug.Log("Invoke SetMousePostionHandler callback error, info " + e.ToString());
                        }
                    }
                }
            }
        }
    }
}
