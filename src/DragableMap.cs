/*
 * Pans a UI RectTransform by pointer drag and lets it coast after release. OnBeginDrag caches the
 * RectTransform and its anchored position. Each OnDrag stores the latest frame delta as the
 * velocity. LateUpdate adds that velocity to the position, clamps it to the min/max bounds,
 * applies it and reports it through SetOnMapCenterHandler. The velocity is then scaled by
 * sensitive every frame until both axes fall under 0.01, which ends the drift. bCanDrag gates all
 * three drag callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragableMap : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public bool bDragging;
    private bool bDrift;

    public delegate void OnPositionHandler(Vector2 pos);
    public OnPositionHandler SetOnMapCenterHandler;

    public float maxX;
    public float minX;
    public float maxY;
    public float minY;

    private RectTransform rectTrans;

    private Vector3 originPos = Vector3.zero;
    public float scale = 1.0f;

    /// <summary>
    /// Turning drift off also zeroes the velocity, so turning it back on later does not resume an
    /// old motion.
    /// </summary>
    public bool CanDrift
    {
        private get
        {
            return bDrift;
        }
        set
        {
            bDrift = value;
            if (!bDrift)
            {
                mVelocity = Vector3.zero;
            }
        }
    }

    public bool bCanDrag = true;

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!bCanDrag)
        {
            return;
        }

        bDrift = false;
        mVelocity = Vector3.zero;
        bDragging = true;
        rectTrans = gameObject.GetComponent<RectTransform>();
        // The position is re-read from the transform at each drag start, so moves made by other
        // code are picked up before the drag adds to them.
        originPos = rectTrans.anchoredPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!bCanDrag)
        {
            return;
        }

        bDrift = true;

        // The delta replaces the velocity rather than adding to it, so the map follows the
        // pointer's last frame of motion.
        mVelocity.x = eventData.delta.x;
        mVelocity.y = eventData.delta.y;
    }

    private Vector3 mVelocity = Vector3.zero;
    public float sensitive = 0.5f;

    protected void LateUpdate()
    {
        if (bDrift)
        {
            originPos += mVelocity;

            // Each axis is clamped separately, for example with maxX 100 a position of 120 becomes
            // 100.
            originPos.x = originPos.x > maxX ? maxX : originPos.x;
            originPos.x = originPos.x < minX ? minX : originPos.x;

            originPos.y = originPos.y > maxY ? maxY : originPos.y;
            originPos.y = originPos.y < minY ? minY : originPos.y;

            rectTrans.anchoredPosition = originPos;
            if (SetOnMapCenterHandler != null)
            {
                SetOnMapCenterHandler(originPos);
            }

            // With sensitive 0.5 a velocity of 8 becomes 4, 2, 1 and so on, reaching about 0.0078
            // after ten frames, which ends the drift below.
            mVelocity = mVelocity * sensitive;

            if (mVelocity.x < 0.01f && mVelocity.x > -0.01f && mVelocity.y < 0.01f && mVelocity.y > -0.01f)
            {
                bDrift = false;
                mVelocity = Vector3.zero;
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!bCanDrag)
        {
            return;
        }

        bDragging = false;
        bDrift = true;
        // The last frame's delta seeds the momentum that LateUpdate plays out.
        mVelocity.x = eventData.delta.x;
        mVelocity.y = eventData.delta.y;
    }

    public Vector3 GetOriginPos()
    {
        return originPos;
    }
}
