/*
 * Pulses an object's uniform local scale between minScale and maxScale along a sine wave. The
 * static StartScaleAnimation overloads attach or reuse the component and pass the settings to
 * StartAni. FreshValue turns them into the rate, amplitude and floor that Update applies to all
 * three axes each frame. The ContinueTime mode decides whether the pulse runs on, stops at
 * maxScale after a quarter period, or stops at scale 1 after half a period. OnEnable reruns
 * FreshValue, which restarts the pulse from the midpoint.
 */
using UnityEngine;
using UnityEngine.UI;
//缩放抖动
public class AutoScaleMono : MonoBehaviour
{
    public enum ContinueTime
    {
        FOREVER,
        QUARTER,
        HALF,
    }

    public float roundT = 0.6f;
    private float count;

    private float timeScale;
    public float maxScale = 1.06f;
    public float minScale = 1.0f;
    private float funcScale;
    private float funcOffset;
    private ContinueTime mContinue;
    private bool bUpdate = true;

    public static void StartScaleAnimation(GameObject obj, float _roundT = 0.6f, float _maxScale = 1.06f, float _minScale = 1.0f)
    {
        if (obj == null || _roundT < 0.001f && _roundT > -0.001f) return;

        AutoScaleMono autoScale = obj.GetComponent<AutoScaleMono>();
        if (autoScale == null)
            autoScale = obj.AddComponent<AutoScaleMono>();

        autoScale.StartAni(_roundT, _maxScale, _minScale, ContinueTime.FOREVER);
    }

    public static void StartScaleAnimation(GameObject obj, ContinueTime continueT, float _roundT = 0.6f, float _maxScale = 1.06f, float _minScale = 1.0f)
    {
        if (obj == null || _roundT < 0.001f && _roundT > -0.001f) return;

        AutoScaleMono autoScale = obj.GetComponent<AutoScaleMono>();
        if (autoScale == null)
            autoScale = obj.AddComponent<AutoScaleMono>();

        autoScale.StartAni(_roundT, _maxScale, _minScale, continueT);
    }

    //大小感应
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
        // A near-zero period keeps the previous values and bUpdate, since it would be divided into
        // 2π.
        if (roundT < 0.001f && roundT > -0.001f)
            return;

        count = 0;
        // Example with the defaults: roundT 0.6 gives about 10.47 rad/s. The scale starts at 1.03,
        // peaks at 1.06 at 0.15 s and bottoms out at 1.0 at 0.45 s.
        timeScale = (Mathf.PI * 2) / roundT;

        funcScale = Mathf.Abs(maxScale - minScale);
        funcOffset = Mathf.Min(maxScale, minScale);
        bUpdate = true;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (bUpdate && gameObject != null && gameObject.activeSelf && gameObject.activeInHierarchy)
        {
            //三角函数  
            transform.localScale = Vector3.one * (funcScale * ((Mathf.Sin(count * timeScale) + 1) * 0.5f) + funcOffset);
            count += Time.deltaTime;

            if (mContinue == ContinueTime.HALF)
            {
                if (count * 2 > roundT)
                {
                    bUpdate = false;
                    // HALF resets the scale to 1 whatever minScale is, while QUARTER pins it to
                    // maxScale.
                    transform.localScale = Vector3.one;
                }
            }
            else if (mContinue == ContinueTime.QUARTER)
            {
                if (count * 4 > roundT)
                {
                    bUpdate = false;
                    transform.localScale = Vector3.one * maxScale;
                }
            }
        }
    }

    private void OnEnable()
    {
        FreshValue();        
    }
}
