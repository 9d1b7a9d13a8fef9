/*
 * Turns a set of integer seed points into a linked Voronoi graph and draws it into textures. Build
 * resets the lists and runs the Voronoi library over a rectangle the size of the map. BuildGraph
 * then creates one Center per seed, one Corner per distinct vertex and one graphs.Edge per library
 * edge, and links them to each other. BuildNoisyEdge gives each edge that has two corners a jagged
 * pixel path. RastRegion and RastLine read the Center points and edge paths to paint textures, so
 * they only produce output after Build.
 */
using UnityEngine;
using System.Collections.Generic;
using Delaunay;
using Delaunay.Geo;
using graphs;
using System.Linq;

public class VoronoiRegions : ScriptableObject
{
    public List<Center> centers;
    public List<Corner> corners;
    public List<graphs.Edge> edges;
    
    /// <summary>
    /// Cleared at the start of RastRegion; no method in this class adds entries.
    /// </summary>
    private Dictionary<string, Color> cityColorMap = new Dictionary<string, Color>();
    /// <summary>
    /// Set by Build and read by findCorner to flag corners lying exactly on the right or top edge.
    /// </summary>
    private int mapWidth;
    private int mapHeight;
    
    /// <summary>
    /// minLength is passed straight to NoisyEdge.Build for every edge. The Voronoi object is
    /// disposed only after BuildGraph has read its edges.
    /// </summary>
    public void Build(List<IntVector2> points, int w, int h, int minLength)
    {
        mapWidth = w;
        mapHeight = h;

        // Reset must run before BuildGraph, which appends to the lists and numbers new items by
        // the current list counts.
        Reset();

        List<Vector2> voroPoints = new List<Vector2>();

        for (int i = 0; i < points.Count; i++)
        {
            voroPoints.Add(points[i].ToFloat());
        }

        Voronoi v = new Voronoi(voroPoints, null, new Rect(0, 0, w, h));
        
        BuildGraph(voroPoints, v);
        BuildNoisyEdge(minLength);

        v.Dispose();
    }

    //清空数据
    public void Reset()
    {
        // Links inside each old edge, center and corner are cut before the lists are emptied, so
        // old objects no longer reference the old graph. A first call, with null lists, skips this
        // and only allocates empty lists below.
        if (edges != null)
        {
            foreach (graphs.Edge edge in edges)
            {
                edge.d0 = edge.d1 = null;
                edge.v0 = edge.v1 = null;
            }
            edges.Clear();
        }

        if (centers != null)
        {
            foreach (Center center in centers)
            {
                center.neighbors.Clear();
                center.corners.Clear();
                center.borders.Clear();
            }
            centers.Clear();
        }

        if (corners != null)
        {
            foreach (Corner corner in corners)
            {
                corner.adjacent.Clear();
                corner.touches.Clear();
                corner.protrudes.Clear();
                corner.downslope = null;
                corner.watershed = null;
            }
            corners.Clear();
        }

        if (edges == null)
        {
            edges = new List<graphs.Edge>();
        }

        if (centers == null)
        {
            centers = new List<Center>();
        }

        if (corners == null)
        {
            corners = new List<Corner>();
        }
    }

    /// <summary>
    /// Set-style append: null is ignored, and an item already present (found by IndexOf, a linear
    /// scan) is not added twice. addCenter below does the same for centers.
    /// </summary>
    private static System.Action<List<Corner>, Corner> addCorner = (v, x) =>
    {
        if (x != null && v.IndexOf(x) < 0)
        {
            v.Add(x);
        }
    };

    private static System.Action<List<Center>, Center> addCenter = (v, x) =>
    {
        if (x != null && v.IndexOf(x) < 0)
        {
            v.Add(x);
        }
    };

