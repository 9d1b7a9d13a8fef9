/*
 * Runs the launch as a chain of callbacks: Awake sets up logging, paths, language and the
 * DelegateProxy hooks, and Start asks DownLoadAssetBundleManager to check the resolved update
 * address. With no update waiting, three map-data loads run; the last to finish checks their
 * version and builds the UI root, camera and TileMap, whose init callback moves to the start tile.
 * IsDone is set after an update error, a negative data version or the opened map.
 */
using System.IO;
using UnityEngine;
using Civilization.Lanuch.DownLoad;
using Civilization.Launch.Define;
using Civilization.Launch.Helpers;
using Civilization.Launch.Utils;

namespace Civilization.Launch
{
    /// <summary>
    /// The first scene's component: starts logging, reads the launcher's paths and words, and
    /// hands the launch code's asset, sprite, shader, instantiate and UI-string requests to the
    /// engine through DelegateProxy, then checks for an update at the address of the launcher's
    /// settings (a folder, relative to the project) and downloads it when one is waiting. Then it
    /// loads the world map's data, checks its versions and opens the map at its start tile.
    /// </summary>
    public class Launcher : MonoBehaviour
    {
        /// <summary>
        /// These constants are UI-string keys: Report looks each one up through DelegateProxy and
        /// puts the translated text before the values it logs.
        /// </summary>
        public const string WordStart = "Launch_Start";
        public const string WordCheck = "Launch_Update_Check";
        public const string WordDownload = "Launch_Update_Download";
        public const string WordDone = "Launch_Update_Done";
        public const string WordError = "Launch_Update_Error";
        public const string WordMap = "Launch_Map";

        /// <summary>
        /// The data tile the map opens at (the map data shipped under Assets holds it).
        /// </summary>
        public const int MapStartX = 32;
        public const int MapStartY = 32;

        /// <summary>
        /// Counts how many of the three map-data loads started by OpenWorldMap have reported back;
        /// OnMapDataLoaded acts on the third.
        /// </summary>
        private int mMapLoads;
        private TileMap mTileMap;

        /// <summary>
        /// True once the launcher has nothing left to do.
        /// </summary>
        public bool IsDone { get; private set; }

        void Awake()
        {
            LogHelper.Init();
            LaunchInfo.SetRootPath();
            Language.Language.Init();
            // The proxies are set here, before Start, because Start and Report call OnGetUIString
            // through them.
            SetProxies();
            LogHelper.LogWarning("Launcher log file: ", LaunchInfo.LogPath(), "/System.Log");
            LogHelper.LogWarning("Launcher language: ", Language.Language.LanguageVersion);
        }

        void Start()
        {
            LogHelper.LogWarning(WordStart, " = ", DelegateProxy.Instance.OnGetUIString(WordStart));
            string address = LaunchInfo.GetResServerPath(false);
            // With no update address the check is skipped and the map opens as if no update were
            // waiting.
            if (string.IsNullOrEmpty(address))
            {
                OnUpdateCallBack(false);
                return;
            }
            // A relative address is resolved against the folder above Application.dataPath; for
            // example "Updates" with dataPath /game/Assets becomes /game/Updates.
            if (!Path.IsPathRooted(address))
            {
                address = Path.GetFullPath(Path.Combine(Application.dataPath, "..", address));
            }
            Report(WordCheck, address);
            DownLoadAssetBundleManager.Instance.CheckUpdateAssetBundle(address, OnUpdateCallBack, OnUpdateError, false,
                Language.Language.GetShortLanguage(Language.Language.LanguageVersion));
        }

        private static void Report(string word, params object[] args)
        {
            // The args follow the translated word, joined by single spaces: Report(WordMap, "data
            // version", 3) logs the map text then "data version 3".
            string text = DelegateProxy.Instance.OnGetUIString(word) + " " + string.Join(" ", args);
            LogHelper.LogWarning(text);
            Debug.Log(text);
        }

        private void OnUpdateCallBack(bool isUpdate, float sumUpdateSize = 0f, bool isExtract = false)
        {
            // When an update is waiting the download starts and the map is not opened here;
            // progress is reported through the two progress callbacks.
            if (isUpdate)
            {
                Report(WordDownload, "size", sumUpdateSize, "from", DownLoadAssetBundleManager.Instance.GetLocalVersion(), "to", DownLoadAssetBundleManager.Instance.GetServerVersion());
                DownLoadAssetBundleManager.Instance.StartUpdate(OnUpdateProgress, OnExtractProgress);
                return;
            }
            Report(WordDone, "version", DownLoadAssetBundleManager.Instance.GetServerVersion());
            OpenWorldMap();
        }

