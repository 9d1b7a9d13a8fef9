/*
 * BubbleEventBase holds only an integer event type. BubbleEvent adds an optional VarStore payload,
 * and its Reset rewinds the payload to position 0 so that each dispatch of the same event object
 * reads the data from the start.
 */
using Civilization.Core.Var;

namespace Civilization.Launch.Event {
    public class BubbleEvent : BubbleEventBase {
        /// <summary>
        /// 事件携带数据
        /// </summary>
        private VarStore m_data;

        public BubbleEvent(int type, VarStore data = null)
            : base(type) {
            this.m_data = data;
        }

        /// <summary>
        /// 事件携带数据
        /// </summary>
        public VarStore data {
            get { return this.m_data; }
        }

        /// <summary>
        /// 重置事件数据,该方法必须在EventDispatcher.DispatchEvent执行抛出事件之前执行，否者多次抛出时会出现数据位置不对问题
        /// </summary>
        public override void Reset() {
            // With no payload, Reset has nothing to rewind.
            if (this.m_data != null) {
                m_data.Position = 0;
            }
        }
    }

    /// <summary>
    /// 事件对象基类
    /// </summary>
    public abstract class BubbleEventBase {
        /// <summary>
        /// 事件名称
        /// </summary>
        private int m_eventType;

        public BubbleEventBase(int eventtype) {
            this.m_eventType = eventtype;
        }

        /// <summary>
        /// 事件名称
        /// </summary>
        public int type {
            get { return this.m_eventType; }
        }

        public virtual void Reset() {
        }
    }
}
