// Stand-in for NGUI's position and scale tweens: Begin moves the object's local position or
// scale from where it is to the target over the duration, as frames run, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    protected float mFactor;

    protected abstract void OnUpdate(float factor);

    protected void Restart(float time)
    {
        duration = time;
        mFactor = 0f;
        enabled = true;
        if (time <= 0f)
        {
            mFactor = 1f;
            OnUpdate(1f);
            enabled = false;
        }
    }

    /// <summary>
    /// Advances linearly by the scaled Time.deltaTime. NGUI's tweener by default ignores time
    /// scale, shapes the factor with its animation curve and fires onFinished; none of these happen
    /// here.
    /// </summary>
    void Update()
    {
        mFactor = Mathf.Clamp01(mFactor + Time.deltaTime / duration);
        OnUpdate(mFactor);
        if (mFactor >= 1f) enabled = false;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.Restart(duration);
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.Restart(duration);
        return tween;
    }
}
