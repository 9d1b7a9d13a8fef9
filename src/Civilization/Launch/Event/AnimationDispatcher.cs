/*
 * Gives a GameObject its own event dispatcher. Each IEventDispatcher method is forwarded to a
 * private EventDispatcher, and two public methods dispatch an AnimationEvent of type 93001 or
 * 93002 that carries this GameObject as its target. Listeners register by type through
 * AddEventListener. The dispatcher is destroyed together with the component.
 */
using Civilization.Launch.Delegate;
using UnityEngine;

namespace Civilization.Launch.Event {
    public class AnimationDispatcher : MonoBehaviour, IEventDispatcher {
        protected EventDispatcher m_EventDispatcher = new EventDispatcher();

        /// <summary>
        /// 动画播放完成事件
        /// </summary>
        public void DispatchAnimatorComplete() {
            DispatchEvent(new AnimationEvent(93002, this.gameObject));
        }

        /// <summary>
        /// 动画开始事件
        /// </summary>
        public void DispatchAnimatorStart() {
            DispatchEvent(new AnimationEvent(93001, this.gameObject));
        }

        /// <summary>
        /// Unity calls this when the component is destroyed. Destroying the dispatcher here ends
        /// its use together with the GameObject.
        /// </summary>
        private void OnDestroy() {
            this.m_EventDispatcher.Destroy();
        }

        public void AddEventListener(int type, OnBubbleEventHandler function) {
            this.m_EventDispatcher.AddEventListener(type, function);
        }

        public bool DispatchEvent(BubbleEventBase eve) {
            return this.m_EventDispatcher.DispatchEvent(eve);
        }

        public bool HasEventListener(int type) {
            return this.m_EventDispatcher.HasEventListener(type);
        }

        public void RemoveEventListener(int type, OnBubbleEventHandler function) {
            this.m_EventDispatcher.RemoveEventListener(type, function);
        }

        public void RemoveEventListeners() {
            this.m_EventDispatcher.RemoveEventListeners();
        }
    }

    /// <summary>
    /// Adds the dispatching GameObject to the base event type, so listeners can tell which object's
    /// animation sent the event.
    /// </summary>
    public class AnimationEvent : BubbleEventBase {
        //派发位置
        public GameObject target;

        public AnimationEvent(int type, GameObject gameObject)
            : base(type) {
            target = gameObject;
        }
    }
}
