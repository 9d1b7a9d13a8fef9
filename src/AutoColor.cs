/*
 * Cycles a UI Graphic's color between FormColor and ToColor along a sine wave. The static
 * StartScaleAnimation overloads attach or reuse the component and pass the period, bounds and stop
 * mode to StartAni. FreshValue converts those into the angular rate, amplitude and floor that
 * Update uses to build the blend factor each frame. OnEnable reruns FreshValue, so the cycle
 * restarts whenever the object is reactivated.
 */
using UnityEngine;
using UnityEngine.UI;
//颜色抖动
public class AutoColor : MonoBehaviour
{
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

    /// <summary>
    /// Endpoints of the blend: a factor of 0 gives FormColor and a factor of 1 gives ToColor.
    /// </summary>
    public Color FormColor;
    public Color ToColor;

    public static void StartScaleAnimation(GameObject obj, float _roundT = 0.6f, float _maxScale = 1.06f, float _minScale = 1.0f)
    {
        if (obj == null || _roundT < 0.001f && _roundT > -0.001f) return;

        AutoColor autoScale = obj.GetComponent<AutoColor>();
        if (autoScale == null)
            autoScale = obj.AddComponent<AutoColor>();

        autoScale.StartAni(_roundT, _maxScale, _minScale, ContinueTime.FOREVER);
    }

    public static void StartScaleAnimation(GameObject obj, ContinueTime continueT, float _roundT = 0.6f, float _maxScale = 1.06f, float _minScale = 1.0f)
    {
        if (obj == null || _roundT < 0.001f && _roundT > -0.001f) return;

        AutoColor autoScale = obj.GetComponent<AutoColor>();
        if (autoScale == null)
            autoScale = obj.AddComponent<AutoColor>();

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
        timeScale = (Mathf.PI * 2) / roundT;

        // funcScale and funcOffset map the sine into the range from the smaller bound to the
        // larger, so swapped bounds give the same range.
        funcScale = Mathf.Abs(maxScale - minScale);
        funcOffset = Mathf.Min(maxScale, minScale);
        bUpdate = true;
    }

    void Start()
    {
        mGraphic = transform.GetComponent<Graphic>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Color.Lerp clamps its factor to [0,1], so only the part of the range inside it changes
        // the color. With the static defaults of 1.0 to 1.06, the factor never falls below 1 and
        // the color stays at ToColor.
        if (bUpdate && gameObject != null && mGraphic != null && gameObject.activeSelf && gameObject.activeInHierarchy)
        {
            //三角函数  
            mGraphic.color = Color.Lerp(FormColor, ToColor, funcScale * ((Mathf.Sin(count * timeScale) + 1) * 0.5f) + funcOffset);
            count += Time.deltaTime;

            if (mContinue == ContinueTime.HALF)
            {
                // After half a period the color is pinned to FormColor. The QUARTER branch below
                // pins it to ToColor instead.
                if (count * 2 > roundT)
                {
                    bUpdate = false;
                    mGraphic.color = FormColor;
                }
            }
            else if (mContinue == ContinueTime.QUARTER)
            {
                if (count * 4 > roundT)
                {
                    bUpdate = false;
                    mGraphic.color = ToColor;
                }
            }
        }
    }

    /// <summary>
    /// Sets ToColor, the same end state that QUARTER leaves. Update keeps overwriting it while
    /// bUpdate is true.
    /// </summary>
    public void SetMaxAlpha()
    {
        if (mGraphic != null)
            mGraphic.color = ToColor;
    }

    private void OnEnable()
    {
        FreshValue();        
    }
}
