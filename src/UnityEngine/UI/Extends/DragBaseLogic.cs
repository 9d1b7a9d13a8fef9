/*
 * Base for drag behaviour that a DragHandler drives. On drag start it clones a template into a
 * given parent, centres the clone's anchors and pivot, makes it ignore raycasts, then moves it
 * with the pointer. Subclasses decide whether a drag may start and set up the clone; the end,
 * drop, enter and exit hooks do nothing here and are left for subclasses. Init must supply a
 * template before a drag starts, since no clone is made without one. The class also forwards
 * event-listener calls to its own dispatcher.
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
    public abstract class DragBaseLogic : IEventDispatcher
    {
        // 拖拽用到的模板对象
        protected GameObject prefab;

        // 克隆的对象，这个变量自己写时，最好先做非空判断。
        protected GameObject cloneObj;

        // 克隆对象的transform，因为在拖拽时对象珍需要根据鼠标进行移动调整位置，所以比较
        // 常用所以声明了出来，后续需要其他属性在其他逻辑中进行获取。
        protected RectTransform cloneTrans;

        /// <summary>
        /// The object the drag started on, set only when a clone is made. DropHandler forwards
        /// drops and hover events only while this is set.
        /// </summary>
        protected GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        /// <summary>
        /// 初始化时使用。为逻辑设置对应的模板对象。
        /// </summary>
        /// <param name="prefabObj"></param>
        public virtual void Init(GameObject prefabObj)
        {
            // A null template is ignored and any earlier template is kept.
            if (prefabObj != null)
            {
                prefab = prefabObj;
            }
        }

        /// <summary>
        /// 开始拖拽
        /// </summary>
        /// <param name="parent">克隆到的父对象。</param>
        /// <param name="dragObj">开始拖拽的对象。</param>
        public virtual void OnBeginDrag(Transform parent, GameObject dragObj)
        {
            // The subclass check runs before the template check, so it is called even when no
            // template exists.
            if (IsBeginDrag(dragObj))
            {
                if (prefab != null)
                {
                    m_gameObject = dragObj;
                    // Each drag start makes a fresh clone from the template. This class keeps no
                    // earlier clone and does not remove one, so subclasses own the clone's
                    // cleanup.
                    cloneObj = GameObject.Instantiate(prefab);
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
                    var group = cloneObj.AddComponent<CanvasGroup>();
                    // Without this, the clone under the pointer would catch the raycast, and the
                    // drop target found at drag end would be the clone rather than what lies
                    // beneath it.
                    group.blocksRaycasts = false;

                    cloneObj.SetActive(true);

                    // Runs last, so the subclass receives a clone that is already parented,
                    // centred and active.
                    DragBeginInit(cloneObj);
                }
            }
        }

        /// <summary>
        /// 拖拽中
        /// </summary>
        /// <param name="rectTransform">UGUI画布的IRectTransform组件。</param>
        /// <param name="eventData">触发的事件信息。</param>
        public virtual void OnDraging(RectTransform rectTransform,PointerEventData eventData)
        {
            if (cloneObj != null)
            {
                Vector3 position;
                // Converts the screen point onto the plane of the given rect using the press
                // camera. When the conversion fails, the clone stays where it was.
                if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out position))
                {
                    cloneTrans.position = position;
                }
            }
        }

        /// <summary>
        /// 拖拽结束
        /// </summary>
        /// <param name="dropHandler">播放拖拽操作的DropHandler组件。通过此参数进行判断是否触发拖拽逻辑。</param>
        public virtual void OnEndDrag(DropHandler dropHandler)
        {
        }

        /// <summary>
        /// 放置时
        /// </summary>
        /// <param name="dropHandler">播放拖拽操作的DropHandler组件。通过此参数进行判断是否触发拖拽逻辑。</param>
        public virtual void OnDrop(DropHandler dropHandler)
        {
        }

        /// <summary>
        /// 进入。
        /// </summary>
        /// <param name="dropHandler">播放拖拽操作的DropHandler组件。通过此参数进行判断是否触发拖拽逻辑。</param>
        public virtual void OnPointerEnter(DropHandler dropHandler)
        {

        }

        /// <summary>
        /// 推出。
        /// </summary>
        /// <param name="dropHandler">播放拖拽操作的DropHandler组件。通过此参数进行判断是否触发拖拽逻辑。</param>
        public virtual void OnPointerExit(DropHandler dropHandler)
        {

        }

        /// <summary>
        /// 进行拖拽前的校验。通过此函数可以进行判断，如果拖拽没有意义，可以终止拖拽行为。
        /// </summary>
        /// <param name="dragObj">客户端挂载的拖拽对象DragHandler的组件对象。</param>
        /// <returns></returns>
        protected abstract bool IsBeginDrag(GameObject dragObj);

        /// <summary>
        /// 拖拽开始前的数据初始化事件。通过此来进行克隆对象的相关初始化内容。
        /// </summary>
        /// <param name="cloneObj">克隆出来的拖拽体。</param>
        protected abstract void DragBeginInit(GameObject cloneObj);

        /// <summary>
        /// Listeners registered here belong to this logic object only; the five methods below just
        /// forward to it.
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
