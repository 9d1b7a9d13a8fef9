/*
 * A drop target that, on drop, pointer enter and pointer exit, finds the DragHandler on the
 * dragged object and passes itself to that handler's logic. An event is forwarded only when all of
 * these hold: the button is Left, the pointer id is 0, the dragged object's logic has a started
 * object, and the dragged object is not this one. Its own Logic property reads the DragHandler on
 * this same object instead. It also forwards listener calls to its own dispatcher.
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
    public class DropHandler : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler, IEventDispatcher
    {
        public virtual DragBaseLogic Logic
        {
            get
            {
                DragHandler dragHandler = gameObject.GetComponent<DragHandler>();
                if (dragHandler != null)
                {
                    return dragHandler.Logic;
                }
                return null;
            }
        }

        public virtual void OnDrop(PointerEventData eventData)
        {
            if (IsLeftTouch(eventData))
            {
                DragHandler dragHandler = GetDragGameObject(eventData);
                // Skips drops onto the object that started the drag, and logic whose started
                // object was never set.
                if (dragHandler != null && dragHandler.Logic != null && dragHandler.Logic.gameObject != null && dragHandler.gameObject != this.gameObject)
                    dragHandler.Logic.OnDrop(this);
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            if (IsLeftTouch(eventData))
            {
                DragHandler dragHandler = GetDragGameObject(eventData);
                // Uses the same checks as OnDrop, so enter and exit reach the logic only while its
                // started object is set.
                if (dragHandler != null && dragHandler.Logic != null && dragHandler.Logic.gameObject != null && dragHandler.gameObject != this.gameObject)
                    dragHandler.Logic.OnPointerEnter(this);
            }
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            if (IsLeftTouch(eventData))
            {
                DragHandler dragHandler = GetDragGameObject(eventData);
                if (dragHandler != null && dragHandler.Logic != null && dragHandler.Logic.gameObject != null && dragHandler.gameObject != this.gameObject)
                    dragHandler.Logic.OnPointerExit(this);
            }
        }

        /// <summary>
        /// 获取拖拽到的GameObject。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected DragHandler GetDragGameObject(PointerEventData data)
        {
            // Uses pointerDrag, the object the drag started on, not the object under the pointer.
            GameObject gameObject = data.pointerDrag;
            if (gameObject != null)
            {
                DragHandler dragHandler = gameObject.GetComponent<DragHandler>();
                return dragHandler;
            }
            return null;
        }

        private bool IsLeftTouch(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && eventData.pointerId == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// These listeners are separate from any drag logic's dispatcher.
        /// </summary>
        protected EventDispatcher m_EventDispatcher = new EventDispatcher();

        public void AddEventListener(int type, OnBubbleEventHandler function)
        {
            m_EventDispatcher.AddEventListener(type, function);
        }
        public bool DispatchEvent(BubbleEventBase eve)
        {
            return m_EventDispatcher.DispatchEvent(eve);
        }
        public bool HasEventListener(int type)
        {
            return m_EventDispatcher.HasEventListener(type);
        }
        public void RemoveEventListener(int type, OnBubbleEventHandler function)
        {
            m_EventDispatcher.RemoveEventListener(type, function);
        }
        public void RemoveEventListeners()
        {
            m_EventDispatcher.RemoveEventListeners();
        }

    }

}
