/*
 * Lays out a horizontal row of pooled card elements, one per entry of the data list, inside a
 * content RectTransform sized to their total width. SetObjectsToFill stores the data. RefreshCells
 * returns every current element to ElementPool, builds new ones through CreateElement, then
 * recomputes size and positions through CalculateDragWidth. Measuring and placing are delegated to
 * CScrollRectUnility, which Awake initialises with the viewport, the animation curve and the item
 * size, so Awake must run before any refresh. After placement, elements are ranked by their depth
 * value and each is told its rank.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extends
{
    public class CHorizontalCardLayoutGroup : UIBehaviour
    {
        /// <summary>
        /// Scrollview需要的item的预制引用。
        /// </summary>
        public ScrollRectPool PrefabPool;
        /// <summary>
        /// Pool that supplies and takes back the card GameObjects; the size of its prefab becomes
        /// itemSize.
        /// </summary>
        public ScrollRectPool ElementPool;
        public CScrollRect scrollRect;

        /// <summary>
        /// Scrollview窗口Viewport的RectTransform的引用
        /// </summary>
        public RectTransform viewPort;
        /// <summary>
        /// Content-local x where the first card is placed; it is also added to the content width
        /// and restored as anchoredPosition.x by ResetPos.
        /// </summary>
        public float start_x;

        /// <summary>
        /// 用来缓存ScrollView每一个Item的尺寸.
        /// </summary>
        private Vector2 itemSize;
        /// <summary>
        /// 如果cell拖动绑定到了某个脚本上，可以通过这个反射赋值把那个脚本关联过来，一般情况下这种方式用不到，因为可以直接在预制件上赋予该脚本的引用
        /// </summary>
        protected Type ScorllDragLogicClass;
        /// <summary>
        /// 如果cell显示绑定到了了某个脚本上，可以通过这个反射赋值把那个脚本关联过来，一般情况下这种方式用不到，因为可以直接在预制件上赋予该脚本的引用
        /// </summary>
        protected Type ScrollCellClass;

        /// <summary>
        /// 与Srcollview对应的数据结构列表。
        /// </summary>
        protected ArrayList objectsToFill;

        private float viewPortWidth;
        private float viewPortHalfWidth;
        private RectTransform rectTransform;

        private float drag_width_new;

        private List<Element> elements;

        /// <summary>
        /// Hidden helper RectTransform, pivoted and anchored top-left and sized like one card,
        /// passed to CScrollRectUnility.GetPosition in place of a real card while
        /// CalculateInitDragWidth steps along the row.
        /// </summary>
        private RectTransform transformTool;
        [HideInInspector]
        public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

        /// <summary>
        /// 两种参数传递方式按需使用一种即可
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void SetCellClass<T>() where T : ScrollCellBase
        {
            ScrollCellClass = typeof(T);
        }

        public void SetDragLogic<T>() where T : ScrollDragBaseLogic
        {
            ScorllDragLogicClass = typeof(T);
        }

        protected override void Awake()
        {
            rectTransform = this.transform as RectTransform;
            elements = new List<Element>();
            // The viewport width is read only once here; later changes to the viewport size are
            // not picked up by these fields.
            viewPortWidth = viewPort.rect.width;
            viewPortHalfWidth = viewPortWidth / 2;

            var itemRectTransform = ElementPool.poolObjectPrefab.transform as RectTransform;

            GameObject toolGameObject = new GameObject("Tool");
            transformTool = toolGameObject.AddComponent<RectTransform>();
            transformTool.SetParent(this.transform, false);
            transformTool.pivot = new Vector2(0f, 1f);
            transformTool.anchorMax = new Vector2(0f, 1f);
            transformTool.anchorMin = new Vector2(0f, 1f);

            // The scratch transform and the cached itemSize both take the element prefab's
            // sizeDelta.
            itemSize = transformTool.sizeDelta = itemRectTransform.sizeDelta;

            CScrollRectUnility.Init(viewPort, animationCurve, itemSize);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// A null list is rejected with a warning and the previous list is kept; a valid list is
        /// stored by reference, so later edits to it show on the next RefreshCells.
        /// </summary>
        public void SetObjectsToFill(ArrayList values)
        {
            if (values != null)
            {
                objectsToFill = values;
            }
            else
            {
                Debug.LogWarning("LoopScroolRect SetObjectsToFull values is null !");
            }
        }


        /// <summary>
        /// 利用包裹的形式重置ScrollView的位置到开始容器的位置。
        /// </summary>
        public void ResetPos()
        {
            var pos = rectTransform.anchoredPosition;
            pos.x = start_x;
            rectTransform.anchoredPosition = pos;
            CalculateDragWidth();
        }

        public void RefreshCells()
        {
            // Does nothing in edit mode or while the component is disabled; otherwise
            // objectsToFill must already have been set, or the loop below throws a
            // NullReferenceException.
            if (!Application.isPlaying || !IsActive())
                return;
            ClearCells();

            for (int i = 0; i < objectsToFill.Count; i++)
            {
                if (elements.Count > i)
                {
                    elements[i].UpdataData(objectsToFill[i]);
                    continue;
                }
                // Each new card is named after its index, for example "0", "1", and receives its
                // data item.
                var element = CreateElement(i.ToString(), objectsToFill[i]);
                element.UpdataData(objectsToFill[i]);
                elements.Add(element);
            }
            CalculateDragWidth();
        }

        public void ClearCells()
        {
            // Every element is cleared and returned to ElementPool through its PoolObject
            // component before the list is emptied.
            if (!Application.isPlaying)
                return;
            for (int i = 0; i < elements.Count; i++)
            {
                var element = elements[i];
                element.Clear();
                ElementPool.ReturnObjectToPool(element.GetComponent<PoolObject>());
            }
            elements.Clear();
        }


        protected Element CreateElement(string name, object data)
        {
            // Pooled objects keep their previous transform state, so scale is reset here and the
            // object is reparented without keeping its world position.
            var go = ElementPool.NextAvailableObject(true);
            go.transform.localScale = Vector3.one;
            go.name = name;
            go.transform.SetParent(this.transform, false);
            RectTransform element = go.GetComponent<RectTransform>();
            var myele = go.GetComponent<Element>();
            myele.Init(this.ScrollCellClass, PrefabPool, this.viewPort, element);
            // When the card has a drag part, its ScrollDrag is pointed at scrollRect and its logic
            // gets this card's data. An existing ScrollDragBaseLogic is re-initialised. Otherwise
            // one is created by reflection from the type set with SetDragLogic, which needs a
            // parameterless constructor. If neither exists, the drag keeps no logic.
            if (myele.drag != null)
            {
                var drag = myele.drag.GetComponent<ScrollDrag>();
                drag.scrollRect = this.scrollRect;
                ScrollDragBaseLogic LogicClass = drag.Logic as ScrollDragBaseLogic;
                if (LogicClass == null)
                {
                    if (this.ScorllDragLogicClass != null)
                    {
                        LogicClass = Activator.CreateInstance(ScorllDragLogicClass) as ScrollDragBaseLogic;
                        LogicClass.Init(data, this.PrefabPool, this, myele);
                        drag.Logic = LogicClass;
                    }
                }
                else
                {
                    LogicClass.Init(data, this.PrefabPool, this, myele);
                }
            }
            return myele;
        }

        /// <summary>
        /// 拖动范围控制写在这儿
        /// </summary>
        private void CalculateDragWidth()
        {
            // The content width becomes the measured row width plus start_x, and only then are the
            // cards positioned.
            drag_width_new = CalculateInitDragWidth();
            rectTransform.sizeDelta = new Vector2(drag_width_new + start_x, rectTransform.sizeDelta.y);

            CalculateLayout();
        }

        private float CalculateInitDragWidth()
        {
            // The walk starts with the content offset removed and adds it back at the end. For
            // example, with start_x 20 and anchoredPosition.x -50, it starts at 70, takes one
            // GetPosition step per element, and the result is lowered by 50.
            float pos_x = start_x - rectTransform.anchoredPosition.x;
            for (int i = 0; i < elements.Count; i++)
            {
                pos_x = CScrollRectUnility.GetPosition(transformTool, pos_x);
            }

            return pos_x + rectTransform.anchoredPosition.x;

        }


        /// <summary>
        /// Places cards left to right in list order; each call takes the previous right edge and
        /// returns the next one, and the x after the last card is returned. A copy is then sorted
        /// by ascending depth and each card gets its rank, so the lowest depth gets 0. List.Sort is
        /// not stable, so cards with equal depths may come out in any order.
        /// </summary>
        public float CalculateLayout()
        {
            var items = new List<Element>();
            var current_pos = start_x;
            for (int i = 0; i < elements.Count; i++)
            {
                current_pos = CScrollRectUnility.SetPostion(elements[i], current_pos);
                items.Add(elements[i]);
            }

            items.Sort(OnSortForDepth);
            for (int i = 0; i < items.Count; i++)
            {
                items[i].UpdateDepth(i);
            }
            return current_pos;
        }

        private int OnSortForDepth(Element x, Element y)
        {
            if (x.depth > y.depth) return 1;
            else if (x.depth < y.depth) return -1;
            else return 0;
        }
    }
}
