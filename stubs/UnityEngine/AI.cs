// Stand-in for UnityEngine.AI: plain, it keeps the nav-mesh data and links added and removes them
// again; it computes no walkable surface.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum NavMeshBuildSourceShape { Mesh = 0, Terrain = 1, Box = 2, Sphere = 3, Capsule = 4, ModifierBox = 5 }

    public struct NavMeshBuildSettings
    {
        public int agentTypeID { get; set; }
        public float agentRadius { get; set; }
        public float agentHeight { get; set; }
        public float agentSlope { get; set; }
        public float agentClimb { get; set; }
    }

    public struct NavMeshBuildSource
    {
        public Matrix4x4 transform { get; set; }
        public Vector3 size { get; set; }
        public NavMeshBuildSourceShape shape { get; set; }
        public int area { get; set; }
        public Object sourceObject { get; set; }
        public Component component { get; set; }
    }

    public sealed class NavMeshData : Object
    {
        public Bounds sourceBounds { get; internal set; }
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        /// <summary>Not Unity's API: the sources it was built from.</summary>
        public int sourceCount { get; internal set; }
    }

    public struct NavMeshDataInstance
    {
        internal int m_Id;
        public bool valid { get { return NavMesh.s_Data.ContainsKey(m_Id); } }
        public Object owner { get; set; }
        public void Remove() { NavMesh.RemoveNavMeshData(this); }
    }

    public struct NavMeshLinkData
    {
        public Vector3 startPosition { get; set; }
        public Vector3 endPosition { get; set; }
        public float costModifier { get; set; }
        public bool bidirectional { get; set; }
        public float width { get; set; }
        public int area { get; set; }
        public int agentTypeID { get; set; }
    }

    public struct NavMeshLinkInstance
    {
        internal int m_Id;
        public bool valid { get { return NavMesh.s_Links.ContainsKey(m_Id); } }
        public Object owner { get; set; }
        public void Remove() { NavMesh.RemoveLink(this); }
    }

    public static class NavMesh
    {
        internal static readonly Dictionary<int, NavMeshData> s_Data = new Dictionary<int, NavMeshData>();
        internal static readonly Dictionary<int, NavMeshLinkData> s_Links = new Dictionary<int, NavMeshLinkData>();
        private static int s_Next = 1;
        /// <summary>
        /// Gives the same fixed values for any id; Unity instead marks an id it does not know by
        /// returning settings whose agentTypeID is -1.
        /// </summary>
        public static NavMeshBuildSettings GetSettingsByID(int agentTypeID) { return new NavMeshBuildSettings { agentTypeID = agentTypeID, agentRadius = 0.5f, agentHeight = 2f, agentSlope = 45f, agentClimb = 0.4f }; }
        public static NavMeshDataInstance AddNavMeshData(NavMeshData navMeshData) { return AddNavMeshData(navMeshData, navMeshData.position, navMeshData.rotation); }
        /// <summary>
        /// The position and rotation arguments are ignored here; Unity places the data with them.
        /// </summary>
        public static NavMeshDataInstance AddNavMeshData(NavMeshData navMeshData, Vector3 position, Quaternion rotation)
        {
            int id = s_Next++;
            s_Data[id] = navMeshData;
            return new NavMeshDataInstance { m_Id = id };
        }
        public static void RemoveNavMeshData(NavMeshDataInstance handle) { s_Data.Remove(handle.m_Id); }
        public static NavMeshLinkInstance AddLink(NavMeshLinkData link)
        {
            int id = s_Next++;
            s_Links[id] = link;
            return new NavMeshLinkInstance { m_Id = id };
        }
        public static void RemoveLink(NavMeshLinkInstance handle) { s_Links.Remove(handle.m_Id); }
        /// <summary>Not Unity's API: how many data and links are in the nav mesh.</summary>
        public static int DataCount { get { return s_Data.Count; } }
        public static int LinkCount { get { return s_Links.Count; } }
    }

    public static class NavMeshBuilder
    {
        /// <summary>
        /// Builds no walkable surface: the settings are ignored, and the data only records the
        /// bounds, pose and number of sources.
        /// </summary>
        public static NavMeshData BuildNavMeshData(NavMeshBuildSettings buildSettings, List<NavMeshBuildSource> sources, Bounds localBounds, Vector3 position, Quaternion rotation)
        {
            return new NavMeshData { sourceBounds = localBounds, position = position, rotation = rotation, sourceCount = sources.Count };
        }
    }
}
