// Stand-in for NGUI's RealTime (time that ignores Time.timeScale) and NGUIMath.RepeatIndex.
using UnityEngine;

public class RealTime : MonoBehaviour
{
    public static float time { get { return Time.realtimeSinceStartup; } }
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

public static class NGUIMath
{
    /// <summary>Wraps an index into [0, max) in both directions.</summary>
    public static int RepeatIndex(int val, int max)
    {
        if (max < 1) return 0;
        while (val < 0) val += max;
        while (val >= max) val -= max;
        return val;
    }
}
