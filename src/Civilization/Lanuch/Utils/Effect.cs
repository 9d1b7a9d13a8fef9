/*
 * EffectInit gives an effect object a team id, an actor id, a pool reference and event dispatch
 * that forwards each call to a private EventDispatcher. EffectInitEvent is the event it can raise,
 * and it carries the effect itself so a listener knows which instance sent it.
 */
using System;
using UnityEngine;
using Civilization.Launch.Interface;

using Civilization.Launch.Event;
using Civilization.Launch.Delegate;

namespace Civilization.Lanuch.Utils
{
    public class EffectInit : MonoBehaviour, IEventDispatcher   // Launch EffectInit
    {
        public int teamId { get; set; }
        public int actorId { get; set; }
        public IObjectPools<GameObject> prefabPools { get; set; }	//特效池

        /// <summary>
        /// Drops every listener but keeps the dispatcher, so a pooled effect can take new ones.
        /// </summary>
        public virtual void Destroy()
        {
            if (mEventDispatcher != null)
            {
                mEventDispatcher.Destroy();
            }
        }

        #region Event
        /// <summary>
        /// Set when the component is created and never reassigned in this class; each forwarder
        /// below does nothing or returns false if it were null.
        /// </summary>
        private EventDispatcher mEventDispatcher = new EventDispatcher();	//事件派发

        public void RemoveEventListener(System.Int32 type, OnBubbleEventHandler function)
        {
            if (mEventDispatcher != null)
                mEventDispatcher.RemoveEventListener(type, function);
        }

        public void RemoveEventListeners()
        {
            if (mEventDispatcher != null)
                mEventDispatcher.RemoveEventListeners();
        }

        public void AddEventListener(int type, OnBubbleEventHandler function)
        {
            if (mEventDispatcher != null)
                mEventDispatcher.AddEventListener(type, function);
        }

        public bool DispatchEvent(BubbleEventBase eve)
        {
            if (mEventDispatcher != null)
                return mEventDispatcher.DispatchEvent(eve);

            return false;
        }

        public bool HasEventListener(int type)
        {
            if (mEventDispatcher != null)
                return mEventDispatcher.HasEventListener(type);
            else
                return false;
        }

        #endregion
    }

    public class EffectInitEvent : BubbleEventBase
    {
        /// <summary>
        /// Type id a listener passes to AddEventListener to receive this event.
        /// </summary>
        public const int EFFECT_FINISHED = 1001;
        public EffectInit effect;
        /// <summary>
        /// The eventtype goes to the base event; effect is the instance that raised it.
        /// </summary>
        public EffectInitEvent(int eventtype, EffectInit effect)
            : base(eventtype)
        {
            this.effect = effect;
        }
    }
}
