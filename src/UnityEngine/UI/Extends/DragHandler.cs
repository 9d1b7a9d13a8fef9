/*
 * Turns uGUI drag callbacks on its object into calls on an assigned drag logic. Only events with
 * the left button and pointer id 0 count. Drag start finds the nearest Canvas up the hierarchy and
 * passes its transform as the clone's parent. Each drag step passes this object's rect, and drag
 * end passes the DropHandler, if any, on the object under the pointer. An isDragging flag is set
 * at start and cleared at end; while it is set, Update forces an end on a new click or a touch
 * release.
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
    public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        // 拖拽逻辑。用以处理不同拖拽内容的逻辑，减轻组件要求。
        DragBaseLogic baseLogic = null;

        // 为了避免拖拽体跟随鼠标出现的非期望效果，通过此值进行控制。
        // 拖拽开始为true，拖拽结束为false。
        bool isDragging = false;

        public DragBaseLogic Logic
        {
            get { return baseLogic; }
            set { baseLogic = value; }
        }

        void Update()
        {
            // 判断点击时处于拖拽状态。
            if (isDragging)
            {
                // A fresh click, or the end of the first touch, while still marked as dragging
                // forces the end of the drag, with no drop target under it.
                if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
                {
                    // The made-up event has no pointerEnter, so the logic receives a null drop
                    // target. Its button defaults to Left, so it passes the left-touch check.
                    OnEndDrag(new PointerEventData(EventSystem.current) { pointerId = 0 });
                }
            }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (IsLeftTouch(eventData))
            {
                // Searches this object first, then each parent in turn. With no Canvas the drag is
                // ignored and isDragging keeps its value.
                Canvas canvas = this.FindInParents<Canvas>(gameObject);
                if (canvas == null)
                {
                    return;
                }

                if (baseLogic != null)
                {
                    // Set before the logic call, so Update watches for a forced end even if the
                    // logic declines the drag.
                    isDragging = true;
                    baseLogic.OnBeginDrag(canvas.transform, gameObject);
                }
                else
                {
                    LogHelper.LogWarning("DragHandler::OnBeginDrag DragLogic is null.");
                }
            }
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (IsLeftTouch(eventData))
            {
                if (baseLogic != null)
                {
                    isDragging = true;
                    baseLogic.OnDraging(transform as RectTransform, eventData);
                }
            }
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (IsLeftTouch(eventData))
            {
                if (baseLogic != null)
                {
                    // Uses pointerEnter, the object under the pointer at release. The clone
                    // ignores raycasts, so it is not the object picked.
                    DropHandler dropHandler = GetDragGameObject(eventData);
                    baseLogic.OnEndDrag(dropHandler);
                    // Cleared only when a logic exists; with no logic the flag keeps its value.
                    isDragging = false;
                }
                else
                {
                    LogHelper.LogWarning("DragHandler::OnEndDrag DragLogic is null.");
                }
            }
        }  

        /// <summary>
        /// 获取拖拽到的GameObject。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected DropHandler GetDragGameObject(PointerEventData data)
        {
            if (data != null)
            {
                GameObject gameObject = data.pointerEnter;
                if(gameObject!=null)
                {
                    DropHandler dragHandler = gameObject.GetComponent<DropHandler>();
                    return dragHandler;
                }
            }
            return null;
        }

        /// <summary> 
        /// 在父节点中寻找起码包含T中某个组件的节点。 
        /// </summary>  
        /// <param name="go"></param>  
        /// <returns></returns>  
        public T FindInParents<T>(GameObject go) where T : UnityEngine.Component
        {
            // 空判断.
            if (go == null)
            {
                return null;//这里是T类型  
            }
            //首先找自己的组件  
            var comp = go.GetComponent<T>();

            //如果自己没有找到就查找父节点  
            if (comp != null)
            {
                return comp;
            }
            Transform t = go.transform.parent;
            // Stops at the first ancestor that has T, or ends with null after passing the root.
            while (t != null && comp == null)
            {
                //寻找自己的父节点的T组件  
                comp = t.gameObject.GetComponent<T>();
                t = t.parent;
            }
            return comp;
        }

        private bool IsLeftTouch(PointerEventData eventData)
        {
            if (eventData != null)
            {
                // Accepts only events whose button is Left and whose pointer id is 0; every other
                // pointer is ignored by each drag callback.
                if (eventData.button == PointerEventData.InputButton.Left && eventData.pointerId == 0)
                {
                    return true;
                }
            }
            return false;
        }
  }
}
