/*
 * Connecting element that stores only a start and an end value.
 */
using System;

//隘口， 连接两个地区

[Serializable]
public class Pass : MapConnectElementBase
{
    public int start;
    public int end;
}
