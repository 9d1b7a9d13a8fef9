// Stand-in for the mapgen2 graph port (namespace graphs): the centres, corners and edges of a
// Voronoi map, with the fields the game added (points, pointsDic, intPoint, parentName, path0,
// path1, path), and NoisyEdge, which subdivides an edge into a jagged path between its corners.
using System.Collections.Generic;
using UnityEngine;

namespace graphs
{
    public class Center
    {
        public int index;
        public Vector2 point;
        public bool water, ocean, coast, border;
        public List<Center> neighbors = new List<Center>();
        public List<Edge> borders = new List<Edge>();
        public List<Corner> corners = new List<Corner>();
        public List<IntVector2> points = new List<IntVector2>();
        public Dictionary<int, IntVector2> pointsDic = new Dictionary<int, IntVector2>();
        public IntVector2 intPoint;
        public string parentName;
    }

    public class Corner
    {
        public int index;
        public Vector2 point;
        public bool border, water, ocean, coast;
        public List<Center> touches = new List<Center>();
        public List<Edge> protrudes = new List<Edge>();
        public List<Corner> adjacent = new List<Corner>();
        public Corner downslope;
        public Corner watershed;
    }

    public class Edge
    {
        public int index;
        public Center d0, d1;
        public Corner v0, v1;
        public Vector2 midpoint;
        public int river;
        public List<Vector2> path0;
        public List<Vector2> path1;
        public List<IntVector2> path;
    }

    /// <summary>
    /// Build splits an edge at a point inside the quadrilateral of its two corners and two
    /// centres, again and again until the pieces are shorter than minLength: path0 runs from v0
    /// to the midpoint, path1 from v1 to the midpoint.
    /// </summary>
    public static class NoisyEdge
    {
        public static List<Vector2> path0 = new List<Vector2>();
        public static List<Vector2> path1 = new List<Vector2>();

        public static void Build(Edge edge, int minLength)
        {
            if (edge.v0 == null || edge.v1 == null || edge.d0 == null || edge.d1 == null)
            {
                path0 = new List<Vector2>();
                path1 = new List<Vector2>();
                return;
            }
            Vector2 mid = edge.midpoint;
            Vector2 t = Vector2.Lerp(edge.v0.point, edge.d0.point, 0.5f), q = Vector2.Lerp(edge.v0.point, edge.d1.point, 0.5f);
            Vector2 r = Vector2.Lerp(edge.v1.point, edge.d0.point, 0.5f), s = Vector2.Lerp(edge.v1.point, edge.d1.point, 0.5f);
            List<Vector2> a = new List<Vector2> { edge.v0.point };
            Subdivide(edge.v0.point, t, mid, q, minLength, a);
            a.Add(mid);
            List<Vector2> b = new List<Vector2> { edge.v1.point };
            Subdivide(edge.v1.point, s, mid, r, minLength, b);
            b.Add(mid);
            path0 = a;
            path1 = b;
        }

        /// <summary>Adds the inner points of a noisy line from a to c inside the quad a, b, c, d.</summary>
        private static void Subdivide(Vector2 a, Vector2 b, Vector2 c, Vector2 d, int minLength, List<Vector2> points)
        {
            if ((a - c).magnitude < minLength || (b - d).magnitude < minLength) return;
            float p = Random.Range(0.2f, 0.8f), q = Random.Range(0.2f, 0.8f);
            Vector2 e = Vector2.Lerp(a, d, p), f = Vector2.Lerp(b, c, p), g = Vector2.Lerp(a, b, q), i = Vector2.Lerp(d, c, q);
            Vector2 h = Vector2.Lerp(e, f, q);
            float s = 1f - Random.Range(-0.4f, 0.4f), t = 1f - Random.Range(-0.4f, 0.4f);
            Subdivide(a, Vector2.Lerp(g, b, s), h, Vector2.Lerp(e, d, t), minLength, points);
            points.Add(h);
            Subdivide(h, Vector2.Lerp(f, c, s), c, Vector2.Lerp(i, d, t), minLength, points);
        }
    }
}
