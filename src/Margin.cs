/*
 * Four float edge insets, all zero by default as a struct.
 */
using UnityEngine;

public struct Margin
{
    public float left, right, top, bottom;
}
