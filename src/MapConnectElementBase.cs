/*
 * Area subtype for connecting elements; the base GetConnectPoints returns null and subclasses
 * override it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 连接相关的元素都应当继承此，和移动是有区别的
/// </summary>
[System.Serializable]
public class MapConnectElementBase : Area
{
    public virtual List<IntVector2> GetConnectPoints()
    {
        return null;
    }
}
