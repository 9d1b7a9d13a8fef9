/*
 * Opens the world map through the launcher, then checks what it draws around the camera and how it
 * converts between data, tile, UI, world, screen and minimap coordinates. MapFixture supplies the
 * shared steps: OpenMap adds a Launcher, runs until it reports done within a limit of 20, and
 * returns the TileMap object. OpenMapFails runs the same launch and reports whether it ended with
 * no map. TileAtData and LookAtData convert data coordinates to tile coordinates before fetching a
 * tile or moving the camera, since the two number their rows in opposite directions (tile y = 8192
 * - data y - 1).
 */
using System.Collections.Generic;
using System.Linq;
using Civilization.Launch;
using UnityEngine;
using Xunit;

namespace Civilization.Tests
{
    /// <summary>
    /// The world map as the launcher opens it, from the map data shipped under Assets.
    /// </summary>
    public abstract class MapFixture : EngineTest
    {
        protected TileMap OpenMap()
        {
            Launcher launcher = new GameObject("Launcher").AddComponent<Launcher>();
            // The test fails here if the launcher has not finished within the limit; the map is
            // then found by the object name TileMap.
            Assert.True(RunUntil(() => launcher.IsDone, 20));
            return GameObject.Find("TileMap").GetComponent<TileMap>();
        }

        public override void Dispose()
        {
            // The pause and the download manager's UnUpdate both come before base.Dispose.
            System.Threading.Thread.Sleep(400);
            Civilization.Lanuch.DownLoad.DownLoadAssetBundleManager.Instance.UnUpdate();
            base.Dispose();
        }

        /// <summary>Runs the launcher; true when it ended without opening a map.</summary>
        protected bool OpenMapFails()
        {
            Launcher launcher = new GameObject("Launcher").AddComponent<Launcher>();
            // True needs both conditions: the launcher finished within the limit, and no object
            // named TileMap exists.
            return RunUntil(() => launcher.IsDone, 20) && GameObject.Find("TileMap") == null;
        }

        /// <summary>
        /// Returns the tile loaded at a data coordinate; the tests show it is null where no tile is
        /// loaded around the camera.
        /// </summary>
        protected static Tile TileAtData(TileMap map, int dataX, int dataY)
        {
            int x = 0, y = 0;
            map.GetTileCoordByData(dataX, dataY, ref x, ref y);
            return Tile.Get(x, y);
        }

        protected static void LookAtData(TileMap map, int dataX, int dataY)
        {
            int x = 0, y = 0;
            map.GetTileCoordByData(dataX, dataY, ref x, ref y);
            // The camera moves without animation, and the tests read nearby tiles right after this
            // call.
            map.MoveAndLookAtTileImmediately(x, y);
        }
    }

