using System.Collections.Generic;

/// <summary>
/// 高速点
/// </summary>
public class ExpresswayPoint : MapConnectElementBase
{
    /// <summary>
    /// pre and next link points in both directions along the expressway.
    /// </summary>
    public ExpresswayPoint pre; //前一个
    public ExpresswayPoint next; //后一个
}

/// <summary>
/// 高速路
/// </summary>
public class Expressway
{
    public List<ExpresswayPoint> points;
}
