/*
 * Unity component that turns a list of local points into a fan-triangulated mesh. ReadyPoints
 * offsets each point by the object's world position, and ToMesh connects vertex 0 to each
 * following pair of vertices.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureToMesh : MonoBehaviour
{
    public List<Vector3> Points;

    /// <summary>
    /// Builds a new list on each read. Only the position is added, so rotation and scale are not
    /// applied.
    /// </summary>
    public List<Vector3> ReadyPoints
    {
        get
        {
            List<Vector3> list = new List<Vector3>();
            for (int i = 0; i < Points.Count; i++)
            {
                list.Add(Points[i] + transform.position);
            }
            return list;
        }
    }

    [ContextMenu("ToMesh")]
    public Mesh ToMesh()
    {
        List<Vector3> vertices = ReadyPoints;
        List<int> triangles = new List<int>();

        int rootID = 0;
        int a = 1;
        int b = 0;
        // Fan triangulation gives n-2 triangles for n vertices: (0,1,2), (0,2,3) and so on. The
        // three default points give one triangle, and fewer than three give none.
        while (a < vertices.Count - 1)
        {
            b = a + 1;
            triangles.Add(rootID);
            triangles.Add(a);
            triangles.Add(b);
            a++;
        }

        Mesh mesh = new Mesh();
        mesh.name = "mesh";
        mesh.SetVertices(vertices);
        mesh.triangles = triangles.ToArray();

        return mesh;
    }

    /// <summary>
    /// Defaults to three points forming a single right triangle in the XY plane.
    /// </summary>
    public TextureToMesh()
    {
        List<Vector3> locals = new List<Vector3>();
        locals.Add(new Vector3(0, -0.5f, 0));
        locals.Add(new Vector3(0, 0.5f, 0));
        locals.Add(new Vector3(0.5f, 0.5f, 0));

        Points = locals;
    }

    [ContextMenu("ToMeshCollider")]
    public void ToMeshCollider()
    {

    }
}
