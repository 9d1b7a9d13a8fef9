/*
 * Recycles the handler lists that EventDispatcher uses as snapshots during dispatch. GetList takes
 * a list from the queue, or makes a new one when the queue is empty, and fills it with a copy of
 * the given handlers. PushList clears a list and queues it for reuse. A single shared instance is
 * created lazily through Instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Civilization.Launch.Delegate;

namespace Civilization.Launch.Event
{
    public class TemporaryListPools
    {
        protected Queue<List<OnBubbleEventHandler>> mPools;
        private static TemporaryListPools temporaryList;
        public TemporaryListPools()
        {
            mPools = new Queue<List<OnBubbleEventHandler>>();
        }
        public static TemporaryListPools Instance
        {
            get
            {
                if (temporaryList == null)
                {
                    temporaryList = new TemporaryListPools();
                }
                return temporaryList;
            }
        }
        /// <summary>
        /// 获取对象池对象
        /// </summary>
        /// <returns></returns>
        private List<OnBubbleEventHandler> PopList()
        {
            if (mPools != null && mPools.Count > 0)
            {
                List<OnBubbleEventHandler> funcList = mPools.Dequeue();
                if (funcList != null)
                {
                    // The list is cleared again on the way out, so a reused list starts empty even
                    // if it was changed while queued.
                    funcList.Clear();
                    return funcList;
                }
            }
            return new List<OnBubbleEventHandler>();
        }
        public void PushList(List<OnBubbleEventHandler> list)
        {
            if (mPools != null && list != null)
            {
                list.Clear();
                // This check keeps one list from being queued twice, which would let two later
                // GetList calls hand out the same list. It scans the whole queue.
                if (!mPools.Contains(list))
                {
                    mPools.Enqueue(list);
                }
            }
        }

        public List<OnBubbleEventHandler> GetList(List<OnBubbleEventHandler> funcs)
        {
            List<OnBubbleEventHandler> functionsTemp = PopList();
            // Handlers are copied in order, so they run in the order they were added. funcs must
            // not be null, since reading its Count would throw.
            for (int i = 0; i < funcs.Count; i++)
            {
                functionsTemp.Add(funcs[i]);
            }
            return functionsTemp;
        }
    }
}
