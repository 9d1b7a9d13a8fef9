/*
 * Builds walkable NavMesh patches at runtime: one small square per map area, joined by
 * bidirectional links to neighbouring areas already present, plus separate point-to-point
 * connections. AddSite and RemoveSite keep navMeshDataMap and navMeshLinkMap in step, so each
 * neighbour link is made by whichever area of the pair is added second and dropped by whichever is
 * removed first. ConnectPoint2Point returns the data instance that must later go to
 * DeConnectPoint2Point, which uses pointLinkMap to remove the matching link.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class NavMeshManager
{
    /// <summary>
    /// Multiplier for pair keys, the larger area index times this plus the smaller one, so areas 7
    /// and 3 give 455003 whichever is added first.
    /// </summary>
    private static int MaxAreaCount = 65000;
    private Dictionary<int, NavMeshLinkInstance> navMeshLinkMap = new Dictionary<int, NavMeshLinkInstance>();
    private Dictionary<ushort, NavMeshDataInstance> navMeshDataMap = new Dictionary<ushort, NavMeshDataInstance>();
    private Dictionary<NavMeshDataInstance, NavMeshLinkInstance> pointLinkMap = new Dictionary<NavMeshDataInstance, NavMeshLinkInstance>();

    /// <summary>
    /// Build settings for agent type ID 0, and a source list shared by every AddSite call, which
    /// clears it before each build.
    /// </summary>
    static NavMeshBuildSettings defaultBuildSettings = NavMesh.GetSettingsByID(0);
    static List<NavMeshBuildSource> sources = new List<NavMeshBuildSource>();
    public NavMeshManager()
    {
    }

    public void AddSite(Area area)
    {
        if (area == null)
        {
            return;
        }

        // An area already present is ignored, so repeated calls never rebuild its patch or
        // duplicate its links.
        if (navMeshDataMap.ContainsKey(area.index))
        {
            return;
        }
        TileMap tileMap = TileMap.list[0];
        // Area centres are 2D and map onto the x/z ground plane at height 0.
        Vector3 sourcePos = new Vector3(area.center.x, 0, area.center.y);

        NavMeshBuildSource source = new NavMeshBuildSource();
        source.shape = NavMeshBuildSourceShape.Mesh;
        // A 4-unit square centred on the area, in world coordinates because the transform is
        // identity.
        source.sourceObject = BuildPointMesh(sourcePos, 2f);
        source.area = 0;
        source.transform = Matrix4x4.identity;
        sources.Clear();
        sources.Add(source);

        //link neighbors
        if (area.neightbors != null)
        {
            for (int i = 0; i < area.neightbors.Count; i++)
            {
                ushort toId = area.neightbors[i];
                // Only neighbours already added get a link here, and a neighbour added later makes
                // the link from its own side.
                if (navMeshDataMap.ContainsKey(toId))
                {
                    Area toArea = tileMap.mapData.GetAreaByIndex(toId);
                    int key = 0;
                    if (area.index > toId)
                    {
                        key = area.index * MaxAreaCount + area.neightbors[i];
                    }
                    else
                    {
                        key = toId * MaxAreaCount + area.index;
                    }
                    // The symmetric key stops a second link being made for the same pair.
                    if (!navMeshLinkMap.ContainsKey(key))
                    {
                        NavMeshLinkInstance linkInstance = NavMesh.AddLink(new NavMeshLinkData
                        {
                            startPosition = sourcePos,
                            endPosition = new Vector3(toArea.center.x, 0, toArea.center.y),
                            bidirectional = true,
                            width = 2f
                        });
                        navMeshLinkMap.Add(key, linkInstance);
                    }
                }
            }
        }

        // These bounds are local to sourcePos passed below, so they form a 20-unit cube around the
        // area centre that encloses the square.
        Bounds bounds = new Bounds(new Vector3(0, 0, 0), new Vector3(20f, 20f, 20f));
        NavMeshData navMeshData = NavMeshBuilder.BuildNavMeshData(defaultBuildSettings, sources, bounds, sourcePos, Quaternion.identity);
        NavMeshDataInstance navMeshDataInstance = NavMesh.AddNavMeshData(navMeshData);
        navMeshDataMap.Add(area.index, navMeshDataInstance);
    }
    public void RemoveSite(Area area)
    {
        if (area == null)
        {
            return;
        }
        if (!navMeshDataMap.ContainsKey(area.index))
        {
            return;
        }
        if (navMeshDataMap.ContainsKey(area.index))
        {
            //RemoveLink
            if (area.neightbors != null)
            {
                for (int i = 0; i < area.neightbors.Count; i++)
                {
                    ushort toId = area.neightbors[i];
                    // A link exists only while both areas are present, so only neighbours still in
                    // the map can hold one to remove.
                    if (navMeshDataMap.ContainsKey(toId))
                    {
                        int key = 0;
                        if (area.index > toId)
                        {
                            key = area.index * MaxAreaCount + area.neightbors[i];
                        }
                        else
                        {
                            key = toId * MaxAreaCount + area.index;
                        }
                        if (navMeshLinkMap.ContainsKey(key))
                        {
                            NavMeshLinkInstance linkData = navMeshLinkMap[key];
                            NavMesh.RemoveLink(linkData);
                            navMeshLinkMap.Remove(key);
                        }
                    }
                }
            }



            NavMeshDataInstance navMeshData = navMeshDataMap[area.index];
            NavMesh.RemoveNavMeshData(navMeshData);
            navMeshDataMap.Remove(area.index);
        }
    }

    public NavMeshDataInstance ConnectPoint2Point(IntVector2 start, IntVector2 end)
    {
        TileMap tileMap = TileMap.list[0];
        Vector3 startV3 = new Vector3(start.x, 0, start.y);
        Vector3 endV3 = new Vector3(end.x, 0, end.y);
        NavMeshBuildSource source = new NavMeshBuildSource();
        source.shape = NavMeshBuildSourceShape.Mesh;
        source.sourceObject = BuildPointMesh(startV3, 1.5f);
        source.area = 0;
        source.transform = Matrix4x4.identity;
        List<NavMeshBuildSource> sources = new List<NavMeshBuildSource>();
        sources.Add(source);
        // The link runs from start to end, while the mesh below is built only around start, with
        // half-size 1.5.
        NavMeshLinkInstance linkInstance = NavMesh.AddLink(new NavMeshLinkData
        {
            startPosition = startV3,
            endPosition = endV3,
            bidirectional = true,
            width = 2f
        });

        // A box a million units wide and 1000 high around the world origin, enclosing the square
        // wherever start lies within it.
        Bounds bounds = new Bounds(new Vector3(0, 0, 0)
                                       , new Vector3(1e+06f, 1000, 1e+06f));
        NavMeshData navMeshData = NavMeshBuilder.BuildNavMeshData(defaultBuildSettings, sources, bounds, Vector3.zero, Quaternion.identity);
        NavMeshDataInstance navMeshDataInstance = NavMesh.AddNavMeshData(navMeshData);
        // Keyed by the returned instance so DeConnectPoint2Point can find and remove this link.
        pointLinkMap[navMeshDataInstance] = linkInstance;
        return navMeshDataInstance;
    }
    public void DeConnectPoint2Point(NavMeshDataInstance navMeshDataIns)
    {
        NavMesh.RemoveNavMeshData(navMeshDataIns);
        NavMeshLinkInstance pointLink;
        // An instance that ConnectPoint2Point did not make has no entry, so only its data is
        // removed.
        if (pointLinkMap.TryGetValue(navMeshDataIns, out pointLink))
        {
            NavMesh.RemoveLink(pointLink);
            pointLinkMap.Remove(navMeshDataIns);
        }
    }

    /// <summary>
    /// Returns a flat square at height 0 spanning point ± size on x and z, split into two triangles
    /// along the v0–v3 diagonal, ignoring point.y; size 2 at (10,0,5) covers x 8 to 12 and z 3 to
    /// 7.
    /// </summary>
    private Mesh BuildPointMesh(Vector3 point, float size)
    {
        Vector3 v0 = new Vector3(point.x - size, 0, point.z + size);
        Vector3 v1 = new Vector3(point.x + size, 0, point.z + size);
        Vector3 v2 = new Vector3(point.x - size, 0, point.z - size);
        Vector3 v3 = new Vector3(point.x + size, 0, point.z - size);
        Mesh mesh = new Mesh()
        {
            vertices = new Vector3[] { v0, v1, v2, v3 },
            triangles = new int[] { 0, 3, 2, 0, 1, 3 }
        };
        return mesh;
    }
}
