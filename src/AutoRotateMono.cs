/*
 * Swings an object's local rotation on one chosen axis between two angles along a sine wave, with
 * no end until stopped. StartRotateAnimation attaches or reuses the component and hands the
 * period, angle bounds and axis to StartAni. FreshValue then derives the rate, amplitude and base
 * angle that Update reads. StopRotateAnimation and StopUpdate only clear bUpdate, and OnEnable
 * reruns FreshValue, which restarts the swing.
 */
using UnityEngine;
using UnityEngine.UI;
//旋转抖动
public class AutoRotateMono : MonoBehaviour
{
    public enum RotateLine
    {
        X, Y, Z
    }

    /// <summary>
    /// Period of one full swing in seconds. The defaults swing between 16 and 32 degrees every 0.16
    /// s, starting at the midpoint of 24.
    /// </summary>
    public float roundT = 0.16f;
    private float count;
    private float timeScale;

    public float maxAngle = 32f;
    public float minAngle = 16f;
    private float funcScale;
    private float funcOffset;
    private bool bUpdate = true;
    public RotateLine rotateLine = RotateLine.Z;
    private Vector3 s_angle = Vector3.zero;

    public static void StartRotateAnimation(GameObject obj, float _roundT = 0.16f, float _maxAngle = 32f, float _minAngle = 16f, 
        RotateLine _line = RotateLine.Z)
    {
        if (obj == null || _roundT < 0.001f && _roundT > -0.001f) return;

        AutoRotateMono autoScale = obj.GetComponent<AutoRotateMono>();
        if (autoScale == null)
            autoScale = obj.AddComponent<AutoRotateMono>();

        autoScale.StartAni(_roundT, _maxAngle, _minAngle, _line);
    }

    public static void StopRotateAnimation(GameObject obj)
    {
        if (obj == null)
            return;
        AutoRotateMono autoScale = obj.GetComponent<AutoRotateMono>();
        if (autoScale == null)
            return;
        autoScale.StopUpdate();
    }

    /// <summary>
    /// Leaves the object at whatever angle the last frame wrote.
    /// </summary>
    public void StopUpdate()
    {
        bUpdate = false;
    }

    private void StartAni(float _roundT, float _maxAngle, float _minAngle, RotateLine _line)
    {
        roundT = _roundT;
        maxAngle = _maxAngle;
        minAngle = _minAngle;
        rotateLine = _line;
        FreshValue();
    }

    private void FreshValue()
    {
        // A near-zero period leaves the earlier rate and bUpdate untouched, because it would be a
        // divisor.
        if (roundT < 0.001f && roundT > -0.001f)
            return;

        count = 0;
        timeScale = (Mathf.PI * 2) / roundT;

        funcScale = Mathf.Abs(maxAngle - minAngle);
        funcOffset = Mathf.Min(maxAngle, minAngle);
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
            s_angle = Vector3.zero;
            // s_angle is reset to zero each frame, so the two unselected axes are written as 0 and
            // any rotation they held is replaced.
            if (rotateLine == RotateLine.X)
            {
                s_angle.x = funcScale * ((Mathf.Sin(count * timeScale) + 1) * 0.5f) + funcOffset;
            }
            else if (rotateLine == RotateLine.Y)
            {
                s_angle.y = funcScale * ((Mathf.Sin(count * timeScale) + 1) * 0.5f) + funcOffset;
            }
            else if (rotateLine == RotateLine.Z)
            {
                s_angle.z = funcScale * ((Mathf.Sin(count * timeScale) + 1) * 0.5f) + funcOffset;
            }
            transform.localEulerAngles = s_angle;
            count += Time.deltaTime;
        }
    }

    private void OnEnable()
    {
        FreshValue();        
    }
}
