/*
 * Makes a UI element draggable inside a horizontally scrolling list: at drag start, the pointer's
 * direction since the last recorded position decides whether the gesture scrolls the
 * LoopScrollRect or drags an icon. vectLast is the shared state, seeded by OnPointerDown and
 * refreshed by every scroll or icon move, and bMoveing holds the chosen mode from OnBeginDrag
 * through OnEndDrag. In drag mode the objClone icon is set up by CloneImage, stored per pointer id
 * and moved to follow the pointer on the plane under it; OnEndDrag hides it, re-enables the Button
 * and fires OnEndDragCallBack.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extends
{
    public class UGUIDalradorDrag : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerDownHandler
    {
        public GameObject objClone;
        public bool bDrag = true;

        public bool bMoveing = false;

        public LoopScrollRect scroll;

        public delegate void callBack(GameObject objClone,GameObject drag);
        public callBack OnDragCallBack = null;
        public callBack OnEndDragCallBack = null;

        Vector3 vectLast = Vector3.zero;
        private void MoveScroll(PointerEventData eventData)
        {
            vectLast = Input.mousePosition;
            GameObject dragObject = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            if (dragObject == null)
            {
                dragObject = gameObject;
            }
            RectTransform draggingPlane = dragObject.GetComponent<RectTransform>();
            Vector3 globalMousePos;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(draggingPlane, eventData.position, eventData.pressEventCamera, out globalMousePos))
            {
                // The offset is measured between the plane's position and the pointer projected
                // onto it; for example, plane x 100 and pointer x 60 give 40 × 0.001 = 0.04 added
                // to horizontalNormalizedPosition, so a pointer left of the plane raises the
                // value.
                float x = draggingPlane.position.x - globalMousePos.x;
                x *= 0.001f;
                float f = scroll.horizontalNormalizedPosition + x;
                scroll.horizontalNormalizedPosition = f;
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Scrolling is chosen only when the direction test says not-drag and a scroll is
            // assigned; a drag direction, or a missing scroll, falls to the icon branch.
            if (!bDragOrMove(eventData) && scroll != null)
            {
                bMoveing = true;
            }
            else
            {
                bMoveing = false;
            }
            if (bMoveing)
            {
                if (scroll == null)
                {
                    return;
                }
                MoveScroll(eventData);
            }
            else
            {
                if (!bDrag)
                {
                    return;
                }
                // The icon is stored under the pointer id that OnDrag and OnEndDrag look up, and
                // any Button on this object stays disabled until OnEndDrag.
                m_DraggingIcons[eventData.pointerId] = CloneImage(eventData.pointerDrag);
                Button bt = GetComponent<Button>();
                if (bt != null)
                {
                    bt.enabled = false;
                }
                SetDraggedPosition(eventData);
            }
        }

        bool bDragOrMove(PointerEventData eventData)
        {
            // A zero vectLast (nothing recorded yet) counts as not-drag. Traced: a move of (0,10)
            // gives GetAngle 0, then 90, a drag; (10,0) gives 90, then 180, a scroll; (10,10)
            // gives 45, then 135, which lies outside the open band and also scrolls.
            if (vectLast != Vector3.zero)
            {
                // Adding 90 and wrapping negatives moves GetAngle's range of -180..180 into 0..360. The bands
                // 45-135 and 225-345 are treated as a drag, and every other angle as a scroll.
                float fAngle = GetAngle(vectLast, Input.mousePosition) + 90;
                if (fAngle < 0)
                {
                    fAngle += 360;
                }
                vectLast = Input.mousePosition;
                if ((fAngle > 45 && fAngle < 135) || (fAngle > 225 && fAngle < 345))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the direction from a to b in degrees clockwise from straight up, within
        /// -180..180: up is 0, right 90, down 180, left -90. The tanx quadrant offsets extend
        /// Atan(x/y), which only covers -90..90, and 57.29578 converts radians to degrees.
        /// </summary>
        float GetAngle(Vector3 a, Vector3 b)
        {
            float tanx = 0;
            b.x -= a.x;
            b.y -= a.y;

            float d;
            if (b.x == 0 && b.y == 0)
                return 0;
            if (b.x > 0 && b.y > 0)
                tanx = 0;
            else if (b.x > 0 && b.y == 0)
                return 90;
            else if (b.x > 0 && b.y < 0)
                tanx = 180;
            else if (b.x == 0 && b.y < 0)
                return 180;
            else if (b.x < 0 && b.y < 0)
                tanx = -180;
            else if (b.x < 0 && b.y == 0)
                return -90;
            else if (b.x < 0 && b.y > 0)
                tanx = 0;
            d = Mathf.Atan(b.x / b.y) * 57.29578f + tanx;
            return d;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (bMoveing)
            {
                if (scroll == null)
                {
                    return;
                }
                MoveScroll(eventData);
            }
            else
            {
                if (!bDrag)
                {
                    return;
                }
                // The icon is moved only when OnBeginDrag registered one for this pointer.
                if (m_DraggingIcons.Count > 0 && m_DraggingIcons[eventData.pointerId] != null)
                {
                    SetDraggedPosition(eventData);
                }
            }
        }
        private Dictionary<int, GameObject> m_DraggingIcons = new Dictionary<int, GameObject>();
        private Dictionary<int, RectTransform> m_DraggingPlanes = new Dictionary<int, RectTransform>();

        private void SetDraggedPosition(PointerEventData eventData)
        {
            vectLast = Input.mousePosition;
            // The plane is updated only while the pointer is over a RectTransform; otherwise the
            // last plane stored for this pointer is reused.
            if (eventData.pointerEnter != null && eventData.pointerEnter.transform as RectTransform != null)
                m_DraggingPlanes[eventData.pointerId] = eventData.pointerEnter.transform as RectTransform;

            RectTransform rt = m_DraggingIcons[eventData.pointerId].GetComponent<RectTransform>();
            Vector3 globalMousePos;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_DraggingPlanes[eventData.pointerId], eventData.position, eventData.pressEventCamera, out globalMousePos))
            {
                rt.position = globalMousePos;
                // The icon also takes the plane's rotation, so it matches a rotated or world-space
                // canvas.
                rt.rotation = m_DraggingPlanes[eventData.pointerId].rotation;
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            bMoveing = false;

            Button bt = GetComponent<Button>();
            if (bt != null)
            {
                bt.enabled = true;
            }
            if (OnEndDragCallBack != null)
            {
                // The end callback always receives two nulls, and it runs even when the gesture
                // was a scroll.
                OnEndDragCallBack(null,null);
            }

            if (m_DraggingIcons.Count == 0)
            {
                return;
            }
            if (m_DraggingIcons[eventData.pointerId] != null)
                m_DraggingIcons[eventData.pointerId].SetActive(false);

            // The entry is set to null rather than removed, so the key stays and Count remains
            // above zero after the first drag.
            m_DraggingIcons[eventData.pointerId] = null;
        }

        private GameObject CloneImage(GameObject objdrag)
        {
            // No copy is made: the returned icon is objClone itself, handed to OnDragCallBack
            // together with this object before it is sized.
            GameObject objIcon = objClone;
            
            if (OnDragCallBack != null)
            {
                OnDragCallBack(objIcon,gameObject);
            }
            if (objClone != null)
            {
                objClone.SetActive(true);
                objIcon.transform.parent = objClone.transform;
                objIcon.transform.localScale = Vector3.one;
            }
            RectTransform rect = objIcon.GetComponent<RectTransform>();
            // The icon takes this element's rect size, and its CanvasGroup stops blocking
            // raycasts, so the pointer reaches drop targets under the icon.
            rect.sizeDelta = GetComponent<RectTransform>().rect.size;
            CanvasGroup cg = objIcon.GetComponent<CanvasGroup>();
            if (cg == null)
            {
                cg = objIcon.AddComponent<CanvasGroup>();
            }
            cg.blocksRaycasts = false;
            
            return objIcon;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Seeds vectLast so that the first OnBeginDrag has a start point for its direction
            // test.
            vectLast = Input.mousePosition;
        }
    }
}
