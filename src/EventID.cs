/// <summary>
/// 事件ID
/// </summary>
public enum EventID
{
    /// <summary>
    /// Talk is 0, so an unset EventID reads as Talk.
    /// </summary>
    Talk,                       // 左下角喊话
    PlayAnimation,              // 播放地图特效
}
