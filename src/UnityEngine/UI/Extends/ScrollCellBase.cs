using Civilization.Launch.Delegate;
using Civilization.Launch.Event;

namespace UnityEngine.UI.Extends
{
    /// <summary>
    /// A cell that a list fills: Init finds its parts (the list calls it, once, after adding the
    /// cell), SetData shows a value, Destroy lets the parts go. It raises its events to whoever
    /// listens on it.
    /// </summary>
    public class ScrollCellBase : MonoBehaviour, IEventDispatcher
    {
        private EventDispatcher mEventDispatcher = new EventDispatcher();

        public virtual void Init()
        {
        }

        public virtual void SetData(object value)
        {
        }

        public virtual void Destroy()
        {
        }

        /// <summary>
        /// The component of the child at the path ("a/b"), or null.
        /// </summary>
        protected T GetChild<T>(string path) where T : Component
        {
            Transform child = transform.Find(path);
            return child != null ? child.GetComponent<T>() : null;
        }

        public void AddEventListener(int type, OnBubbleEventHandler function)
        {
            mEventDispatcher.AddEventListener(type, function);
        }

        public bool DispatchEvent(BubbleEventBase evet)
        {
            return mEventDispatcher.DispatchEvent(evet);
        }

        public bool HasEventListener(int type)
        {
            return mEventDispatcher.HasEventListener(type);
        }

        public void RemoveEventListener(int type, OnBubbleEventHandler function)
        {
            mEventDispatcher.RemoveEventListener(type, function);
        }

        public void RemoveEventListeners()
        {
            mEventDispatcher.RemoveEventListeners();
        }
    }
}
