/*
 * Checks the rules of the world map opened by MapFixture: the fog-of-war mask around the camera,
 * area and tile routes with blocked areas, piers and bridges turned into areas, and navigation
 * mesh sites and links. It also covers the map's bitmaps and colour tables, line rasterising,
 * random resource placement and a few map UI tools. Each map test first opens the map through the
 * launcher, then drives it directly and reads back shader globals, textures, paths and counters.
 * Positions given as data coordinates pass through GetTileCoordByData before any tile-level call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using Xunit;

namespace Civilization.Tests
{
    public class MapRuleTests : MapFixture
    {
        [Fact]
        public void WarFogMasksTheWindowAroundTheCamera()
        {
            TileMap map = OpenMap();
            // The fog window is placed relative to the camera's tile, here the tile of data (36,
            // 36).
            LookAtData(map, 36, 36);
            map.ForceUpdateWarFog();
            int x = 0, y = 0;
            map.GetTileCoordByData(36, 36, ref x, ref y);
            // OffsetTileX holds the window's left column, 32 tiles left of the camera tile; mask
            // pixel (px, py) therefore covers tile (px + x - 32, py + y - 32), as the lookups
            // below use.
            Assert.Equal((float)(x - 32), Shader.GetGlobalFloat("OffsetTileX"));
            Assert.Same(map.GetWarFogTex(), Shader.GetGlobalTexture("_WarFog_Mask"));
            // All four areas become visible, then fog is set on area 4 and cleared on area 3; the
            // two Apply calls follow before anything is read.
            foreach (ushort area in new ushort[] { 1, 2, 3, 4 }) map.SetAreaVisible(area, true);
            map.SetWarFog((ushort)4, true);
            map.SetWarFog((ushort)3, false);
            map.ApplyAreaVisibleSet();
            map.ApplyWarFog();
            Assert.True(map.GetWarFogValue(x, y));
            // A tile past the window's right edge is outside it, though its index lands on (x, y).
            Assert.False(map.GetWarFogValue(x + 64, y - 1));
            Texture2D mask = map.GetWarFogTex();
            // Pixel (32, 32) is the camera tile itself, since the window starts 32 tiles before it
            // on both axes.
            Color fogged = mask.GetPixel(32, 32);
            Assert.True(fogged.r > 0f);
            int cx = 0, cy = 0;
            // Data (28, 36) reads as clear; its mask pixel is found by subtracting the window
            // origin from its tile coordinate.
            map.GetTileCoordByData(28, 36, ref cx, ref cy);
            Assert.False(map.GetWarFogValue(cx, cy));
            Color clear = mask.GetPixel(cx - (x - 32), cy - (y - 32));
            Assert.True(clear.r < fogged.r);
            int ex = 0, ey = 0;
            map.GetTileCoordByData(33, 36, ref ex, ref ey);
            // A fogged tile two tiles from the clear area is softened to the second step.
            Assert.Equal(0.8f, mask.GetPixel(ex - (x - 32), ey - (y - 32)).r, 3);
            Assert.NotNull(GameObject.Find("WarFog"));
        }

        [Fact]
        public void PathsRunOverTheAreaGraphAndNotAcrossBlocks()
        {
            TileMap map = OpenMap();
            // The route from area 1 to area 4 passes one middle area: three areas, both ends
            // included.
            List<Area> path = map.RequestPath((ushort)1, (ushort)4);
            Assert.Equal(3, path.Count);
            Assert.Equal(1, path[0].index);
            Assert.Equal(4, path[2].index);
            // The first waypoint is (16, 16) rather than the requested (10, 10), and the third is
            // (48, 48).
            List<IntVector2> points = map.RequestPath(new IntVector2(10, 10), new IntVector2(50, 50));
            Assert.Equal(new IntVector2(16, 16), points[0]);
            Assert.Equal(new IntVector2(48, 48), points[2]);
            // 64 equals |48 - 16| + |48 - 16|, the x and y spans between the first and third
            // waypoints.
            Assert.Equal(64, map.CalulateDistance(points));
            Assert.True(map.IsNeightbor(1, 2));
            Assert.False(map.IsNeightbor(1, 4));
            // RequestPathClosest runs all the way to the requested tile, and PathComplete accepts
            // the route for it.
            List<IntVector2> closest = map.RequestPathClosest(new IntVector2(10, 10), new IntVector2(50, 50));
            Assert.Equal(new IntVector2(50, 50), closest[closest.Count - 1]);
            Assert.True(map.PathComplete(closest, new IntVector2(50, 50)));
            // Two nearby tiles give a route made of just the two endpoints.
            Assert.Equal(new[] { new IntVector2(10, 10), new IntVector2(12, 14) },
                map.RequestPathClosest(new IntVector2(10, 10), new IntVector2(12, 14)));

            // With area 2 blocked the route from 4 to 1 goes through 3; blocking 3 as well leaves
            // an empty list, and unblocking 3 brings back a three-area route.
            map.SetAreaBlock(2, true);
            Assert.Equal(3, map.RequestPath((ushort)4, (ushort)1)[1].index);
            map.SetAreaBlock(3, true);
            Assert.Empty(map.RequestPath((ushort)1, (ushort)4));
            map.SetAreaBlock(3, false);
            Assert.Equal(3, map.RequestPath((ushort)1, (ushort)4).Count);
            Area first = map.mapData.GetAreaByIndex(1);
            first.ShowEdge();
            // ShowEdge draws a Line object with one vertex per outer edge point.
            Assert.Equal(first.GetOutEdgePoints().Count, GameObject.Find("Line").GetComponent<LineRenderer>().positionCount);
            List<IntVector2> edge = first.GetOrderedOutEdgePoints();
            // The ordered edge forms a chain in which every consecutive pair has a Distance2 of 1.
            for (int i = 1; i < edge.Count; i++) Assert.Equal(1, IntVector2.Distance2(edge[i - 1], edge[i]));
            map.SetOceanLink(4, false);
            Assert.True(map.mapData.GetAreaByIndex(4).linkOcean);
        }

        [Fact]
        public void PiersAndBridgesBecomeAreas()
        {
            TileMap map = OpenMap();
            // Called with nulls, Get returns the element data built while the map opened; elements
            // are keyed by y * 8192 + x.
            ConnectElementData data = ConnectElementData.Get(null, null);
            MapConnectElementBase pier = map.GetConnectElement(2 * 8192 + 20);
            Assert.Equal(65000, pier.index);
            // Key 2 * 8192 + 20 is tile (20, 2), the pier's centre; the pier's index is 65000, and
            // the element at (40, 2) has 64999.
            Assert.Equal(new IntVector2(20, 2), pier.center);
            Assert.Equal(64999, map.GetConnectElement(2 * 8192 + 40).index);

            // The index map is 8192 wide and 64 rows tall; only the first 64 columns of each row
            // are filled with area ids, and the rest stay 0.
            ushort[] indexMap = new ushort[8192 * 64];
            for (int y = 0; y < 64; y++)
                for (int x = 0; x < 64; x++)
                    indexMap[y * 8192 + x] = map.mapData.GetAreaAt(x, y, true);
            // DestroyIns drops the instance, so the next Get rebuilds it from the map data and
            // this index map.
            ConnectElementData.DestroyIns();
            data = ConnectElementData.Get(map.mapData, indexMap);
            Pier newPier = (Pier)data.GetElement(2 * 8192 + 20);
            Bridge bridge = (Bridge)data.GetElement(2 * 8192 + 40);
            Assert.Equal(AreaType.N, newPier.type);
            Assert.Equal(AreaType.M, bridge.type);
            // The rebuilt pier is registered in the map data as area 65000, and area 1 sees it as
            // a neighbour; the bridge joins area 2 and the pier.
            Assert.Same(newPier, map.mapData.GetAreaByIndex(65000));
            Assert.True(map.mapData.GetAreaByIndex(1).IsNeightbor(65000));
            Assert.True(bridge.IsNeightbor(2));
            Assert.True(bridge.IsNeightbor(65000));
            // Connect and DeConnect toggle the bridge's link flag; connecting the pier sets
            // linkOcean, and its only connect point is its centre.
            bridge.Connect(map);
            Assert.True(bridge.link);
            bridge.DeConnect(map);
            Assert.False(bridge.link);
            newPier.Connect(map);
            Assert.True(newPier.linkOcean);
            Assert.Equal(new[] { new IntVector2(20, 2) }, newPier.GetConnectPoints().ToArray());

            // Elements on tiles that belong to no area still load.
            ConnectElementData.DestroyIns();
            data = ConnectElementData.Get(map.mapData, new ushort[8192 * 64]);
            Assert.Equal(AreaType.M, data.GetElement(2 * 8192 + 40).type);
        }

        [Fact]
        public void NavMeshSitesAndLinksFollowTheAreas()
        {
            // The NavMesh counters are global, so the test measures against their values from
            // before the map opens.
            int data = NavMesh.DataCount, links = NavMesh.LinkCount;
            TileMap map = OpenMap();
            Assert.NotNull(map.navMeshMgr);
            // Opening the map adds four data items and four links.
            Assert.Equal(data + 4, NavMesh.DataCount);
            Assert.Equal(links + 4, NavMesh.LinkCount);
            // Removing area 1's site takes away one data item and two links; adding it back
            // restores the links.
            map.navMeshMgr.RemoveSite(map.mapData.GetAreaByIndex(1));
            Assert.Equal(data + 3, NavMesh.DataCount);
            Assert.Equal(links + 2, NavMesh.LinkCount);
            map.navMeshMgr.AddSite(map.mapData.GetAreaByIndex(1));
            Assert.Equal(links + 4, NavMesh.LinkCount);
            // A point-to-point link stays valid until DeConnectPoint2Point invalidates it.
            NavMeshDataInstance point = map.navMeshMgr.ConnectPoint2Point(new IntVector2(1, 1), new IntVector2(5, 5));
            Assert.True(point.valid);
            map.navMeshMgr.DeConnectPoint2Point(point);
            Assert.False(point.valid);
            // Removing all four sites brings the data count back to its starting value.
            foreach (ushort id in new ushort[] { 1, 2, 3, 4 }) map.navMeshMgr.RemoveSite(map.mapData.GetAreaByIndex(id));
            Assert.Equal(data, NavMesh.DataCount);
        }

        [Fact]
        public void MapBitmapsAndColours()
        {
            // A Launcher object exists before InitPath runs; this test runs no frames before
            // reading the bitmaps.
            new GameObject("Launcher").AddComponent<Civilization.Launch.Launcher>();
            Civilization.Launch.Define.TileMapResDefine.InitPath();
            // The pixels are cached once per run, so the test writes into the cache.
            SplatsMap.GetPixels()[60 * 64 + 3] = LayerSetting.E_River_Color;
            SplatsMap.PreProcess();
            // GetFlag flips rows, so (3, 3) reads row 63 - 3 = 60, while GetFlagFlip reads row 60
            // directly; column 4 stays 0, and a negative column gives 0.
            Assert.Equal((byte)LayerSetting.LayerType.RiverType, SplatsMap.GetFlag(3, 3));
            Assert.Equal((byte)LayerSetting.LayerType.RiverType, SplatsMap.GetFlagFlip(3, 60));
            Assert.Equal(0, SplatsMap.GetFlag(4, 3));
            Assert.Equal(0, SplatsMap.GetFlag(-1, 3));
            Assert.Equal(64, CountryMap.GetTexture().width);
            Assert.Equal(Color.clear, CountryMap.GetPixel(1, 1));

            Assert.Equal(Climate.Subtropical, ClimateColor.GetClimate(ClimateColor.C_Subtropical));
            // A colour that is not in the climate table maps to Climate.None.
            Assert.Equal(Climate.None, ClimateColor.GetClimate(Color.red));
            Assert.Equal(LayerSetting.E_Hill_Color, LayerSetting.GetLayerColor(LayerSetting.TypeEnum.Hill));
            Assert.Equal(LayerSetting.E_Swamp_Color, LayerSetting.GetLayerColor(LayerSetting.TypeEnum.Swamp));
            Assert.False(LayerSetting.IsWalkableLayer(LayerSetting.TypeEnum.Mountain));
            Assert.True(LayerSetting.IsWalkableLayer(LayerSetting.TypeEnum.Grass));
            Assert.Equal("Label", LayerSetting.GetRenderLayerName(19));
            Assert.Equal("Terrain", LayerSetting.GetRenderLayerName(3));
            // Rectangles that touch at x = 10 count as intersecting; a gap of one unit at x = 11
            // does not.
            Assert.True(FMathf.RectIntersectrect(new Rect(0, 0, 10, 10), new Rect(10, 0, 5, 5)));
            Assert.False(FMathf.RectIntersectrect(new Rect(0, 0, 10, 10), new Rect(11, 0, 5, 5)));
            // The channels are packed R, G, B, A from the high byte down: 1 becomes 0xFF and 0.5
            // becomes 0x7F, giving 0xFF7F00FF.
            Assert.Equal(0xFF7F00FFu, FMathf.Color2Int(new Color(1f, 0.5f, 0f, 1f)));
            Assert.True(FMathf.RGBEqual(FMathf.Int2Color(FMathf.Color2Int(LayerSetting.E_Hill_Color)), LayerSetting.E_Hill_Color));
        }

        [Fact]
        public void LinesKeepBothEnds()
        {
            // A shallow line gets one point per column: x runs from 0 to 5, six points with both
            // ends included.
            List<IntVector2> line = Bresenham.Line(new IntVector2(0, 0), new IntVector2(5, 2));
            Assert.Equal(new IntVector2(0, 0), line[0]);
            Assert.Equal(new IntVector2(5, 2), line[line.Count - 1]);
            Assert.Equal(6, line.Count);
            // A vertical line from y = 7 down to y = 3 gives five points, one per row, and passes
            // through (2, 5).
            List<IntVector2> steep = Bresenham.Line(new Vector2(2, 7), new Vector2(2, 3));
            Assert.Equal(5, steep.Count);
            Assert.Contains(new IntVector2(2, 5), steep);
        }

        [Fact]
        public void ResourcesPlacedAtRandomInAnArea()
        {
            ResGenerator gen = new GameObject("gen").AddComponent<ResGenerator>();
            // Two resources of equal weight, and ResRatioInArea at 1; one frame runs before
            // Product is called.
            gen.resConfig = new[] { new ResGenerator.ResInfo { Id = 3, level = 2, Weight = 0.5f }, new ResGenerator.ResInfo { Id = 7, level = 1, Weight = 0.5f } };
            gen.ResRatioInArea = 1f;
            Frames(1);
            List<IntVector2> tiles = new List<IntVector2>();
            for (int x = 0; x < 20; x++) tiles.Add(new IntVector2(x, 0));
            Random.InitState(7);
            // Reseeding with 7 before each call makes the two results identical.
            short[] first = gen.Product(tiles, new IntVector2(0, 0));
            Random.InitState(7);
            Assert.Equal(first, gen.Product(tiles, new IntVector2(0, 0)));
            // Even with a ratio of 1, tile 1 of the row gets no resource.
            Assert.Equal(0, first[1]);
            // Each entry is 0 or Id << 8 | level: 3 << 8 | 2 = 770 and 7 << 8 | 1 = 1793, and both
            // values appear.
            Assert.All(first, r => Assert.Contains((int)r, new[] { 0, (3 << 8) | 2, (7 << 8) | 1 }));
            Assert.Contains((short)((3 << 8) | 2), first);
            Assert.Contains((short)((7 << 8) | 1), first);
            gen.ResRatioInArea = 0f;
            Assert.All(gen.Product(tiles, new IntVector2(-50, 0)), r => Assert.Equal(0, r));
        }

        [Fact]
        public void MapTools()
        {
            GameObject mapGo = new GameObject("minimap");
            mapGo.AddComponent<RectTransform>();
            DragableMap drag = mapGo.AddComponent<DragableMap>();
            drag.minX = -100; drag.maxX = 100; drag.minY = -100; drag.maxY = 100;
            List<Vector2> centres = new List<Vector2>();
            drag.SetOnMapCenterHandler = p => centres.Add(p);
            PointerEventData data = new PointerEventData(null) { delta = new Vector2(8, 0) };
            // A drag delta of (8, 0) moves the map by exactly that after one frame.
            drag.OnBeginDrag(data);
            drag.OnDrag(data);
            Frames(1);
            Assert.Equal(new Vector2(8, 0), ((RectTransform)mapGo.transform).anchoredPosition);
            // Ending the drag with a delta of 200 moves the map further; after 20 frames x is held
            // at maxX 100, and the centre handler last reports (100, 0).
            drag.OnEndDrag(new PointerEventData(null) { delta = new Vector2(200, 0) });
            Frames(20);
            Assert.Equal(100f, ((RectTransform)mapGo.transform).anchoredPosition.x);
            Assert.Equal(new Vector2(100, 0), centres[centres.Count - 1]);

            TextureToMesh fan = new GameObject("fan").AddComponent<TextureToMesh>();
            fan.transform.position = new Vector3(1, 0, 0);
            fan.Points.Add(new Vector3(0, -0.5f, 0));
            // The triangles fan out from vertex 0 (0, 1, 2 then 0, 2, 3); vertex 0 is the added
            // point shifted by the object's position, (0 + 1, -0.5, 0).
            Mesh mesh = fan.ToMesh();
            Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, mesh.triangles);
            Assert.Equal(new Vector3(1, -0.5f, 0), mesh.vertices[0]);

            GameObject fx = new GameObject("fx");
            GameObject child = new GameObject("child");
            child.transform.SetParent(fx.transform);
            MeshRenderer mr = child.AddComponent<MeshRenderer>();
            SkinnedMeshRenderer skin = child.AddComponent<SkinnedMeshRenderer>();
            MeshDeep deep = fx.AddComponent<MeshDeep>();
            // Setting Layer on the parent sets the sorting layer of both renderers on its child.
            deep.Layer = "Effect";
            Assert.Equal("Effect", mr.sortingLayerName);
            Assert.Equal("Effect", skin.sortingLayerName);

            // After Init the language folder is English, and the UI string path is built from it.
            ResourceDefineForEditor.Init();
            Assert.Equal("English", ResourceDefineForEditor.GetLanguagePathName());
            Assert.Equal("Languages/English/Language/UIString.txt", ResourceDefineForEditor.UIStringPath);
        }
    }
}