    public void BuildGraph(List<Vector2> points, Voronoi voronoi)
    {
        // imap maps each seed's exact Vector2 to its Center so that library edges can be tied back
        // to sites. With duplicate seeds, the later Center replaces the earlier one in the map
        // while both stay in centers.
        var imap = new Dictionary<Vector2, Center>();
        var libEdges = voronoi.Edges();

        //创建中心地块
        foreach (Vector2 p in points)
        {
            Center c = new Center();
            c.index = centers.Count;
            c.point = p;
            c.neighbors = new List<Center>();
            c.borders = new List<graphs.Edge>();
            c.corners = new List<Corner>();
            centers.Add(c);
            imap[p] = c;
        }

        foreach (var c in centers)
        {
            voronoi.Region(c.point);
        }

        // _cornerMap buckets corners by the integer part of x, so a lookup scans only three
        // buckets instead of every corner.
        var _cornerMap = new Dictionary<int, List<Corner>>();
        System.Func<Vector2, Corner> findCorner = (point) =>
        {
            // A zero vector is treated as no vertex and yields a null corner; callers check for
            // null throughout.
            if (point == Vector2.zero)
            {
                return null;
            }

            // Searching buckets x-1 to x+1 catches a matching vertex whose x truncates to a
            // neighbouring integer. Points closer than 0.001 (squared distance under 1e-6) count
            // as the same corner: (10.9996, 5) finds an existing corner at (11, 5) in bucket 11
            // because dx squared is 1.6e-7.
            for (var x = (int) point.x - 1; x <= (int) point.x + 1; x += 1)
            {
                if (_cornerMap.ContainsKey(x))
                {
                    for (var i = 0; i < _cornerMap[x].Count; i += 1)
                    {
                        var q = _cornerMap[x][i];
                        var dx = point.x - q.point.x;
                        var dy = point.y - q.point.y;
                        if (dx * dx + dy * dy < 1e-6f)
                        {
                            return q;
                        }
                    }
                }
            }
            // With no match, a new Corner is registered in both corners and its bucket; its index
            // is its position in corners.
            var bucket = (int)point.x;
            if (!_cornerMap.ContainsKey(bucket))
            {
                _cornerMap.Add(bucket, null);
            }
            if (_cornerMap[bucket] == null)
            {
                _cornerMap[bucket] = new List<Corner>();
            }
            var q2 = new Corner();
            q2.index = corners.Count;
            corners.Add(q2);
            q2.point = point;
            // border holds only for points exactly on x = 0, x = mapWidth, y = 0 or y = mapHeight,
            // the sides of the rectangle given to the Voronoi.
            q2.border = (point.x == 0 || point.x == mapWidth || point.y == 0 || point.y == mapHeight);
            q2.touches = new List<Center>();
            q2.protrudes = new List<graphs.Edge>();
            q2.adjacent = new List<Corner>();
            _cornerMap[bucket].Add(q2);
            return q2;
        };

        foreach (var libEdge in libEdges)
        {
            var dedge = libEdge.DelaunayLine();
            var vedge = libEdge.VoronoiEdge();

            var edge = new graphs.Edge();
            // Every library edge gets a graphs.Edge, even one with a missing vertex, so edge
            // indices follow the library's edge order.
            edge.index = edges.Count;
            edge.river = 0;
            edges.Add(edge);

            // The midpoint is only set when both vertices are nonzero; otherwise it keeps its
            // default.
            if (vedge.p0 != Vector2.zero && vedge.p1 != Vector2.zero)
            {
                if (vedge.p0 == null) vedge.p0 = Vector2.zero;
                if (vedge.p1 == null) vedge.p1 = Vector2.zero;
                edge.midpoint = Vector2.Lerp(vedge.p0.Value, vedge.p1.Value, 0.5f);
            }

            edge.v0 = findCorner(vedge.p0.Value);
            edge.v1 = findCorner(vedge.p1.Value);
            // DelaunayLine endpoints are the two seed sites the edge separates, found through
            // imap.
            edge.d0 = imap[dedge.p0.Value];
            edge.d1 = imap[dedge.p1.Value];

            // borders and protrudes are appended without a duplicate check, while the neighbour,
            // adjacency, corner and touch lists below go through addCenter or addCorner and stay
            // unique.
            if (edge.d0 != null)
            {
                edge.d0.borders.Add(edge);
            }

            if (edge.d1 != null)
            {
                edge.d1.borders.Add(edge);
            }

            if (edge.v0 != null)
            {
                edge.v0.protrudes.Add(edge);
            }

            if (edge.v1 != null)
            {
                edge.v1.protrudes.Add(edge);
            }

            if (edge.d0 != null && edge.d1 != null)
            {
                addCenter(edge.d0.neighbors, edge.d1);
                addCenter(edge.d1.neighbors, edge.d0);
            }

            if (edge.v0 != null && edge.v1 != null)
            {
                addCorner(edge.v0.adjacent, edge.v1);
                addCorner(edge.v1.adjacent, edge.v0);

            }

            if (edge.d0 != null)
            {
                addCorner(edge.d0.corners, edge.v0);
                addCorner(edge.d0.corners, edge.v1);
            }

            if (edge.d1 != null)
            {
                addCorner(edge.d1.corners, edge.v0);
                addCorner(edge.d1.corners, edge.v1);
            }

            if (edge.v0 != null)
            {
                addCenter(edge.v0.touches, edge.d0);
                addCenter(edge.v0.touches, edge.d1);
            }

            if (edge.v1 != null)
            {
                addCenter(edge.v1.touches, edge.d0);
                addCenter(edge.v1.touches, edge.d1);
            }
        }
    }

