/*
 * Serializable position slot for armies that also tracks which controllers are using it. Push
 * queues a controller once, Pop releases the oldest and dispatches POP_ARMYPOINT_EVENT carrying
 * this point, and Peek and useCount inspect the queue. Only attackType and Position are
 * serialized.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Civilization.Core.Var;
using Civilization.Launch.Event;
namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class ArmyPoint : EventDispatcher
    {

        public const int POP_ARMYPOINT_EVENT = 1001;
        public int attackType;
        public UnityEngine.Vector3 Position;
        //计算距离
        [NonSerialized]
        public float distance;
        /**使用该换位的对象*/
        [NonSerialized]
        System.Collections.Queue showQueue;

        [NonSerialized]
        public string uniqueId;

        public ArmyPoint()
        {
            showQueue = new System.Collections.Queue();
        }

        /// <summary>
        /// Makes a new point with the same attackType and with Position offset by endPos; for
        /// example, (1,0,2) with endPos (10,0,5) gives (11,0,7). The copy starts with an empty user
        /// queue and default distance and uniqueId.
        /// </summary>
        public ArmyPoint Clone( UnityEngine.Vector3 endPos)
        {
            ArmyPoint point = new ArmyPoint();
            point.attackType = attackType;
            point.Position = this.Position + endPos;
            return point;
        }
        /// <summary>
        /// 添加使用者
        /// </summary>
        /// <param name="controller"></param>
        public void Push(object controller)
        {
            // A controller already in the queue is not added again, so useCount counts distinct
            // users.
            if (!this.showQueue.Contains(controller))
            {
                showQueue.Enqueue(controller);
            }
        }
        /// <summary>
        /// 弹出使用者
        /// </summary>
        public void Pop()
        {
             
            // Popping an empty queue does nothing and sends no event.
            if (showQueue.Count > 0)
            {
                showQueue.Dequeue();
                // The event payload is a VarStore holding this point, so listeners can tell which
                // slot was freed.
                VarStore store = VarStore.CreateVarStore();
                store.AddObject(this);
                DispatchEvent(new BubbleEvent(POP_ARMYPOINT_EVENT, store));
            }
        }

        public object Peek()
        {
            if (showQueue.Count > 0)
            {
                return showQueue.Peek();
            }
            return null;
        }

        public int useCount
        {
            get
            {
                if (showQueue != null)
                {
                    return showQueue.Count;
                }
                return 0;
            }
        }


    }
}