    public class MapTests : MapFixture
    {
        [Fact]
        public void MapDrawsTheRegionsAroundTheCamera()
        {
            TileMap map = OpenMap();
            // The launcher's log in the persistent folder records the data version and the number
            // of visible regions.
            string log = ReadShared(Persistent + "/System.Log");
            Assert.Contains("World map data version 1", log);
            Assert.Contains("World map visible regions " + map.visibleRegions.Count, log);
            Assert.NotEmpty(map.visibleRegions);
            Tile start = TileAtData(map, 32, 32);
            Assert.Equal(4, start.areaID);
            Assert.Single(start.layerDisplays);
            // The uv index is (32 * 9999 + 32) % 15 + 15: 320000 % 15 = 5, so this is entry 20 of
            // TileOffset.
            Assert.Equal(Tile.TileOffset[(32 * 9999 + 32) % 15 + 15], start.layerDisplays[0].uvRect);
            Tile hill = TileAtData(map, 36, 28);
            // Data (36, 28) has a second layer display that carries a texture.
            Assert.Equal(2, hill.layerDisplays.Count);
            Assert.NotNull(hill.layerDisplays[1].mainTexture);
            GameObject lines = map.GetLayer(TileMapData.MaxTerrainLayer + LayerSetting.Order_TileLine);
            // The tile-line layer sits at MaxTerrainLayer + Order_TileLine and holds at least one
            // enabled corner sprite.
            Assert.Contains(lines.GetComponentsInChildren<UISprite>(), s => s.enabled && s.spriteName.StartsWith("Corner"));

            LookAtData(map, 20, 20);
            Tile res = TileAtData(map, 20, 20);
            // The resource tile shows the sprite res_10003 and has the combined id 3051.
            Assert.Equal("res_10003", res.resDisplay.spriteName);
            Assert.Equal(3051u, res.commbinResID);
            Assert.NotNull(res.resDisplay.atlas);
            // Data row 104 lies outside the tiles loaded around data (20, 20), so no tile comes
            // back.
            Assert.Null(TileAtData(map, 40, 40 + 64));

            // Beside the unshipped page the tiles have no area; their corners take the map's line atlas.
            LookAtData(map, 32, 56);
            Assert.Equal(0, TileAtData(map, 32, 64).areaID);

            // A region at the map's origin is freed once the camera's keep-alive rectangle has left it.
            LookAtData(map, 3, 8188);
            // Data row 8188 is tile row 8192 - 8188 - 1 = 3.
            Assert.NotNull(TileAtData(map, 3, 8188));
            LookAtData(map, 32, 600);
            // Moving to data (32, 600) frees both the origin tile and the earlier tile at (20,
            // 20); the tile there has no area and no layers.
            Assert.Null(TileAtData(map, 3, 8188));
            Assert.Null(TileAtData(map, 20, 20));
            Tile far = TileAtData(map, 32, 600);
            Assert.Equal(0, far.areaID);
            Assert.Empty(far.layerDisplays);
        }

        [Fact]
        public void CameraJumpsFollowsZoomsAndTaps()
        {
            TileMap map = OpenMap();
            RtsCamera rts = map.GetCamera().GetComponent<RtsCamera>();
            List<string> jumps = new List<string>();
            // onJumpEnd reports data coordinates: the jump targets the tile of data (40, 50), and
            // the callback receives "40,50".
            map.onJumpEnd = (x, y) => jumps.Add(x + "," + y);
            int tx = 0, ty = 0;
            map.GetTileCoordByData(40, 50, ref tx, ref ty);
            map.MoveAndLookAtTile(tx, ty);
            // MoveAndLookAtTile animates, so frames run until the callback fires; the camera
            // target then lies within 0.3 of the tile's world position.
            Assert.True(RunUntil(() => jumps.Count > 0, 10));
            Assert.True(Vector3.Distance(map.TileCoordToWorldPos(tx, ty), rts.CameraTarget.transform.position) < 0.3f);
            Assert.Equal("40,50", jumps[0]);

            GameObject army = new GameObject("army");
            army.transform.position = map.GetWorldPosByData(10, 10);
            // While following, the camera target sits on the army's position after each frame;
            // after EndFollow it no longer follows.
            map.Follow(army.transform, true);
            army.transform.position = map.GetWorldPosByData(12, 10);
            Frames(1);
            Assert.Equal(army.transform.position, rts.CameraTarget.transform.position);
            map.EndFollow();
            army.transform.position = map.GetWorldPosByData(30, 10);
            Frames(1);
            Assert.NotEqual(army.transform.position, rts.CameraTarget.transform.position);

            // Near sets the distance to MinDistance; ViewDistance(100) leaves a distance of 7
            // after one frame.
            map.SetCameraDistance(RtsCameraDistance.Near);
            Assert.Equal(rts.MinDistance, rts.Distance);
            map.ViewDistance(100f);
            Frames(1);
            Assert.Equal(7f, rts.Distance);

            LookAtData(map, 32, 32);
            Tile tapped = null;
            map.SetOnClickTileHandler = t => tapped = t;
            // A press and a release at the screen centre, one frame each, tap the tile under the
            // camera.
            InputHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            InputHost.SetMouseButton(0, true);
            Frames(1);
            InputHost.SetMouseButton(0, false);
            Frames(1);
            Assert.Same(TileAtData(map, 32, 32), tapped);
        }

