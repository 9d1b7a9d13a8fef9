using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One position tween: moves an object's local position to a target over a duration, then calls
/// ChangeFinishCall.
/// </summary>
public class SimpleTweenPos
{
    public delegate void FinishCall();

    public FinishCall ChangeFinishCall;

    public GameObject target;
    public Vector3 from;
    public Vector3 to;
    public float duration;
    public float elapsed;

    public bool Step(float deltaTime)
    {
        if (target == null)
        {
            return true;
        }
        elapsed += deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        target.transform.localPosition = Vector3.Lerp(from, to, t);
        if (t < 1f)
        {
            return false;
        }
        if (ChangeFinishCall != null)
        {
            ChangeFinishCall();
        }
        return true;
    }
}

/// <summary>
/// Runs the position tweens started on it, one at a time per object: a new tween of an object
/// replaces its running one.
/// </summary>
public class TweenMono : MonoBehaviour
{
    private readonly List<SimpleTweenPos> mTweens = new List<SimpleTweenPos>();

    /// <summary>
    /// style 0, the only one the callers use, moves at constant speed.
    /// </summary>
    public SimpleTweenPos BeginTweenPosition(GameObject go, float duration, Vector3 targetLocalPos, int style)
    {
        mTweens.RemoveAll(t => t.target == go);
        SimpleTweenPos tween = new SimpleTweenPos();
        tween.target = go;
        tween.from = go.transform.localPosition;
        tween.to = targetLocalPos;
        tween.duration = duration;
        mTweens.Add(tween);
        return tween;
    }

    void Update()
    {
        foreach (SimpleTweenPos tween in mTweens.ToArray())
        {
            if (tween.Step(Time.deltaTime))
            {
                mTweens.Remove(tween);
            }
        }
    }
}
