/*
 * Describes scene waypoints in two forms. ScenePoint is a scene component that links to a next
 * point and a list of random candidates, and draws icons and connecting lines in the editor.
 * ScenePointData is a plain serializable record of one point, with references stored as integer
 * IDs. ScenePointList is a ScriptableObject asset that holds area lists and resolves an (area,
 * point) ID pair in two steps. EventData pairs an event ID with a parameter string.
 */
using UnityEngine;
using System.Collections.Generic;

//可视化绘制ScenePoint
[AddComponentMenu("Launch/ScenePoint/ScenePoint")]
public class ScenePoint : MonoBehaviour
{
    //区域ID
    public int AreaID;
    //点ID
    public int PointID = 0;
    //下一个点
    public ScenePoint NextPoint = null;
    //下一个停留时间
    public float StayTime = 0.0f;
    //行为类型
    public BehaviorType behaviorType = BehaviorType.Forward;
    //随机列表
    public List<ScenePoint> RandomList = new List<ScenePoint>();

    /// <summary>
    /// Unity calls this while drawing the Scene view. Behaviour types other than the four checked
    /// here get no icon. A random entry that equals NextPoint is skipped because its green line is
    /// already drawn.
    /// </summary>
    public void OnDrawGizmos()
    {
        // The colour is saved so it can be restored at the end, which stops the green colour from
        // leaking into gizmos drawn later.
        Color color = Gizmos.color;
        //绘制显示的Icon
        if(behaviorType == BehaviorType.Forward)
        {
            // Gizmos.DrawIcon looks the file name up in the project's Assets/Gizmos folder.
            Gizmos.DrawIcon(this.transform.position, "Pass.png");
        }
        else if(behaviorType == BehaviorType.Back)
        {
            Gizmos.DrawIcon(this.transform.position, "Back.png");
        }
        else if(behaviorType == BehaviorType.JumpToStart)
        {
            Gizmos.DrawIcon(this.transform.position, "JumpToStart.png");
        }
        else if(behaviorType == BehaviorType.End)
        {
            Gizmos.DrawIcon(this.transform.position, "End.png");
        }

        Gizmos.color = Color.green;
        if(NextPoint != null)
        {
            //绘制表示路线的线条
            Gizmos.DrawLine(this.transform.position, NextPoint.transform.position);
        }

        if (RandomList != null && RandomList.Count > 0)
        {
            ScenePoint randomPoint = null;
            for (int index = 0; index < RandomList.Count; index++)
            {
                randomPoint = RandomList[index];
                if (randomPoint != null)
                {
                    // This only compares references. A different ScenePoint at the same position
                    // still gets its own line.
                    if (NextPoint != null && randomPoint == NextPoint)
                    {
                        //已经划线,不需要再次划线
                        continue;
                    }
                    //绘制表示随机路线的线条
                    Gizmos.DrawLine(this.transform.position, randomPoint.transform.position);
                }
            }
        }

        Gizmos.color = color;
    }
}

/// <summary>
/// A serializable pair. Parameters stays as raw text, and whoever handles the eventID parses it.
/// </summary>
[System.Serializable]
public class EventData
{
    //事件ID

    public EventID eventID;
    //后跟的参数

    public string Parameters;

}
/// <summary>
/// 路点数据
/// </summary>
[System.Serializable]
public class ScenePointData
{
    //Point所在的列表ID
    [UnityEngine.SerializeField]
    private int mPointID;
    //Point的位置
    [UnityEngine.SerializeField]
    private Vector3 mPosition;
    //Point的行为方式
    [UnityEngine.SerializeField]
    private int mBehaviorType;
    //下一个Point的ID
    [UnityEngine.SerializeField]
    private int mNextPointID;
    //Point的停留时间
    [UnityEngine.SerializeField]
    private float mStayTime;
    //Point的随机队列
    [UnityEngine.SerializeField]
    private List<int> mRandomList = new List<int>();

    /// <summary>
    /// The random list is not a constructor argument. It starts empty and is filled only through
    /// SetList.
    /// </summary>
    public ScenePointData(Vector3 position, int pointid, int behaviortype, int nextpoint, float staytime)
    {
        mPosition = position;
        mPointID = pointid;
        mBehaviorType = behaviortype;
        mNextPointID = nextpoint;
        mStayTime = staytime;
    }

    public int PointID
    {
        get
        {
            return mPointID;
        }
    }

    public Vector3 Position
    {
        get
        {
            return mPosition;
        }
    }

    /// <summary>
    /// Stored as an int, unlike ScenePoint's BehaviorType enum field, so callers convert it
    /// themselves.
    /// </summary>
    public int BehaviorType
    {
        get
        {
            return mBehaviorType;
        }
    }

    public int NextPointID
    {
        get
        {
            return mNextPointID;
        }
    }

    public float StayTime
    {
        get
        {
            return mStayTime;
        }
    }

    /// <summary>
    /// Returns the stored list itself rather than a copy, so adding to it changes this point's
    /// data.
    /// </summary>
    public List<int> RandomList
    {
        get
        {
            return mRandomList;
        }
    }

    /// <summary>
    /// Copies the elements one by one, so later edits to mRand do not affect this point. If the
    /// list returned by RandomList is passed in, Clear empties it first and the loop adds nothing,
    /// which leaves it empty.
    /// </summary>
    public void SetList(List<int> mRand)
    {
        mRandomList.Clear();
        foreach (int item in mRand)
        {
            mRandomList.Add(item);
        }


    }


}

/// <summary>
/// An asset that holds every area's points. Lookups scan AreaList, so the order of entries only
/// matters when areas share an ID.
/// </summary>
[System.Serializable]
public class ScenePointList : ScriptableObject
{
    public List<AreaPointList> AreaList = new List<AreaPointList>();

    /// <summary>
    /// Linear search that skips null entries. On duplicate AreaIDs the first match wins, and if
    /// nothing matches it returns null.
    /// </summary>
    public AreaPointList GetAreaList(int AreaID)
    {
        foreach (AreaPointList pList in AreaList)
        {
            if (pList != null)
            {
                if (pList.AreaID == AreaID)
                {
                    return pList;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null when the area is missing. Otherwise it returns whatever that area's
    /// GetPointData gives back for pointid.
    /// </summary>
    public ScenePointData GetPointData(int AreaID, int pointid)
    {
        AreaPointList pList = GetAreaList(AreaID);
        if (pList != null)
        {
            return pList.GetPointData(pointid);
        }
        return null;
    }
}
