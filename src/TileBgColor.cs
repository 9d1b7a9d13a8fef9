/// <summary>
/// Normal aliases None as zero; Count, implicitly 4, counts the colours.
/// </summary>
public enum TileBgColor
{
    None = 0,
    Normal = None,
    Red,
    Blue,
    Yellow,
    Count,
}
