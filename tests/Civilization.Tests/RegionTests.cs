/*
 * Checks the region pipeline on a 64 by 64 map seeded with five points. VoronoiRegions builds
 * centres, corners and edges with noisy paths from the seeds and rasterises them into textures.
 * RegionType claims seeds by colour on a region texture and splits them among its sub-regions by
 * colour on the country map. RegionClass then turns regions and sub-regions into lookup tables, a
 * clone and a byte stream, with BuildRelationshipMap run before any lookup. Each test builds its
 * own diagram through BuildRegions, and the tests that work on sub-regions set up the launcher and
 * TileMapResDefine.InitPath first.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Civilization.Tests
{
    public class RegionTests : EngineTest
    {
        // Seeds 0, 2 and 3 lie in the west half of the 64x64 region map, 1 and 4 in the east.
        private static readonly List<IntVector2> Seeds = new List<IntVector2>
        {
            new IntVector2(12, 10), new IntVector2(50, 14), new IntVector2(28, 30),
            new IntVector2(10, 52), new IntVector2(52, 50),
        };

        /// <summary>
        /// Builds the diagram from Seeds on a 64 by 64 grid; centre i comes from Seeds[i], as the
        /// first test checks.
        /// </summary>
        private static VoronoiRegions BuildRegions()
        {
            VoronoiRegions vr = ScriptableObject.CreateInstance<VoronoiRegions>();
            vr.Build(Seeds, 64, 64, 4);
            return vr;
        }

        [Fact]
        public void VoronoiRegionsLinkCentresCornersAndNoisyEdges()
        {
            VoronoiRegions vr = BuildRegions();
            Assert.Equal(Seeds.Count, vr.centers.Count);
            for (int i = 0; i < vr.centers.Count; i++) Assert.Equal(i, vr.centers[i].index);
            // Centres 0 and 2, at (12,10) and (28,30), are neighbours in both directions.
            Assert.Contains(vr.centers[2], vr.centers[0].neighbors);
            Assert.Contains(vr.centers[0], vr.centers[2].neighbors);
            Assert.Contains(vr.corners, c => c.border);
            // Each edge is in its first centre's borders and links its two centres as neighbours;
            // edges lacking an end corner stop there, since the corner and path checks need both
            // ends.
            foreach (graphs.Edge e in vr.edges)
            {
                Assert.Contains(e, e.d0.borders);
                Assert.Contains(e.d1, e.d0.neighbors);
                if (e.v0 == null || e.v1 == null) continue;
                Assert.Contains(e.v1, e.v0.adjacent);
                Assert.Contains(e.d0, e.v0.touches);
                // The noisy path is split at the midpoint: path0 runs from v0 to the midpoint,
                // path1 starts at v1, and each edge owns its path0 list instead of sharing the
                // static one.
                Assert.Equal(e.v0.point, e.path0[0]);
                Assert.Equal(e.midpoint, e.path0[e.path0.Count - 1]);
                Assert.Equal(e.v1.point, e.path1[0]);
                Assert.NotEmpty(e.path);
                Assert.NotSame(graphs.NoisyEdge.path0, e.path0);
            }

            Texture2D lines = new Texture2D(64, 64);
            // RastLine paints path pixels mid-grey and leaves the seed pixel (12,10) transparent;
            // the lookup coordinates are clamped to 63 to stay inside the texture.
            vr.RastLine(lines);
            graphs.Edge inner = vr.edges.Find(e => e.v0 != null && e.v1 != null && e.path.Count > 0);
            IntVector2 p = inner.path[0];
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), lines.GetPixel(Mathf.Min(p.x, 63), Mathf.Min(p.y, 63)));
            Assert.Equal(new Color(0, 0, 0, 0), lines.GetPixel(12, 10));

            // RastPath covers each segment of the polyline: (2,0) lies on the first segment and
            // (3,1) on the second, while a single point has no segment and gives an empty list.
            List<IntVector2> raster = vr.RastPath(new List<Vector2> { new Vector2(0, 0), new Vector2(3, 0), new Vector2(3, 2) }, new List<IntVector2>());
            Assert.Contains(new IntVector2(2, 0), raster);
            Assert.Contains(new IntVector2(3, 1), raster);
            Assert.Empty(vr.RastPath(new List<Vector2> { new Vector2(5, 5) }, new List<IntVector2>()));

            // Reset empties the centres and the edges.
            vr.Reset();
            Assert.Empty(vr.centers);
            Assert.Empty(vr.edges);
        }

        [Fact]
        public void RegionsClaimSeedsSubRegionsShareTheirPixelsAndTheTablesLookThemUp()
        {
            // The launcher and InitPath are set up before any sub-region work.
            new GameObject("Launcher").AddComponent<Civilization.Launch.Launcher>();
            Civilization.Launch.Define.TileMapResDefine.InitPath();
            Color west = new Color(0.2f, 0.4f, 0.6f, 1), east = new Color(0.8f, 0.4f, 0.2f, 1);
            Color north = new Color(1, 0, 0, 1), south = new Color(0, 1, 0, 1);
            Texture2D regionMap = new Texture2D(64, 64);
            Color[] country = CountryMap.GetPixels();
            for (int x = 0; x < 64; x++)
                for (int y = 0; y < 64; y++)
                {
                    // The region map splits at x 32: west colour on the left, east colour on the
                    // right.
                    regionMap.SetPixel(x, y, x < 32 ? west : east);
                    // Country pixels are kept bottom row first; y counts from the top here.
                    if (x >= 4 && x < 32) country[(63 - y) * 64 + x] = y < 32 ? north : south;
                }

            VoronoiRegions vr = BuildRegions();
            RegionClass rc = ScriptableObject.CreateInstance<RegionClass>();
            rc.Version = 3;
            RegionType westRegion = new RegionType { id = 1, name = "West", color = west, texture = regionMap };
            westRegion.subRegions.Add(new SubRegionType { id = 10, parent = 1, type = (int)TypeOfRegion.Normal, name = "North", color = north, points = new List<int>(), neighbors = new List<int> { 11 } });
            westRegion.subRegions.Add(new SubRegionType { id = 11, parent = 1, type = (int)TypeOfRegion.Lake, name = "South", color = south, points = new List<int>(), neighbors = new List<int>() });
            RegionType eastRegion = new RegionType { id = 2, name = "East", color = east, texture = regionMap };
            rc.regions.Add(westRegion);
            rc.regions.Add(eastRegion);

            // CollectPoints keeps the indexes of seeds whose region-map pixel has the region's
            // colour: seeds at x 12, 28 and 10 are west, those at 50 and 52 east.
            westRegion.CollectPoints(Seeds);
            eastRegion.CollectPoints(Seeds);
            Assert.Equal(new List<int> { 0, 2, 3 }, westRegion.points);
            Assert.Equal(new List<int> { 1, 4 }, eastRegion.points);

            List<SubRegionType> failed = new List<SubRegionType>();
            // Sub-regions take seeds by country colour: seeds 0 and 2 have y 10 and 30, below 32,
            // so they are North; seed 3 at y 52 is South.
            westRegion.AllocPointsForSubRegion(Seeds, vr, 64, 64, failed, new Dictionary<int, SubRegionType>());
            Assert.Empty(failed);
            Assert.Equal(new List<int> { 0, 2 }, westRegion.subRegions[0].points);
            Assert.Equal(new List<int> { 3 }, westRegion.subRegions[1].points);
            Assert.True(westRegion.subRegions[0].genState);
            // Each pixel of the north block goes to the nearer of its two cities.
            Assert.Contains(new IntVector2(8, 4), vr.centers[0].points);
            // (30,28) is about 2.8 from seed 2 at (28,30) and about 25.5 from seed 0 at (12,10),
            // so it goes to centre 2.
            Assert.Contains(new IntVector2(30, 28), vr.centers[2].points);
            Assert.DoesNotContain(new IntVector2(30, 28), vr.centers[0].points);
            Assert.Equal("North", vr.centers[2].parentName);
            // (10,60) lies in the south block and goes to seed 3 at (10,52).
            Assert.Contains(new IntVector2(10, 60), vr.centers[3].points);

            Texture2D named = new Texture2D(64, 64);
            // Rows are read as 63 - y, as with the country map. For centre 2 the red channel is
            // 2/256 plus half of 1/256, green is half of 1/256 and blue is 1.
            vr.RastRegion(named, false);
            Color c2 = named.GetPixel(30, 63 - 28);
            Assert.Equal(2 / 256f + 1 / 512f, c2.r, 5);
            Assert.Equal(1 / 512f, c2.g, 5);
            Assert.Equal(1f, c2.b);

            // The west texture paints the North and South pixels the same opaque colour and leaves
            // the east seed's pixel clear.
            Texture2D painted = westRegion.GenTexture2D(64, 64, vr, null);
            Assert.Equal(painted.GetPixel(8, 4), painted.GetPixel(10, 60));
            Assert.Equal(1f, painted.GetPixel(8, 4).a);
            Assert.Equal(Color.clear, painted.GetPixel(50, 14));

            // Building the map twice leaves the same tables, as the counts below show.
            rc.BuildRelationshipMap();
            rc.BuildRelationshipMap();
            Assert.Same(eastRegion, rc.GetRegion(2));
            Assert.Null(rc.GetRegion(9));
            // Area lookups go through the sub-region: area 2 is in North (Normal), area 3 in South
            // (Lake), and area 1 is in no sub-region and gives None; unknown IDs give None or -1,
            // area 4 gives parent 0, and GetSubRegion throws on an unknown ID.
            Assert.Equal(TypeOfRegion.Normal, rc.GetAreaRegionType(2));
            Assert.Equal(TypeOfRegion.Lake, rc.GetAreaRegionType(3));
            Assert.Equal(TypeOfRegion.None, rc.GetAreaRegionType(1));
            Assert.Equal(TypeOfRegion.None, rc.GetSubRegionType(99));
            Assert.Equal(1, rc.GetSubRegionParent(11));
            Assert.Equal(-1, rc.GetSubRegionParent(99));
            Assert.Equal(10, rc.GetAreaParent(0));
            Assert.Equal(0, rc.GetAreaParent(4));
            Assert.Equal(2, rc.GetSubRegions().Count);
            Assert.Equal(new List<ushort> { 0, 2 }, rc.GetSubRegionAreaIDs(10));
            Assert.Equal(new[] { "West", "East" }, rc.GetRegionNames());
            Assert.Throws<KeyNotFoundException>(() => rc.GetSubRegion(99));

            RegionClass copy = ScriptableObject.CreateInstance<RegionClass>();
            // Clone copies the point lists into new lists but leaves out the sub-regions.
            rc.Clone(copy);
            Assert.Equal(new List<int> { 0, 2, 3 }, copy.regions[0].points);
            Assert.NotSame(westRegion.points, copy.regions[0].points);
            Assert.Empty(copy.regions[0].subRegions);

            // The stream opens with the tag Version, the value of rc.Version, then 2, matching the
            // two regions; the later reads line up with West's three points, North's id 10 and
            // parent 1, its neighbour 11 and its areas 0 and 2.
            BinaryReader r = new BinaryReader(new MemoryStream(rc.GetBytes()));
            Assert.Equal("Version", r.ReadString());
            Assert.Equal(3, r.ReadInt32());
            Assert.Equal(2, r.ReadInt32());
            Assert.Equal(0, r.ReadByte());
            Assert.Equal(0, r.ReadByte());
            Assert.Equal(0, r.ReadUInt16());
            Assert.Equal(1, r.ReadUInt16());
            Assert.Equal(0, r.ReadUInt16());
            Assert.Equal(3, r.ReadInt32());
            r.ReadBytes(6);
            Assert.Equal(2, r.ReadInt32());
            r.ReadBytes(2);
            Assert.Equal(1, r.ReadUInt16());
            Assert.Equal(10, r.ReadUInt16());
            r.ReadUInt16();
            Assert.Equal(1, r.ReadInt32());
            Assert.Equal(11, r.ReadUInt16());
            Assert.Equal(2, r.ReadInt32());
            Assert.Equal(0, r.ReadUInt16());
            Assert.Equal(2, r.ReadUInt16());
        }

        [Fact]
        public void ASubRegionWithoutPixelsFailsAndAnAreaClaimedTwiceKeepsItsFirstOwner()
        {
            VoronoiRegions vr = BuildRegions();
            Color none = new Color(0.1f, 0.9f, 0.3f, 1);
            Texture2D regionMap = new Texture2D(64, 64);
            new GameObject("Launcher").AddComponent<Civilization.Launch.Launcher>();
            Civilization.Launch.Define.TileMapResDefine.InitPath();
            RegionType region = new RegionType { id = 5, texture = regionMap };
            // No seed is claimed for this sub-region's colour, so it lands in failed and keeps
            // genState false.
            SubRegionType empty = new SubRegionType { id = 50, color = none, points = new List<int>(), neighbors = new List<int>() };
            region.subRegions.Add(empty);
            region.CollectPoints(Seeds);
            List<SubRegionType> failed = new List<SubRegionType>();
            region.AllocPointsForSubRegion(Seeds, vr, 64, 64, failed, new Dictionary<int, SubRegionType>());
            Assert.Same(empty, Assert.Single(failed));
            Assert.False(empty.genState);

            RegionClass rc = ScriptableObject.CreateInstance<RegionClass>();
            RegionType a = new RegionType { id = 1 };
            // Area 7 is listed by both sub-regions; the first, 10, keeps it, while area 8 appears
            // only in 11.
            a.subRegions.Add(new SubRegionType { id = 10, type = 1, points = new List<int> { 7 } });
            a.subRegions.Add(new SubRegionType { id = 11, type = 2, points = new List<int> { 7, 8 } });
            rc.regions.Add(a);
            rc.BuildRelationshipMap();
            Assert.Equal(10, rc.GetAreaParent(7));
            Assert.Equal(11, rc.GetAreaParent(8));
        }
    }
}
