/// <summary>
/// 地块连接元素类型，从180开始，1-175为城池、要塞建筑类型
/// </summary>
public enum ConnectElementType
{
    /// <summary>
    /// Starting at 180 keeps these values clear of the building type range given in the summary.
    /// </summary>
    Bridge = 180,             // 桥面
    BridgePart1 = 181,        // 桥身1
    BridgePart2 = 182,        // 桥身2
    ExpresswayPoint = 183,    // 过街天桥接入点
    Pass = 184,               // 关卡
    Pier = 185,               // 码头
}
