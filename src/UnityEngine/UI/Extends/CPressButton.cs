/*
 * Two pointer-driven buttons. CPressButton reports press and release as one bool event.
 * CPressTimeButton separates an immediate down event, a one-time long-press event raised from
 * Update after delay seconds, and an up event.
 */
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
namespace UnityEngine.UI.Extends
{
	[AddComponentMenu("UI/Extends/CPressButton")]
	public class CPressButton:Button
	{
		[System.Serializable]
		public class ButtonPressedEvent:UnityEvent<bool>
		{
		}

		// Event delegates triggered on press and release.
		private ButtonPressedEvent m_onPress = new ButtonPressedEvent();

		/// <summary>
		/// Read-only; listeners receive true on pointer down and false on pointer up.
		/// </summary>
		public ButtonPressedEvent onPress {get{return m_onPress;}}

		public override void OnPointerDown(PointerEventData eventData)
		{
			if (onPress != null)
				onPress.Invoke(true);
		}

		public override void OnPointerUp(PointerEventData eventData)
		{
			if (onPress != null)
				onPress.Invoke(false);
		}
	}

	public class CPressTimeButton : MonoBehaviour,
	IPointerUpHandler,
	IPointerDownHandler,
	IPointerExitHandler
	{

		public class ClickEvent : UnityEvent { }
		public class PressEvent : UnityEvent { }
		public class ClickUpEvent : UnityEvent { }

		private bool isDown;
		private bool doPressEvent;
		private float lastIsDownTime;

		/// <summary>
		/// Seconds the pointer must stay down, without leaving the button, before onPress fires.
		/// </summary>
		public float delay = 0.2f;

		private ClickEvent m_onClickDown = new ClickEvent();
		private PressEvent m_onPress = new PressEvent();
		private ClickUpEvent m_onCUp = new ClickUpEvent();

		public ClickEvent onClickDown
		{
			get { return m_onClickDown; }
			set { m_onClickDown = value; }
		}

		public PressEvent onPress
		{
			get { return m_onPress; }
			set { m_onPress = value; }
		}

		public ClickUpEvent onCUp
		{
			get { return m_onCUp; }
			set { m_onCUp = value; }
		}

		void Update()
		{
			// Fires onPress once per hold. For example, with the pointer down at t=1.0 and delay
			// 0.2, the first frame after t=1.2 invokes it, and doPressEvent blocks repeats until
			// pointer up or exit.
			if (isDown&&((Time.time-this.lastIsDownTime)> delay))
			{
                if (this.doPressEvent == false)
                {
                    this.lastIsDownTime = Time.time;
                    this.doPressEvent = true;
                    this.m_onPress.Invoke();
                }
            }
		}

		public void OnPointerDown(PointerEventData eventData)
		{
            // Starts the hold timer that Update checks and fires onClickDown at once.
            this.isDown = true;
            this.lastIsDownTime = Time.time;
            this.m_onClickDown.Invoke();
        }

		public void OnPointerUp(PointerEventData eventData)
		{
            this.isDown = false;
            // Clearing doPressEvent re-arms the long press for the next hold.
            this.doPressEvent = false;
            this.onCUp.Invoke();
        }
		/// <summary>
		/// A press that slides off the button does not fire.
		/// </summary>
		public void OnPointerExit(PointerEventData eventData)
        {
            // Clearing isDown stops Update from timing the current hold.
            isDown = false;
            if (this.doPressEvent == true)
            {
                this.doPressEvent = false;
            }
        }
    }
}
