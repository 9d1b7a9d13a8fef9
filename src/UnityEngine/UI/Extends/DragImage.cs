/*
 * A CImage that, on each drag event, passes Input.mousePosition rather than the event's own
 * position to SetOnDragOverHandler. The end of a drag does nothing.
 */
using UnityEngine;
using UnityEngine.UI.Extends;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extends
{
    public class DragImage : CImage, IDragHandler, IEndDragHandler
    {
        public delegate void OnDragOverHandler(Vector2 pos);
        public OnDragOverHandler SetOnDragOverHandler;

        public void OnDrag(PointerEventData eventData)
        {
            if (SetOnDragOverHandler != null)
            {
                SetOnDragOverHandler(Input.mousePosition);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
        }
    }
}
