/*
 * Drag logic for items in a scrolling card row that takes its drag copy from a scroll pool instead
 * of cloning a template. Init must supply the data, pool, layout group and element first, since
 * drag start draws from the pool without checking for a template. The copy is centred, placed last
 * under the given parent and set to ignore raycasts while it is dragged. Drag end turns raycasts
 * back on for that copy.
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
    public abstract class ScrollDragBaseLogic : DragBaseLogic
    {
        protected CHorizontalCardLayoutGroup group;
        protected Element element;
        protected ScrollRectPool scrollRectPool;
        protected object data;
        protected CanvasGroup canvarsGroup;

        public void Init(object data,ScrollRectPool pool,CHorizontalCardLayoutGroup group,Element element)
        {
            this.data = data;
            scrollRectPool = pool;
            this.group = group;
            this.element = element;
        }

        public override void OnBeginDrag(Transform parent, GameObject dragObj)
        {
            if (IsBeginDrag(dragObj))
            {
                m_gameObject = dragObj;
                // Replaces the base template clone, so no prefab from the base Init is needed
                // here.
                cloneObj = scrollRectPool.NextAvailableObject(true);
                cloneTrans = cloneObj.GetComponent<RectTransform>();

                // 点和Pivot都设置为中心点，方便之后调整坐标。
                var center = new Vector2(0.5f, 0.5f);
                cloneTrans.pivot = center;
                cloneTrans.anchorMin = center;
                cloneTrans.anchorMax = center;

                // 由于原对象可能是 ScrollRect子对象，ScrollRect对内容的坐标会进行控制，需要临时克隆到别的父对象中。
                // 让其不收ScrollRect控制，可以自由的进行移动。
                cloneObj.transform.SetParent(parent, false);
                cloneObj.transform.SetAsLastSibling();

                // 添加CanvasGroup组件。方便克隆对象不与别的对象产生不必要的检测相关。
                canvarsGroup =  cloneObj.GetComponent<CanvasGroup>();
                if(canvarsGroup==null)
                {
                    canvarsGroup = cloneObj.AddComponent<CanvasGroup>();
                }
                canvarsGroup.blocksRaycasts = false;

                cloneObj.SetActive(true);

                DragBeginInit(cloneObj);
            }
        }

        public override void OnEndDrag(DropHandler dropHandler)
        {
            // Re-enables raycasts on the last copy so it can be hit again once the drag is over.
            if(canvarsGroup!=null)
            {
                canvarsGroup.blocksRaycasts = true;
            }
        }
    } 
}
