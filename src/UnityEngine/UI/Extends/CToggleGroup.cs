/*
 * Keeps the CToggles registered with it and lets at most one of them stay on. NotifyToggleOn
 * switches every other member off and then raises OnNotifyToggleOnEvent. CToggle.Set reads
 * allowSwitchOff to decide whether the last toggle that is on may turn off. Members add and remove
 * themselves through RegisterToggle and UnregisterToggle, and duplicates are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI.Extends
{
	[AddComponentMenu("UI/CToggle Group", 32), DisallowMultipleComponent]
	public class CToggleGroup : UIBehaviour
	{
		[SerializeField]
		public class NotifyToggleOnEvent : UnityEvent<CToggle>
		{
		}

		[SerializeField]
		private bool m_AllowSwitchOff;

		private CToggleGroup.NotifyToggleOnEvent mOnNotifyToggleOnEvent = new CToggleGroup.NotifyToggleOnEvent();

		private List<CToggle> m_Toggles = new List<CToggle>();

		public CToggleGroup.NotifyToggleOnEvent OnNotifyToggleOnEvent
		{
			get
			{
				return this.mOnNotifyToggleOnEvent;
			}
		}

		public bool allowSwitchOff
		{
			get
			{
				return this.m_AllowSwitchOff;
			}
			set
			{
				this.m_AllowSwitchOff = value;
			}
		}

		protected CToggleGroup()
		{
		}

		private void ValidateToggleIsInGroup(CToggle toggle)
		{
			if (toggle == null || !this.m_Toggles.Contains(toggle))
			{
				// Called first in NotifyToggleOn, so a toggle that is null or not in the list
				// throws before any member changes.
				throw new ArgumentException(string.Format("Toggle {0} is not part of ToggleGroup {1}", new object[]
				{
					toggle,
					this
				}));
			}
		}

        /// <summary>
        /// Turns on each toggle whose ToggleIndex matches. If several match, each later one
        /// switches the earlier ones off, so the last one stays on. With no match, nothing changes.
        /// </summary>
        public void SelectedIndex(int index)
        {
            for (int i = 0;i<this.m_Toggles.Count;++i)
            {
                if (this.m_Toggles[i].ToggleIndex == index)
                {
                    m_Toggles[i].isOn = true;
                    this.NotifyToggleOn(m_Toggles[i]);
                }
            }
        }

		public void NotifyToggleOn(CToggle toggle)
		{
			this.ValidateToggleIsInGroup(toggle);
			for (int i = 0; i < this.m_Toggles.Count; i++)
			{
				if (!(this.m_Toggles[i] == toggle))
				{
					// This goes through CToggle.Set. Since the notifying toggle is already on,
					// AnyTogglesOn is true and the others are not forced back on.
					this.m_Toggles[i].isOn = false;
				}
			}
			if (this.OnNotifyToggleOnEvent != null)
			{
				this.OnNotifyToggleOnEvent.Invoke(toggle);
			}
		}

		public void UnregisterToggle(CToggle toggle)
		{
			if (this.m_Toggles.Contains(toggle))
			{
				this.m_Toggles.Remove(toggle);
			}
		}

		public void RegisterToggle(CToggle toggle)
		{
			if (!this.m_Toggles.Contains(toggle))
			{
				this.m_Toggles.Add(toggle);
			}
		}

		public bool AnyTogglesOn()
		{
			return this.m_Toggles.Find((CToggle x) => x.isOn) != null;
		}

		public IEnumerable<CToggle> ActiveToggles()
		{
			return from x in this.m_Toggles
			where x.isOn
			select x;
		}

		public void SetAllTogglesOff()
		{
			// Switch-off is allowed only while the loop runs, so CToggle.Set does not force the
			// last toggle back on. The stored setting is restored afterwards.
			bool allowSwitchOff = this.m_AllowSwitchOff;
			this.m_AllowSwitchOff = true;
			for (int i = 0; i < this.m_Toggles.Count; i++)
			{
				this.m_Toggles[i].isOn = false;
			}
			this.m_AllowSwitchOff = allowSwitchOff;
		}
	}
}
