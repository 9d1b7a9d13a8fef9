/*
 * Serializable container pairing an area ID with its scene points. GetPointData scans the list in
 * order and returns the first non-null point whose PointID matches, or null when the list is null,
 * empty or has no match.
 */
using System.Collections.Generic;
using System;
[Serializable]
public class AreaPointList
{
    public int AreaID;
    public List<ScenePointData> list = new List<ScenePointData>();

    public ScenePointData GetPointData(int pointid)
    {
        if (list != null && list.Count > 0)
        {
            ScenePointData scenepoint = null;
            for (int i = 0; i < list.Count; i++)
            {
                scenepoint = list[i];
                if (scenepoint != null)
                {
                    if (scenepoint.PointID == pointid)
                    {
                        return scenepoint;
                    }
                }
            }
        }
        return null;
    }

}
