/// <summary>
/// Values start at 1, so default(BehaviorType) equals no member.
/// </summary>
public enum BehaviorType
{
    Forward = 1,
    Back = 2,
    JumpToStart = 3,
    End = 4,
};