        [Fact]
        public void CoordinatesConvertBothWays()
        {
            TileMap map = OpenMap();
            // Tiles are 289 UI units wide.
            Assert.Equal(289, TileMap.ComputeTileSize());
            int x = 0, y = 0, dx = 0, dy = 0;
            map.GetTileCoordByData(5, 7, ref x, ref y);
            // Rows count the other way: tile y = 8192 - 7 - 1 = 8184, while x stays 5.
            Assert.Equal(new[] { 5, 8192 - 7 - 1 }, new[] { x, y });
            map.GetDataCoordByTile(x, y, ref dx, ref dy);
            Assert.Equal(new[] { 5, 7 }, new[] { dx, dy });
            // A UI position is the tile coordinate times 289 on both axes.
            Assert.Equal(new Vector3(5 * 289, y * 289, 0), map.GetUIPosByData(5, 7));
            // An offset of 140 units stays inside the 289 unit tile, so x remains 5.
            map.GetTileCoordByUIPos(5 * 289 + 140, y * 289 - 140, ref x, ref y);
            Assert.Equal(5, x);
            Vector3 world = map.TileCoordToWorldPos(5, 100);
            Assert.True((map.WorldPos2UIPos(world) - map.GetUIPosByTileCoord(5, 100)).magnitude < 0.5f);
            // UI (5 * 289, 100 * 289) is tile (5, 100), which is data (5, 8192 - 100 - 1 = 8091).
            map.GetDataCoordByUIPos(5 * 289, 100 * 289, ref dx, ref dy);
            Assert.Equal(new[] { 5, 8192 - 100 - 1 }, new[] { dx, dy });

            LookAtData(map, 32, 32);
            int sx = 0, sy = 0;
            map.GetTileCoordByScreenPos(new Vector3(Screen.width / 2, Screen.height / 2, 0), ref sx, ref sy);
            map.GetTileCoordByData(32, 32, ref x, ref y);
            Assert.Equal(new[] { x, y }, new[] { sx, sy });
            // The minimap turns the map by 45 degrees: the middle of its right edge is the minimap's lower right corner.
            Assert.True((map.TileCoordToMimimap(8192, 4096) - new Vector3(1, 0, 0)).magnitude < 0.001f);
            // The minimap round trip lands within 2 tiles of (4000, 2000).
            IntVector2 back = map.MiniMapSpaceToWorld(map.TileCoordToMimimap(4000, 2000));
            Assert.True(IntVector2.Distance(back, new IntVector2(4000, 2000)) <= 2);
        }

        [Fact]
        public void CitiesSitOnTheirTilesAndGoWithThem()
        {
            TileMap map = OpenMap();
            // New(4) registers the city, so Get by id and Get(40, 40) both return it even while it
            // is hidden.
            MapCity city = MapCity.New(4);
            city.Hide();
            Assert.Same(city, MapCity.Get(4));
            Assert.Same(city, MapCity.Get(40, 40));
            LookAtData(map, 48, 48);
            city.Init(1);
            int x = 0, y = 0;
            map.GetTileCoordByData(48, 48, ref x, ref y);
            // Init and UpdateDisplayer put the city's sprites under the city root of the tile at
            // data (48, 48).
            city.UpdateDisplayer(new IntVector2(x, y));
            GameObject root = TileAtData(map, 48, 48).GetCityRoot();
            Assert.Contains(root.GetComponentsInChildren<UISprite>(), s => s.spriteName != null && s.spriteName.StartsWith("res_1000"));
            // Moving the camera to data (32, 900) frees the city; fortresses give null for (1, 1).
            LookAtData(map, 32, 900);
            Assert.Null(MapCity.Get(4));
            Assert.Null(MapFortress.New(1, 1));
            Assert.Null(MapFortress.Get(1, 1));
        }