    //构建锯齿边线
    public void BuildNoisyEdge(int minLength)
    {
        // Edges without two corners get no path. edgeIndexList is per center, so an edge shared by
        // two centers is built once from each, and the later pass replaces its path0, path1 and
        // path.
        foreach (var center in centers)
        {
            List<int> edgeIndexList = new List<int>();
            foreach (var edge in center.borders)
            {
                if (edge.v0 == null || edge.v1 == null) continue;

                if (edgeIndexList.Contains(edge.index))
                {
                    continue;
                }
                edgeIndexList.Add(edge.index);
                // NoisyEdge.Build leaves its result in NoisyEdge.path0 and path1, which are
                // rasterized and copied with ToList before the next edge's Build.
                NoisyEdge.Build(edge, minLength);
                List<IntVector2> pointList = new List<IntVector2>();
                // path holds the pixels of path0 followed by those of path1.
                RastPath(NoisyEdge.path0, pointList);
                RastPath(NoisyEdge.path1, pointList);
                edge.path0 = NoisyEdge.path0.ToList();
                edge.path1 = NoisyEdge.path1.ToList();
                edge.path = pointList;
            }
        }
    }

    //光栅化区域数据
    public void RastRegion(Texture2D tex, bool randomAreaColor)
    {
        int width = tex.width;
        int height = tex.height;

        // Each center's index is packed into red and green as base-256 digits. Red carries index %
        // 256 and green index / 256, each divided by 256, so up to 65536 centers get distinct
        // colors.
        int regionArrayWidth = 256;
        int index = 0;

        cityColorMap.Clear();

        for (int i = 0; i < centers.Count; ++i)
        {
            Center center = centers[i];
            index = center.index;

            int indexX = index % regionArrayWidth;
            int indexY = index / regionArrayWidth;

            float r = (float)indexX / regionArrayWidth;
            float g = (float)indexY / regionArrayWidth;
            float b = 1;
            float a = 1;

            Color color;

            color = new Color();

            if (!randomAreaColor)
            {
                // Adding half a step (1/512) puts the value in the middle of its 1/256 band. For
                // index 300: indexX is 44 and indexY is 1, so red is 44/256 + 1/512 ≈ 0.1738 and
                // green is 1/256 + 1/512 ≈ 0.0059.
                color.r = r + 1 / (2.0f * regionArrayWidth);
                color.g = g + 1 / (2.0f * regionArrayWidth);
                color.b = 1;
                color.a = 1;
            }
            else
            {
                // In random mode each center gets an arbitrary opaque color, so the index can't be
                // read back from the texture.
                color.r = (Random.Range(0, 1.0f));
                color.g = (Random.Range(0, 1.0f));
                color.b = (Random.Range(0, 1.0f));
                color.a = 1;
            }

            for (int p = 0; p < center.points.Count; ++p)
            {
                IntVector2 point = center.points[p];
                // Rows are flipped (height - y - 1) so point y = 0 lands on the texture's top row,
                // since Texture2D row 0 is the bottom.
                tex.SetPixel(point.x, height - point.y - 1, color);
            }
        }

        // Apply uploads all SetPixel changes at once; pixels not covered by any center's points
        // keep their previous color.
        tex.Apply();
    }

    //光栅化细描边
    public void RastLine(Texture2D tex)
    {
        // Every pixel is first set to transparent black, so the result holds only the lines.
        if (tex == null) return;

        Color c0 = new Color(0, 0, 0, 0);

        for (int i = 0; i < tex.width; i++)
        {
            for (int j = 0; j < tex.height; j++)
            {
                tex.SetPixel(i, j, c0);
            }
        }


        Color color = new Color(0.5f, 0.5f, 0.5f, 1);
        // Unlike BuildNoisyEdge, this list spans all centers, so a shared edge is drawn only once.
        var edgeIndexList = new List<int>();
        foreach (var center in centers)
        {
            var centerPoint = new IntVector2(center.point);
            int x = 0;
            int y = 0;
            foreach (var edge in center.borders)
            {
                if (edge.v0 == null || edge.v1 == null) continue;

                if (edgeIndexList.Contains(edge.index))
                {
                    continue;
                }
                edgeIndexList.Add(edge.index);

                for (int k = 0; k < edge.path.Count; k++)
                {
                    x = edge.path[k].x;
                    y = edge.path[k].y;

                    // Coordinates past the last column or row are pulled back onto it; path points
                    // are written without the y flip that RastRegion uses.
                    if (x >= tex.width)
                    {
                        x = tex.width - 1;
                    }
                    if (y >= tex.height)
                    {
                        y = tex.height - 1;
                    }

                    tex.SetPixel(x, y, color);
                }
            }
        }
        tex.Apply();
    }

    /// <summary>
    /// Appends to the caller's list and returns it. A path of zero or one point adds nothing; n
    /// points give n-1 Bresenham segments.
    /// </summary>
    public List<IntVector2> RastPath(List<Vector2> path, List<IntVector2> points)
    {
        for (var i = 0; i < path.Count; i += 1)
        {
            if (i >= path.Count - 1)
            {
                break;
            }
            List<IntVector2> pointArr = Bresenham.Line(path[i], path[i + 1]);
            points.AddRange(pointArr);
        }
        return points;
    }
}
