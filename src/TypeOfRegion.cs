/// <summary>
/// 地形类型
/// </summary>
public enum TypeOfRegion
{
    /// <summary>
    /// None is 0, so default(TypeOfRegion) means an empty region.
    /// </summary>
    None = 0,//空地形
    Normal, //城市,要塞
    Unknown, //其它
    Island, //岛屿
    Ocean, //外海
    Lake, //内陆海
}