        private void OpenWorldMap()
        {
            TileMapResDefine.InitPath();
            mMapLoads = 0;
            MapResInitManager.INSTANCE.RegionClassCall(OnMapDataLoaded);
            MapResInitManager.INSTANCE.TileMapDataCall(OnMapDataLoaded);
            MapResInitManager.INSTANCE.MapDataABCall(OnMapDataLoaded);
        }

        private void OnMapDataLoaded()
        {
            // Returns until all three loads have called back; their order does not matter.
            if (++mMapLoads < 3)
            {
                return;
            }
            int version = MapResInitManager.INSTANCE.CheckThreeVerion();
            Report(WordMap, "data version", version);
            // A negative result from the version check ends the launch without building the map
            // scene.
            if (version < 0)
            {
                IsDone = true;
                return;
            }
            // The scene objects the map looks for: the NGUI root, the UI space (rotated with the
            // map) holding the panels, and a camera with the RTS camera controls.
            GameObject root = new GameObject("UIRoot");
            root.AddComponent<UIRoot>();
            // Scale 0.01 shrinks the UI root, and everything parented under it, to a hundredth of
            // its unit size.
            root.transform.localScale = Vector3.one * 0.01f;
            GameObject space = new GameObject("UISpaceRotation");
            space.transform.SetParent(root.transform, false);
            // The UI space turns by the map's rotation angle around Z, so the panels under it line
            // up with the rotated map.
            space.transform.localRotation = Quaternion.Euler(0f, 0f, TileMap.mapRotAngle);
            GameObject panels = new GameObject("PanelRoot");
            panels.transform.SetParent(space.transform, false);
            GameObject cameraGo = new GameObject("MapCamera");
            Camera mapCamera = cameraGo.AddComponent<Camera>();
            cameraGo.AddComponent<RtsCamera>();
            cameraGo.AddComponent<RtsCameraMouse>();
            mTileMap = new GameObject("TileMap").AddComponent<TileMap>();
            mTileMap.mCamera = mapCamera;
            mTileMap.panelRoot = panels;
            // OnMapInitFinish runs when the TileMap reports its initialisation done, and it
            // finishes the launch.
            mTileMap.OnInitFinish = OnMapInitFinish;
        }

        private void OnMapInitFinish()
        {
            int tileX = 0, tileY = 0;
            // MapStartX and MapStartY are data coordinates; the map converts them to the tile
            // coordinates it moves to.
            mTileMap.GetTileCoordByData(MapStartX, MapStartY, ref tileX, ref tileY);
            mTileMap.MoveAndLookAtTileImmediately(tileX, tileY);
            int layers = 0;
            foreach (Tile tile in Tile.allocateTiles.Values)
            {
                layers += tile.layerDisplays.Count;
            }
            Report(WordMap, "visible regions", mTileMap.visibleRegions.Count, "tiles", Tile.allocateTiles.Count, "terrain widgets", layers);
            // Setting IsDone lets the host loop in Program stop and the process exit with 0.
            IsDone = true;
        }

        private void OnUpdateError(string error)
        {
            Report(WordError, "code", error);
            IsDone = true;
        }

        private static void OnUpdateProgress(float curUpdateSpeed, float curProgress, float curUpdateSize)
        {
            Report(WordDownload, "speed", curUpdateSpeed, "progress", curProgress, "size", curUpdateSize);
        }

        private static void OnExtractProgress(float fProgress, float fSinglePackageProgress)
        {
            Report(WordDownload, "extract", fProgress, fSinglePackageProgress);
        }

        private static void SetProxies()
        {
            DelegateProxy proxy = DelegateProxy.Instance;
            proxy.SetLoadAssetProxy(LoadAsset);
            proxy.SetAsyncLoadAsset(LoadAssetAsync);
            proxy.SetGetSpritesProxy(LoadSprites);
            proxy.SetLoadShaderProxy(Shader.Find);
            proxy.SetInstanceProxy(Object.Instantiate);
            proxy.SetGetUIStringProxy(LaunchInfo.GetUdpateLangage);
        }

        private static Object LoadAsset(string assetPath, Civilization.Core.Var.VarStore varStore)
        {
            return Resources.Load(assetPath);
        }

        private static void LoadAssetAsync(string strFileName, Delegate.AssetCallback callback, Civilization.Core.Var.VarStore varStore)
        {
            // Despite the async name, the asset is loaded synchronously and the callback runs
            // before this method returns, receiving the caller's VarStore back.
            Object asset = Resources.Load(strFileName);
            if (callback != null)
            {
                callback(asset, strFileName, varStore);
            }
        }

        private static Sprite[] LoadSprites(string strFilePath, Civilization.Core.Var.VarStore varStore)
        {
            Sprite sprite = Resources.Load(strFilePath, typeof(Sprite)) as Sprite;
            // A single sprite is wrapped in a one-element array; a path that names no sprite gives
            // null instead of an empty array.
            return sprite != null ? new[] { sprite } : null;
        }
    }
}
