/// <summary>
/// Eight positions around a centre, listed row by row from top.
/// </summary>
public enum ComponentDirection
{
    Top_Left,
    Top ,
    Top_Right,
    Left,
    Right,
    Bot_Left,
    Bot,
    Bot_Right,
}