        [Fact]
        public void TilesClassifyTheirTerrainNeighboursAndCorners()
        {
            TileMap map = OpenMap();
            LookAtData(map, 34, 34);
            Tile inner = TileAtData(map, 36, 36);
            // A tile inside its area has neighbour mask 0; the tile at data (32, 36) has mask
            // 0x02.
            Assert.Equal(0, inner.GetNeightborsMask(36, 36));
            Tile edge = TileAtData(map, 32, 36);
            Assert.Equal(0x02, edge.GetNeightborsMask(32, 36));
            Assert.Equal(TileCornerShape.NONE, inner.GetCornerShape(TileCornerDir.Top_Left));
            // The top-left corner shape is NONE inside the area and is set at data (32, 32).
            Assert.NotEqual(TileCornerShape.NONE, TileAtData(map, 32, 32).GetCornerShape(TileCornerDir.Top_Left));
            // x = -1 falls outside the range 0 to 8192.
            Assert.True(edge.OutOfData(-1, 5, 0, 8192));
            // A layer with an edge piece (4) wins over a full layer (F) above it.
            inner.combinNumbers = 0xF40F;
            Assert.Equal(LayerSetting.TypeEnum.Beach, inner.GetTerrainType());
            Assert.Equal((LayerSetting.TypeEnum)3, TileAtData(map, 36, 30).GetTerrainType());
            LookAtData(map, 20, 20);
            Tile res = TileAtData(map, 20, 20);
            // The resource tile at data (20, 20) has id 3, climate 1 and level 5.
            Assert.Equal(new[] { 3, 1, 5 }, new[] { res.resId, res.resClimate, res.resLevel });
        }

        [Fact]
        public void MapDataLoadsWithItsVersionsAndAMismatchIsMinusOne()
        {
            OpenMap();
            // This manager is checked again after the failed launch below.
            MapResInitManager data = MapResInitManager.INSTANCE;
            Assert.Equal(1, data.CheckThreeVerion());
            Assert.Equal(4, data.GetTileMapData().areas.Count);
            // Area 3 has parent 10; area 2 has sub-region 11 within region 1.
            Assert.Equal(10, data.GetRegionClass().GetAreaParent(3));
            Assert.Equal(11, data.GetTileMapData().GetAreaByIndex(2).subRegionID);
            Assert.Equal(1, data.GetTileMapData().GetAreaByIndex(2).regionID);
            Assert.True(ResIDMaper.Get().HasMaperPair(3051));
            Assert.Null(LayerMaterailSetting.Get().GetItem(3));
            // A fresh RegionPageData still hands out an index buffer the size of a page.
            RegionPageData empty = ScriptableObject.CreateInstance<RegionPageData>();
            Assert.Equal(TileMapManager.RegionDataPageSize, empty.GetIndexBuffer(3).Length);

            string assets = System.IO.Path.Combine(Persistent, "Assets");
            // The shipped Resources tree is copied into the persistent Assets folder so the test
            // can edit the copy.
            foreach (string file in System.IO.Directory.GetFiles(Root + "/Assets/Resources", "*", System.IO.SearchOption.AllDirectories))
            {
                string target = assets + "/Resources/" + System.IO.Path.GetRelativePath(Root + "/Assets/Resources", file);
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                System.IO.File.Copy(file, target);
            }
            System.IO.File.WriteAllText(assets + "/Resources/Local/Config/Launch.txt", "Area=Area_Internet\n");
            string regionClass = assets + "/Resources/TileMap/TileMapData/RegionClass.asset.json";
            // The RegionClass version goes from 1 to 2 so that it no longer matches.
            System.IO.File.WriteAllText(regionClass, System.IO.File.ReadAllText(regionClass).Replace("\"Version\": 1", "\"Version\": 2"));
            // Engine state and the TileMap are cleared before the engine is pointed at the edited
            // copy.
            EngineHost.Reset();
            TileMap.Clear();
            EngineHost.SetFolders(assets, Persistent);
            List<string> errors = new List<string>();
            // logMessageReceived is a static event, so the handler is removed in finally even when
            // the assert throws.
            Application.LogCallback cb = (t, st, type) => { if (type == LogType.Error) errors.Add(t); };
            Application.logMessageReceived += cb;
            try
            {
                Assert.True(OpenMapFails());
            }
            finally
            {
                Application.logMessageReceived -= cb;
            }
            // After the mismatch CheckThreeVerion returns -1, the logged error names
            // RegionclassVersion:2, and no map is created.
            Assert.Equal(-1, data.CheckThreeVerion());
            Assert.Contains(errors, e => e.Contains("RegionclassVersion:2"));
            Assert.Null(GameObject.Find("TileMap"));
        }
    }
}
