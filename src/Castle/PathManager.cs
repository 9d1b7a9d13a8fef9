using System.Collections.Generic;

namespace Castle.Pathfinding
{
    /// <summary>
    /// Shortest paths over the area graph, measured between area centres. An area can be passed
    /// while it is linked (not blocked); water of type J also needs its ocean link.
    /// </summary>
    public static class PathManager
    {
        private static bool Passable(Area area)
        {
            return area.link && (area.type != AreaType.J || area.linkOcean);
        }

        /// <summary>
        /// The areas from the first to the last, both included; empty when there is no path or
        /// both are the same area.
        /// </summary>
        public static List<Area> CalculatePath(Area from, Area to)
        {
            List<Area> path = new List<Area>();
            if (from == null || to == null || from == to || !Passable(to))
            {
                return path;
            }
            TileMapData data = TileMap.list[0].mapData;
            List<Area> open = new List<Area>();
            HashSet<Area> done = new HashSet<Area>();
            foreach (Area area in data.areas.Values)
            {
                area.previous = null;
                area.distance = int.MaxValue;
            }
            from.previous = null;
            from.distance = 0;
            open.Add(from);
            while (open.Count > 0)
            {
                Area current = open[0];
                for (int i = 1; i < open.Count; i++)
                {
                    if (open[i].distance < current.distance)
                    {
                        current = open[i];
                    }
                }
                open.Remove(current);
                if (current == to)
                {
                    break;
                }
                done.Add(current);
                for (int i = 0; i < current.neightbors.Count; i++)
                {
                    Area next = data.GetAreaByIndex(current.neightbors[i]);
                    if (next == null || done.Contains(next) || !Passable(next))
                    {
                        continue;
                    }
                    int distance = current.distance + IntVector2.Distance(current.center, next.center);
                    if (distance < next.distance)
                    {
                        next.distance = distance;
                        next.previous = current;
                        if (!open.Contains(next))
                        {
                            open.Add(next);
                        }
                    }
                }
            }
            if (to.previous == null)
            {
                return path;
            }
            for (Area a = to; a != null; a = a.previous)
            {
                path.Insert(0, a);
            }
            return path;
        }
    }
}
