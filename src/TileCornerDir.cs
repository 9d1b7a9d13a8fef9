/// <summary>
/// Four tile corners, plus a round, right-angle or no-corner shape.
/// </summary>
public enum TileCornerDir
{
    Top_Left = 0,
    Top_Right,
    Bot_Left,
    Bot_Right,
}

public enum TileCornerShape
{
    Round = 0,//园的
    Right,//直角的
    NONE,//没有
}
