/*
 * Fades a UI Graphic's alpha up and down along a sine wave. StartScaleAnimation attaches the
 * component to a GameObject, or reuses one already there, and hands the period, bounds and stop
 * mode to StartAni. FreshValue turns those settings into the rate, amplitude and floor that Update
 * reads each frame. Start caches the Graphic and its RGB, and every alpha write keeps that RGB
 * unchanged. OnEnable reruns FreshValue, so reactivating the object restarts the wave from its
 * midpoint.
 */
using UnityEngine;
using UnityEngine.UI;
//透明度抖动
public class AutoAlphaMono : MonoBehaviour
{
    /// <summary>
    /// Chooses when Update stops: FOREVER never stops, QUARTER stops after a quarter period at
    /// maxScale, and HALF stops after half a period at minScale.
    /// </summary>
    public enum ContinueTime
    {
        FOREVER,
        QUARTER,
        HALF,
    }

    public float roundT = 1.0f;
    private float count;
    private float timeScale;

    public float maxScale = 1.06f;
    public float minScale = 0.1f;
    private float funcScale;
    private float funcOffset;
    private ContinueTime mContinue;
    private Graphic mGraphic;
    private bool bUpdate = true;

    private float R = 255f;
    private float G = 255f;
    private float B = 255f;

    public static void StartScaleAnimation(GameObject obj, float _roundT = 0.6f, float _maxScale = 1.06f, float _minScale = 1.0f)
    {
        // A period near zero is refused because FreshValue divides 2π by it.
        if (obj == null || _roundT < 0.001f && _roundT > -0.001f) return;

        AutoAlphaMono autoScale = obj.GetComponent<AutoAlphaMono>();
        if (autoScale == null)
            autoScale = obj.AddComponent<AutoAlphaMono>();

        autoScale.StartAni(_roundT, _maxScale, _minScale, ContinueTime.FOREVER);
    }

    public static void StartScaleAnimation(GameObject obj, ContinueTime continueT, float _roundT = 0.6f, float _maxScale = 1.06f, float _minScale = 1.0f)
    {
        if (obj == null || _roundT < 0.001f && _roundT > -0.001f) return;

        AutoAlphaMono autoScale = obj.GetComponent<AutoAlphaMono>();
        if (autoScale == null)
            autoScale = obj.AddComponent<AutoAlphaMono>();

        autoScale.StartAni(_roundT, _maxScale, _minScale, continueT);
    }

    private void StartAni(float _roundT, float _maxScale, float _minScale, ContinueTime cnt = ContinueTime.FOREVER)
    {
        roundT = _roundT;
        maxScale = _maxScale;
        minScale = _minScale;
        mContinue = cnt;
        FreshValue();
    }

    private void FreshValue()
    {
        if (roundT < 0.001f && roundT > -0.001f)
            return;

        count = 0;
        // Example: roundT 0.6, maxScale 1.06 and minScale 1.0 give timeScale ≈ 10.47 rad/s,
        // funcScale 0.06 and funcOffset 1.0. Alpha then starts at 1.03 and reaches 1.06 after 0.15
        // s.
        timeScale = (Mathf.PI * 2) / roundT;

        funcScale = Mathf.Abs(maxScale - minScale);
        funcOffset = Mathf.Min(maxScale, minScale);
        bUpdate = true;
    }

    void Start()
    {
        mGraphic = transform.GetComponent<Graphic>();
        if (mGraphic != null)
        {
            R = mGraphic.color.r;
            G = mGraphic.color.g;
            B = mGraphic.color.b;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (bUpdate && gameObject != null && mGraphic != null && gameObject.activeSelf && gameObject.activeInHierarchy)
        {
            //三角函数  
            mGraphic.color = new Color(R, G, B,funcScale * ((Mathf.Sin(count * timeScale) + 1) * 0.5f) + funcOffset);
            // count advances only after the write, so the first frame of each run shows the
            // midpoint value, where sin(0) = 0.
            count += Time.deltaTime;

            if (mContinue == ContinueTime.HALF)
            {
                // count * 2 > roundT means more than half a period has passed. The alpha is then
                // pinned to minScale rather than left at the last sampled value.
                if (count * 2 > roundT)
                {
                    bUpdate = false;
                    mGraphic.color = new Color(R, G, B,1 * minScale);
                }
            }
            else if (mContinue == ContinueTime.QUARTER)
            {
                if (count * 4 > roundT)
                {
                    bUpdate = false;
                    mGraphic.color = new Color(R, G, B, 1 * maxScale);
                }
            }
        }
    }

    /// <summary>
    /// Sets alpha to 1 whatever maxScale is. It does not clear bUpdate, so while the animation is
    /// running Update overwrites this on the next active frame.
    /// </summary>
    public void SetMaxAlpha()
    {
        if (mGraphic != null)
             mGraphic.color = new Color(R, G, B, 1);
    }

    private void OnEnable()
    {
        FreshValue();        
    }
}
