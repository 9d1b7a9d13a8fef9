/*
 * Plain data holder: an index, a type code and two integer endpoints.
 */
using UnityEngine;

public class VoronoiEdge
{
    public int index;
    public int type;
    public int v0X;
    public int v0Y;
    public int v1X;
    public int v1Y;
}
