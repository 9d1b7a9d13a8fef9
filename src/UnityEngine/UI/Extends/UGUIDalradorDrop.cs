/*
 * Acts as a drop target for objects carrying UGUIDalradorDrag. While such a drag hovers,
 * containerImage takes highlightColor, and the color saved in OnEnable comes back on exit or drop.
 * GetDropSprite is the shared filter: it accepts the dragged object only when it has
 * UGUIDalradorDrag with bDrag set and is not in scroll mode. On an accepted drop, OnDropCallBack
 * receives the dragged object and receivingImage's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace UnityEngine.UI.Extends
{
    public class UGUIDalradorDrop : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
    {
        [HideInInspector]
        public delegate void callBack(GameObject drag,GameObject drop);//drag drop
        public callBack OnDropCallBack = null;

        public Image containerImage;
        public MaskableGraphic receivingImage;
        public bool bReceviImage = true;
        private Color normalColor;
        public Color highlightColor = Color.yellow;

        public void OnEnable()
        {
            // normalColor is captured each time the component is enabled, so a color change made
            // while it is disabled becomes the new normal.
            if (containerImage != null)
                normalColor = containerImage.color;
        }

        public void OnDrop(PointerEventData data)
        {
            if (containerImage != null)
                containerImage.color = normalColor;

            GameObject draggable;
            // In both branches the callback needs a non-null receivingImage and an accepted drag;
            // the branches differ only in where the null check sits.
            if (!bReceviImage)
            {
                draggable = GetDropSprite(data);
                if (OnDropCallBack != null && receivingImage != null && draggable != null)
                {
                    OnDropCallBack(draggable,receivingImage.gameObject);
                }
                return;
            }

            if(receivingImage == null)
                return;
            draggable = GetDropSprite(data);
            if (draggable != null)
            {
                if (OnDropCallBack != null)
                {
                    OnDropCallBack(draggable, receivingImage.gameObject);
                }
            }
        }

        public void OnPointerEnter(PointerEventData data)
        {
            if (containerImage == null)
                return;

            GameObject draggable = GetDropSprite(data);
            if (draggable != null)
                containerImage.color = highlightColor;
        }

        public void OnPointerExit(PointerEventData data)
        {
            if (containerImage == null)
                return;
            containerImage.color = normalColor;
        }

        private GameObject GetDropSprite(PointerEventData data)
        {
            var originalObj = data.pointerDrag;
            if (originalObj == null)
                return null;

            var dragMe = originalObj.GetComponent<UGUIDalradorDrag>();
            if (dragMe == null)
                return null;

            // A drag in scroll mode (bMoveing) or with dragging switched off is rejected, so
            // scrolling the list neither highlights nor drops.
            if (!dragMe.bDrag || dragMe.bMoveing)
            {
                return null;
            }

            return originalObj;
        }
    }
}
