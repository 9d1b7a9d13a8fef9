// Stand-in for unity-delaunay (namespaces Delaunay, Delaunay.Geo), of which the first commit holds
// only Node.cs: the Voronoi diagram of a set of sites clipped to a rectangle, its edges (the
// Delaunay line between two sites and the Voronoi segment between their cells) and each site's
// region. The geometry is computed by NetTopologySuite.
using System;
using System.Collections.Generic;
using LineSegment = Delaunay.Geo.LineSegment;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using UnityEngine;

namespace Delaunay.Geo
{
    public sealed class LineSegment
    {
        public Vector2? p0;
        public Vector2? p1;

        public LineSegment(Vector2? p0, Vector2? p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }
    }
}

namespace Delaunay
{
    public sealed class Edge
    {
        private readonly LineSegment m_Delaunay;
        private readonly LineSegment m_Voronoi;

        internal Edge(LineSegment delaunay, LineSegment voronoi)
        {
            m_Delaunay = delaunay;
            m_Voronoi = voronoi;
        }

        public LineSegment DelaunayLine() { return m_Delaunay; }

        /// <summary>Both ends are null when the segment lies outside the bounds.</summary>
        public LineSegment VoronoiEdge() { return m_Voronoi; }
    }

    public sealed class Voronoi : IDisposable
    {
        private readonly List<Edge> m_Edges = new List<Edge>();
        private readonly Dictionary<Vector2, List<Vector2>> m_Regions = new Dictionary<Vector2, List<Vector2>>();

        /// <summary>
        /// colors is ignored here, whereas unity-delaunay gives each site its colour.
        /// </summary>
        public Voronoi(List<Vector2> points, List<uint> colors, Rect plotBounds)
        {
            GeometryFactory factory = new GeometryFactory();
            List<Coordinate> sites = points.ConvertAll(p => new Coordinate(p.x, p.y));
            Envelope clip = new Envelope(plotBounds.xMin, plotBounds.xMax, plotBounds.yMin, plotBounds.yMax);

            VoronoiDiagramBuilder voronoi = new VoronoiDiagramBuilder();
            voronoi.SetSites(sites);
            voronoi.ClipEnvelope = clip;
            Geometry diagram = voronoi.GetDiagram(factory);
            Geometry bounds = factory.ToGeometry(clip);
            Dictionary<Vector2, Geometry> cells = new Dictionary<Vector2, Geometry>();
            for (int i = 0; i < diagram.NumGeometries; i++)
            {
                Geometry cell = diagram.GetGeometryN(i).Intersection(bounds);
                Coordinate site = (Coordinate)diagram.GetGeometryN(i).UserData;
                Vector2 key = new Vector2((float)site.X, (float)site.Y);
                cells[key] = cell;
                List<Vector2> region = new List<Vector2>();
                Coordinate[] ring = cell.Coordinates;
                for (int j = 0; j + 1 < ring.Length; j++) region.Add(new Vector2((float)ring[j].X, (float)ring[j].Y));
                m_Regions[key] = region;
            }

            DelaunayTriangulationBuilder delaunay = new DelaunayTriangulationBuilder();
            delaunay.SetSites(sites);
            Geometry lines = delaunay.GetEdges(factory);
            for (int i = 0; i < lines.NumGeometries; i++)
            {
                Coordinate[] ends = lines.GetGeometryN(i).Coordinates;
                Vector2 a = new Vector2((float)ends[0].X, (float)ends[0].Y), b = new Vector2((float)ends[1].X, (float)ends[1].Y);
                Vector2? v0 = null, v1 = null;
                Geometry ca, cb;
                if (cells.TryGetValue(a, out ca) && cells.TryGetValue(b, out cb))
                {
                    Coordinate[] shared = ca.Intersection(cb).Coordinates;
                    if (shared.Length >= 2)
                    {
                        v0 = new Vector2((float)shared[0].X, (float)shared[0].Y);
                        v1 = new Vector2((float)shared[shared.Length - 1].X, (float)shared[shared.Length - 1].Y);
                    }
                }
                m_Edges.Add(new Edge(new LineSegment(a, b), new LineSegment(v0, v1)));
            }
        }

        public List<Edge> Edges() { return m_Edges; }

        /// <summary>The corners of the site's cell, in order; empty for a point that is no site.</summary>
        public List<Vector2> Region(Vector2 p)
        {
            List<Vector2> region;
            return m_Regions.TryGetValue(p, out region) ? new List<Vector2>(region) : new List<Vector2>();
        }

        /// <summary>
        /// Only clears the lists here, so Edges afterwards returns an empty list. unity-delaunay's
        /// Dispose sets its edge list to null.
        /// </summary>
        public void Dispose()
        {
            m_Edges.Clear();
            m_Regions.Clear();
        }
    }
}
