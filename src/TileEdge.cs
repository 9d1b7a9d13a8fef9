/*
 * Models a grid edge by its two endpoints, with direction-blind equality, shared-endpoint neighbor
 * tests and a cached string key.
 */
using UnityEngine;

class TileEdge
{
    public IntVector2 start;
    public IntVector2 end;
    public string key = string.Empty;

    public static bool operator ==(TileEdge lhs, TileEdge rhs)
    {
        if (lhs.start == rhs.start && lhs.end == rhs.end)
        {
            return true;
        }
        // Reversed endpoints still count as equal, so an edge from (1,2) to (3,4) matches one from
        // (3,4) to (1,2).
        if (lhs.start == rhs.end && lhs.end == rhs.start)
        {
            return true;
        }
        return false;
    }

    public static bool operator !=(TileEdge lhs, TileEdge rhs)
    {
        return !(lhs == rhs);
    }

    public bool IsNeighborEdge(TileEdge edge)
    {
        if (edge == this)
        {
            return false;
        }
        if (edge.start == start || edge.end == end)
        {
            return true;
        }
        if (edge.start == end || edge.end == start)
        {
            return true;
        }
        return false;
    }

    public string GetKey()
    {
        if (string.IsNullOrEmpty(key))
        {
            // The key is built once and cached, and it keeps endpoint order, so two edges that are
            // equal under == can have different keys.
            key = string.Format("{0}-{1}:{2}-{3}", start.x, start.y, end.x, end.y);
        }
        return key;
    }
}
