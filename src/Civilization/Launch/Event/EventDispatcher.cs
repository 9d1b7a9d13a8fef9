/*
 * Keeps, for each integer event type, an ordered list of handler delegates and calls them when an
 * event of that type is dispatched. AddEventListener and RemoveEventListener edit the per-type
 * lists. DispatchEvent copies the current list into a pooled list from TemporaryListPools, calls
 * each handler from that copy, then returns the copy to the pool. The map is created lazily
 * through the list property, so after Destroy drops it a later call starts again with an empty
 * map.
 */
using UnityEngine;
using Civilization.Launch.Delegate;
using System.Collections.Generic;
using Civilization.Launch.Helpers;
using System;
namespace Civilization.Launch.Event
{
    public class EventDispatcher : IEventDispatcher
    {
        /// <summary>
        /// Backing map; it is null until first use and again after Destroy. Read it through list so
        /// it is recreated on demand.
        /// </summary>
        private Dictionary<int, List<OnBubbleEventHandler>> mList;
        private Dictionary<int, List<OnBubbleEventHandler>> list
        {
            get
            {
                if (mList == null)
                {
                    mList = new Dictionary<int, List<OnBubbleEventHandler>>();
                }
                return mList;
            }
        }
        public virtual void Destroy()
        {
            RemoveEventListeners();
            mList = null;
        }
        public void AddEventListener(int type, OnBubbleEventHandler function)
        {
            List<OnBubbleEventHandler> functions;
            if (list.ContainsKey(type))
            {
                functions = list[type];

                // The same delegate is stored at most once per type. Adding handler A twice for
                // 90001 leaves one entry, so A runs once per dispatch.
                if (!functions.Contains(function))
                {
                    functions.Add(function);
                }
            }
            else
            {
                functions = new List<OnBubbleEventHandler>();
                functions.Add(function);
                list.Add(type, functions);
            }
        }

        public bool DispatchEvent(BubbleEventBase evet)
        {
            bool dispatched = false;
            if (evet != null && list != null && list.Count > 0)
            {
                int type = evet.type;
                if (list.ContainsKey(type))
                {
                    List<OnBubbleEventHandler> functions = list[type];
                    // Handlers run from a copy, so a handler that adds or removes listeners for
                    // this type changes the stored list, not the one being enumerated. Changes
                    // made during a dispatch apply from the next dispatch.
                    List<OnBubbleEventHandler> functionsTemp = TemporaryListPools.Instance.GetList(functions);
                    // This is true once the type has an entry, even if its list is empty after
                    // removals.
                    dispatched = true;
                    foreach (OnBubbleEventHandler evetHandler in functionsTemp)
                    {
                        // Reset runs before every handler call, not once per dispatch.
                        evet.Reset();
                        evetHandler(evet);
                    }
                    TemporaryListPools.Instance.PushList(functionsTemp);
                    functionsTemp = null;
                }
            }
            return dispatched;
        }


        public bool HasEventListener(int type)
        {
            // This stays true for a type whose handlers were all removed, because
            // RemoveEventListener leaves the empty list in the map.
            return list.ContainsKey(type);

        }

        public void RemoveEventListener(int type, OnBubbleEventHandler function)
        {
            if (list != null && list.Count > 0 && list.ContainsKey(type))
            {
                List<OnBubbleEventHandler> functions = list[type];

                if (functions != null && functions.Count > 0 && functions.Contains(function))
                {
                    functions.Remove(function);
                }
            }
        }

        public void RemoveEventListeners()
        {
            try
            {
                if (list != null)
                {
                    foreach (List<OnBubbleEventHandler> items in list.Values)
                    {
                        items.Clear();
                    }
                    list.Clear();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("EventDispatcher::RemoveEventListeners Exception = ", e.Message);
            }

        }
    }
}
