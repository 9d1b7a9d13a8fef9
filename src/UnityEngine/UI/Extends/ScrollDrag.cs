/*
 * A drag handler that decides at drag start, from the direction of the first movement, whether to
 * pass the whole drag to a scroll rect or treat it as an item drag. The choice is stored in
 * DragScrollRect, every later step and the end go the same way, and the end resets it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extends;
using Civilization.Launch.Event;
using Civilization.Launch.Delegate;
using Civilization.Launch.Helpers;

namespace UnityEngine.UI.Extends
{
    /// <summary>
    /// 处理CScrollRect中的拖拽事件
    /// </summary>
    public class ScrollDrag : DragHandler
    {
        public float MinAngle = 45; // 最小角度
        public float MaxAngle = 135; // 最大角度
        public CScrollRect scrollRect; // ScrollRect对象
        public bool DragScrollRect; // 该拖拽为 ScrollRect

        public override void OnBeginDrag(PointerEventData eventData)
        {
            // Decided once per drag, so the scroll rect or the item logic keeps the whole gesture
            // even if the direction later changes.
            DragScrollRect = IsDragItem(eventData);
            if (DragScrollRect)
            {
                if (scrollRect != null)
                {
                    scrollRect.OnBeginDrag(eventData);
                }
                else
                {
                    LogHelper.LogError("ScrollDrag scrollRect is null !");
                }
            }
            else
            {
                base.OnBeginDrag(eventData);
            }
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (DragScrollRect)
            {
                if (scrollRect != null)
                {
                    scrollRect.OnDrag(eventData);
                }
                else
                {
                    LogHelper.LogError("ScrollDrag scrollRect is null !");
                }
            }
            else
            {
                base.OnDrag(eventData);
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (DragScrollRect)
            {
                if (scrollRect != null)
                {
                    scrollRect.OnEndDrag(eventData);
                }
                else
                {
                    LogHelper.LogError("ScrollDrag scrollRect is null !");
                }
            }
            else
            {
                base.OnEndDrag(eventData);
            }
            // Reset even when forwarding fails, so the next drag decides afresh.
            DragScrollRect = false;
        }

        /// <summary>
        /// 判断按下角度是否为横向滚动与竖向滚动
        /// </summary>
        /// <param name="eventData"></param>
        /// <returns></returns>
        public bool IsDragItem(PointerEventData eventData)
        {
            // Angle from straight up, from 0 to 180 degrees. A mostly sideways move such as delta
            // (10, 2) gives about 79, which is inside 45..135, so it scrolls. A mostly vertical
            // move gives under 45 or over 135 and starts an item drag.
            float angle = Vector2.Angle(eventData.delta, Vector2.up);
            bool result = angle > MinAngle && angle < MaxAngle;
            return result;
        }
    }
}
