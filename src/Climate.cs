/// <summary>
/// 地块属性（气候）
/// </summary>
public enum Climate
{
    Tropical = 0, //热带
    Subtropical, //亚热带
    Temperate,//温带
    Polar, //寒带

    /// <summary>
    /// None comes after Polar with value 4, so default(Climate) is Tropical, not None.
    /// </summary>
    None,
}
