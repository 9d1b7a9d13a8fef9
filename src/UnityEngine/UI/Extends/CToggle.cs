/*
 * Implements a Selectable on/off toggle that raises onValueChanged when its state changes and
 * shows the state by fading a checkmark graphic's alpha. Visual states (normal, highlighted,
 * pressed, disabled) go through DoStateTransition to a colour tween, a sprite swap by name on a
 * CImage target, or an animator trigger. Inside a CToggleGroup the toggle registers while enabled
 * and unregisters while disabled. Turning on notifies the group, which switches the other members
 * off. Left clicks and submit events flip the state only while the toggle is active and
 * interactable.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace UnityEngine.UI.Extends
{
	[AddComponentMenu("UI/Extends/CToggle", 59)]
	public class CToggle : Selectable, IPointerClickHandler, ISubmitHandler, ICanvasElement
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<CToggle>
		{
		}

		public enum ToggleTransition
		{
			None,
			Fade
		}

        [SerializeField]
        private string m_HighlightedSpriteName;

        [SerializeField]
        private string m_PressedSpriteName;

        [SerializeField]
        private string m_DisabledSpriteName;

        /// <summary>
        /// Read by CToggleGroup.SelectedIndex to find toggles by number. Nothing checks that it is
        /// unique within a group.
        /// </summary>
        [SerializeField]
        private int m_ToggleIndex;

		[SerializeField]
		private CToggle.ToggleEvent m_onValueChanged = new CToggle.ToggleEvent();

		public CToggle.ToggleTransition toggleTransition = CToggle.ToggleTransition.Fade;

		public Graphic graphic;

		[SerializeField]
		private CToggleGroup m_Group;

		[Tooltip("Is the toggle currently on or off?"), SerializeField, FormerlySerializedAs("m_IsActive")]
		private bool m_IsOn;

        public int ToggleIndex
        {
            get
            {
                return this.m_ToggleIndex;
            }
        }
        public void SetToogleIndex(int index)
        {
            this.m_ToggleIndex = index;
        }

		public CToggle.ToggleEvent onValueChanged
		{
			get
			{
				return this.m_onValueChanged;
			}
		}

		/// <summary>
		/// Yields null when the target graphic is not a CImage, and the colour and sprite
		/// transitions then do nothing.
		/// </summary>
		public CImage cImage
		{
			get
			{
				return this.targetGraphic as CImage;
			}
			set
			{
				this.targetGraphic = value;
			}
		}

		protected CToggle()
		{
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		protected override void DoStateTransition(Selectable.SelectionState state, bool instant)
		{
			Color color;
			string sprite;
			string triggername;
			switch (state)
			{
				case SelectionState.Normal:
					color = this.colors.normalColor;
					sprite = string.Empty;
					triggername = this.animationTriggers.normalTrigger;
					break;
				case SelectionState.Highlighted:
					color = this.colors.highlightedColor;
                    sprite = this.m_HighlightedSpriteName;
                    triggername = this.animationTriggers.highlightedTrigger;
					break;
				case SelectionState.Pressed:
					color = this.colors.pressedColor;
                    sprite = this.m_PressedSpriteName;
                    triggername = this.animationTriggers.pressedTrigger;
					break;
				case SelectionState.Disabled:
					color = this.colors.disabledColor;
                    sprite = this.m_DisabledSpriteName;
                    triggername = this.animationTriggers.disabledTrigger;
					break;
				default:
					color = Color.black;
					sprite = null;
					triggername = string.Empty;
					break;
			}
			// No visual change is made while the object is inactive in the hierarchy.
			if (base.gameObject.activeInHierarchy)
			{
				switch (this.transition)
				{
					case Selectable.Transition.ColorTint:
						this.StartColorTween(color * this.colors.colorMultiplier, instant);
						break;
					case Selectable.Transition.SpriteSwap:
						this.DoSpriteSwap(sprite);
						break;
					case Selectable.Transition.Animation:
						this.TriggerAnimation(triggername);
						break;
				}
			}
		}

		private void StartColorTween(Color targetColor, bool instant)
		{
			if (this.cImage == null)
			{
				return;
			}
			// An instant transition uses a zero duration; otherwise the Selectable's fadeDuration
			// is used.
			this.cImage.CrossFadeColor(targetColor, (!instant) ? this.colors.fadeDuration : 0f, true, true);
		}

		private void DoSpriteSwap(string spriteName)
		{
			if (this.cImage == null)
			{
				return;
			}
			this.cImage.ChangeSprite(spriteName);
		}

		private void TriggerAnimation(string triggername)
		{
			if (this.transition != Selectable.Transition.Animation || this.animator == null || !this.animator.isActiveAndEnabled || !this.animator.hasBoundPlayables || string.IsNullOrEmpty(triggername))
			{
				return;
			}
			// Every trigger is reset before the new one is set, so a pending trigger from an
			// earlier state cannot fire after it.
			this.animator.ResetTrigger(this.animationTriggers.normalTrigger);
			this.animator.ResetTrigger(this.animationTriggers.pressedTrigger);
			this.animator.ResetTrigger(this.animationTriggers.highlightedTrigger);
			this.animator.ResetTrigger(this.animationTriggers.disabledTrigger);
			this.animator.SetTrigger(triggername);
		}

		private void SetToggleGroup(CToggleGroup newGroup, bool setMemberValue)
		{
			// The old group is kept to tell whether the toggle is really moving. Passing
			// setMemberValue false lets OnEnable re-register with the stored group, and lets
			// OnDisable leave it without forgetting it.
			CToggleGroup toggleGroup = this.m_Group;
			if (this.m_Group != null)
			{
				this.m_Group.UnregisterToggle(this);
			}
			if (setMemberValue)
			{
				this.m_Group = newGroup;
			}
			if (newGroup != null && this.IsActive())
			{
				newGroup.RegisterToggle(this);
			}
			// An on toggle moved from group A to group B makes B switch its other toggles off.
			// Re-enabling in the same group does not notify.
			if (newGroup != null && newGroup != toggleGroup && this.isOn && this.IsActive())
			{
				newGroup.NotifyToggleOn(this);
			}
		}

		public CToggleGroup group
		{
			get
			{
				return this.m_Group;
			}
			set
			{
				this.SetToggleGroup(value, true);
				this.PlayEffect(true);
			}
		}

		public virtual void Rebuild(CanvasUpdate executing)
		{
		}

		public virtual void LayoutComplete()
		{
		}

		public virtual void GraphicUpdateComplete()
		{
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			this.SetToggleGroup(this.m_Group, false);
			this.PlayEffect(true);
		}

		protected override void OnDisable()
		{
			this.SetToggleGroup(null, false);
			base.OnDisable();
		}

		protected override void OnDidApplyAnimationProperties()
		{
			if (this.graphic != null)
			{
				// The checkmark alpha still shows the state from before the animation wrote m_IsOn:
				// any alpha other than zero counts as on.
				bool shownOn = !Mathf.Approximately(this.graphic.canvasRenderer.GetColor().a, 0f);
				if (this.m_IsOn != shownOn)
				{
					this.m_IsOn = shownOn;
					// m_IsOn is put back to the shown state, so Set(!shownOn) applies the animated value
					// as a normal change, with the group and the callback.
					this.Set(!shownOn);
				}
			}
			base.OnDidApplyAnimationProperties();
		}

		public bool isOn
		{
			get
			{
				return this.m_IsOn;
			}
			set
			{
				this.Set(value);
			}
		}

		private void Set(bool value)
		{
			this.Set(value, true);
		}

		private void Set(bool value, bool sendCallback)
		{
			if (this.m_IsOn == value)
			{
				return;
			}
			this.m_IsOn = value;
			// The toggle is forced on in two cases: when it is turning on, or when it is turning
			// off but no group member is on and switch-off is disallowed. For example, clicking
			// the only on toggle in a group with allowSwitchOff false first sets it off, then puts
			// it back on and notifies the group. The callback below still fires.
			if (this.m_Group != null && this.IsActive() && (this.m_IsOn || (!this.m_Group.AnyTogglesOn() && !this.m_Group.allowSwitchOff)))
			{
				this.m_IsOn = true;
				this.m_Group.NotifyToggleOn(this);
			}
			// The Fade transition gives a 0.1 second alpha fade; None applies it at once.
			this.PlayEffect(this.toggleTransition == CToggle.ToggleTransition.None);
			if (sendCallback)
			{
				UISystemProfilerApi.AddMarker("Toggle.value", this);
				this.onValueChanged.Invoke(this);
			}
		}

		private void PlayEffect(bool instant)
		{
			if (this.graphic == null)
			{
				return;
			}
			// Alpha 1 means on and 0 means off; OnDidApplyAnimationProperties reads this alpha
			// back.
			this.graphic.CrossFadeAlpha((!this.m_IsOn) ? 0f : 1f, (!instant) ? 0.1f : 0f, true);
		}

		protected override void Start()
		{
			this.PlayEffect(true);
		}

		private void InternalToggle()
		{
			if (!this.IsActive() || !this.IsInteractable())
			{
				return;
			}
			this.isOn = !this.isOn;
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
			{
				return;
			}
			this.InternalToggle();
		}

		public virtual void OnSubmit(BaseEventData eventData)
		{
			this.InternalToggle();
		}

		Transform ICanvasElement.transform
		{
			get
			{
				return base.transform;
			}
		}

		bool ICanvasElement.IsDestroyed()
		{
			return base.IsDestroyed();
		}
	}
}
