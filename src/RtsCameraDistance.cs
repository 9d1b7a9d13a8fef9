using UnityEngine;
using Civilization.Launch.Event;

/// <summary>
/// 相机位置枚举类
/// </summary>
public enum RtsCameraDistance
{
    /// <summary>
    /// Far is 0, so an unset distance reads as Far.
    /// </summary>
    Far,
    Normal,
    Near
}
