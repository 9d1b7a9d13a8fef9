/*
 * One slot in a scrolled row that keeps its own position values and borrows a pooled display copy
 * only while it is near the viewport. Init must run before CheckVisible to supply the cell type,
 * pool, viewport and content. The drag field must also be set, because copies are placed under it.
 * CheckVisible takes a copy from the pool when the stored distance is within half the viewport
 * width, and returns it to the pool otherwise. UpdataData stores the data and pushes it to the
 * current copy, and each newly taken copy receives the stored data.
 */
using UnityEngine;
using Civilization.Launch.Event;
using Civilization.Launch.Delegate;
using Civilization.Launch.Helpers;

namespace UnityEngine.UI.Extends
{
    public class Element : MonoBehaviour
    {
        public Vector3 viewPos; // ViewPort坐标
        public Vector3 worldPos; // 世界坐标
        public Vector3 viewPortCoord; // 相对ViewPort的坐标
        /// <summary>
        /// Offset from the viewport's anchored x, set by the layout helper before CheckVisible
        /// reads it.
        /// </summary>
        public float distance
        {
            get
            {
                return m_distance;
            }
            set
            {
                m_distance = value;
            }
        }

        /// <summary>
        /// 本体相对位置
        /// </summary>
        public Vector3 anchoredPosition
        {
            get
            {
                return rectSelf.anchoredPosition;
            }
            set
            {
                rectSelf.anchoredPosition = value;
            }
        }

        public float m_distance;
        public float parabola;
        public int depth;

        // 开启拖拽后，复制体所在对象，复制出的对象保存在此对象之下。
        public GameObject drag;

        public float factor;
        ScrollRectPool PrefabPool;
        System.Type ScrollCellClass;
        // 数据
        System.Object data;

        float viewPortWidth; // 显示区域宽度
        float viewPortHalfWidth; // 显示区域半宽

        RectTransform rectSelf = null; // 本体
        RectTransform viewPort = null; // viewport
        RectTransform content = null; // content
        RectTransform prefab = null; // 元素

        float originalWidth;
        float originalHeight;

        /// <summary>
        /// 初始化时设置引用的类，以及复制体使用的池，视口，以及内容区域。
        /// </summary>
        /// <param name="ScrollCellClass">派生自ScrollCellBase的元素类。每个元素都可以独立制作样式，方便开发。</param>
        /// <param name="prefabPool">复制体使用的对象池。</param>
        /// <param name="viewPort">ScrollRect的视口。</param>
        /// <param name="content">ScrollRect的内容区域。</param>
        public void Init(System.Type ScrollCellClass, ScrollRectPool prefabPool, RectTransform viewPort, RectTransform content)
        {
            this.ScrollCellClass = ScrollCellClass;
            PrefabPool = prefabPool;
            this.viewPort = viewPort;
            this.content = content;

            viewPortWidth = viewPort.rect.width;
            viewPortHalfWidth = viewPortWidth / 2;
        }

        private void Awake()
        {
            // The size is read once, before any scaling. Objects without a RectTransform leave
            // both sizes at zero.
            rectSelf = this.transform as RectTransform;
            if(rectSelf!=null)
            {
                originalWidth = rectSelf.sizeDelta.x;
                originalHeight = rectSelf.sizeDelta.y;
            }
        }

        public void UpdateDepth(int depth)
        {
            // Sets the slot's order among its siblings; a higher index draws later, on top.
            rectSelf.SetSiblingIndex(depth);
        }

        public void UpdataData(System.Object obj)
        {
            data = obj;
            if (prefab != null)
            {
                // With no current copy the data is only stored, and it is applied when
                // CheckVisible next takes a copy.
                var cell = prefab.GetComponent(ScrollCellClass) as ScrollCellBase;
                if (cell != null)
                {
                    cell.SetData(obj);
                }
            }
        }

        public void Clear()
        {
            if(prefab!=null)
            {
                // Returns the copy through its pool component and forgets it, so calling again
                // does nothing.
                PrefabPool.ReturnObjectToPool(prefab.GetComponent<PoolObject>());
                prefab = null;
            }
        }
        
        /// <summary>
        /// 根据视口位置与显示坐标进行判断是否在可见区域内，返回值标识是否存在复制体。
        /// </summary>
        /// <returns></returns>
        public bool CheckVisible()
        {
            // 距离判断，如果超出显示区域，则回收复制体并直接返回。
            if (Mathf.Abs(distance) > viewPortHalfWidth)
            {
                Clear();
                return false;
            }

            // 需要显示并且复制体为空时，进行复制操作。
            if (prefab == null)
            {
                var obj = PrefabPool.NextAvailableObject(true);
                obj.transform.SetParent(drag.transform, false);
                prefab = obj.GetComponent<RectTransform>();

                var center = new Vector2(.5f,.5f);
                // Anchors go to the centre of the drag object and scale resets to one, since a
                // pooled copy may carry values from an earlier use.
                prefab.anchoredPosition = center;
                prefab.anchorMin = center;
                prefab.anchorMax =center;
                prefab.localScale = Vector3.one;

                var cell = obj.GetComponent(ScrollCellClass) as ScrollCellBase;
                // A pooled copy may lack the cell component; when it does, the component is added
                // and initialised here.
                if (cell == null)
                {
                    cell = obj.AddComponent(ScrollCellClass) as ScrollCellBase;
                    cell.Init();
                }

                // Every new copy gets the current data, so a slot that scrolls back into view
                // shows it again.
                cell.SetData(data);
            }
            return true;
        }
    }
}
