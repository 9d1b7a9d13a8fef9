/// <summary>
/// 音频停止方式
/// </summary>
public enum STOP_MODE
{
    /// <summary>
    /// AllowFadeout is 0 and is the default stop mode.
    /// </summary>
    AllowFadeout = 0,
    Immediate,
    None,
}
