/*
 * Moves an object's local position from startPos to endPos in a timed cycle: a wait at the start,
 * a linear move over moveTime, then a wait at the end. StartMoveAnimation checks its input and
 * attaches or reuses the component. StartAni precomputes the offset and the full cycle length, and
 * Update maps the time within the current cycle to a fraction of that offset. ONCE ends the run at
 * endPos, while LOOP jumps back to startPos each cycle until StopAni clears bUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
//平移抖动
public class AutoMoveMono : MonoBehaviour
{
    public enum ContinueTime
    {
        LOOP,//循环
        ONCE,//执行一次后结束
    }

    private float roundT = 0.6f;//前后等待时间 + 移动时间
    private float count;

    public Vector3 endPos = Vector3.zero;//结束位置
    public Vector3 startPos = Vector3.zero;//起始位置

    public float startWait;//开始延迟等待时间
    public float endWait;//结束延迟等待时间

    public float moveTime;//移动时间

    private Vector3 offsetPos = Vector3.zero;
    private ContinueTime mContinue;
    private bool bUpdate = true;

    public static void StartMoveAnimation(GameObject obj, Vector3 _start, Vector3 _end, float _moveT, ContinueTime _continue = ContinueTime.LOOP,
        float _startWT = 0f, float _endWT=0f)
    {
        // Refused inputs: a missing object, identical endpoints, a move time near zero (it divides
        // in Update), and negative waits.
        if (obj == null || _start == _end || (_moveT < 0.001f && _moveT > -0.001f)|| (_startWT<-0.0001f)|| (_endWT<-0.0001f))
            return;

        AutoMoveMono auto = obj.GetComponent<AutoMoveMono>();
        if (auto == null)
            auto = obj.AddComponent<AutoMoveMono>();

        auto.StartAni(_start, _end, _moveT, _continue, _startWT, _endWT);
    }

    public static void StopMoveAnimation(GameObject obj)
    {
        if (obj == null)
            return;
        AutoMoveMono auto = obj.GetComponent<AutoMoveMono>();
        if (auto != null)
            auto.StopAni();
    }

    /// <summary>
    /// Only halts Update. The object keeps its current position, and StartAni is needed to resume.
    /// </summary>
    public void StopAni()
    {
        bUpdate = false;
    }

    private void StartAni(Vector3 _start, Vector3 _end, float _moveT, ContinueTime _continue = ContinueTime.LOOP,
        float _startWT = 0f, float _endWT = 0f)
    {
        startPos = _start;
        endPos = _end;
        moveTime = _moveT;
        mContinue = _continue;
        startWait = _startWT;
        endWait = _endWT;

        offsetPos = endPos - startPos;
        // One cycle spans both waits plus the move, for example 0.2 + 0.5 + 0.3 = 1.0 s.
        roundT = moveTime + startWait + endWait;
        FreshValue();
    }

    private void FreshValue()
    {
        count = 0;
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
            // Takes count modulo roundT. With the 1.0 s cycle above, count 2.45 gives time 0.45,
            // so funcT = (0.45 - 0.2) / 0.5 = 0.5, halfway along.
            float time = count - (int)(count / roundT) * roundT;

            float funcT = 0;
            if (time <= startWait)
            {
                funcT = 0;
            }
            else if (time > startWait && time < (startWait + moveTime))
            {
                funcT = (time - startWait) / moveTime;
            }
            else if (time >= (startWait + moveTime))
            {
                funcT = 1;
            }

            transform.localPosition = startPos + offsetPos * funcT;
            count += Time.deltaTime;

            // The final frame is forced to endPos, so ONCE ends exactly there whatever the last
            // sampled fraction was.
            if (mContinue == ContinueTime.ONCE && count >= roundT)//只进行一次
            {
                transform.localPosition = endPos;
                bUpdate = false;
            }
        }
    }
}
