/*
 * Extends the standard Unity Button so that its state visuals go through an attached CImage by
 * sprite name, and so that clicks are raised with the sender. Awake finds the CImage if none was
 * serialized and routes onClick into OnButtonClick, which invokes OnCButtonClickEvent with this
 * button. DoStateTransition maps each selection state to a tint, a sprite name and an animator
 * trigger. It then applies only the one that matches the configured transition mode, and only
 * while the object is active in the hierarchy.
 */
using System;

using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

namespace UnityEngine.UI.Extends
{
    [AddComponentMenu("UI/Extends/CButton", 58)]
    public class CButton : Button
    {
        //点击事件
        [System.Serializable]
        public class OnCButtonClickedEvent : UnityEvent<CButton> { }

        /// <summary>
        /// Sprite names passed to CImage.ChangeSprite for the highlighted, pressed and disabled
        /// states. The Normal state passes an empty string instead.
        /// </summary>
        [SerializeField] private string m_HighlightedSpriteName;
        [SerializeField] private string m_PressedSpriteName;
        [SerializeField] private string m_DisabledSpriteName;

        [SerializeField]
        private CImage m_cImage;

        /// <summary>
        /// Created with the instance, so the property getter never returns null and listeners may
        /// subscribe before Awake runs.
        /// </summary>
        private OnCButtonClickedEvent m_onCButtonClickEvent = new OnCButtonClickedEvent();
        public OnCButtonClickedEvent OnCButtonClickEvent
        {
            get
            {
                return m_onCButtonClickEvent;
            }
        }

        protected override void Awake()
        {
            if (m_cImage == null)
            {
                m_cImage = GetComponent<CImage>();
            }

            onClick.AddListener(OnButtonClick);
        }

        protected override void OnDestroy()
        {
            // Removes every onClick listener, including any added by other scripts, not just
            // OnButtonClick.
            onClick.RemoveAllListeners();
        }

        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            Color tintColor;
            string targetSpriteName;
            string triggername;
            switch (state)
            {
                case SelectionState.Normal:
                    tintColor = colors.normalColor;
                    targetSpriteName = string.Empty;
                    triggername = animationTriggers.normalTrigger;
                    break;
                case SelectionState.Highlighted:
                    tintColor = colors.highlightedColor;
                    targetSpriteName = m_HighlightedSpriteName;
                    triggername = animationTriggers.highlightedTrigger;
                    break;
                case SelectionState.Pressed:
                    tintColor = colors.pressedColor;
                    targetSpriteName = m_PressedSpriteName;
                    triggername = animationTriggers.pressedTrigger;
                    break;
                case SelectionState.Disabled:
                    tintColor = colors.disabledColor;
                    targetSpriteName = m_DisabledSpriteName;
                    triggername = animationTriggers.disabledTrigger;
                    break;
                // Any state not listed above falls here: a black tint, a null sprite name and an
                // empty trigger, which TriggerAnimation ignores.
                default:
                    tintColor = Color.black;
                    targetSpriteName = null;
                    triggername = string.Empty;
                    break;
            }

            if (gameObject.activeInHierarchy)
            {
                switch (transition)
                {
                    case Transition.ColorTint:
                        // The tint is multiplied by colorMultiplier. For example, a tint of (0.5,
                        // 0.5, 0.5, 1) with a multiplier of 2 becomes (1, 1, 1, 2).
                        StartColorTween(tintColor * colors.colorMultiplier, instant);
                        break;
                    case Transition.SpriteSwap:
                        DoSpriteSwap(targetSpriteName);
                        break;
                    case Transition.Animation:
                        TriggerAnimation(triggername);
                        break;
                }
            }
        }

        private void StartColorTween(Color targetColor, bool instant)
        {
            if (m_cImage == null)
                return;

            // instant skips the fade by passing a zero duration; otherwise colors.fadeDuration is
            // used.
            m_cImage.CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);
        }

        private void DoSpriteSwap(string spriteName)
        {
            if (m_cImage == null)
                return;

            m_cImage.ChangeSprite(spriteName);
        }

        private void TriggerAnimation(string triggername)
        {
            if (transition != Transition.Animation || animator == null || !animator.isActiveAndEnabled || !animator.hasBoundPlayables || string.IsNullOrEmpty(triggername))
                return;

            // All four triggers are cleared first, so a trigger set by an earlier state and not
            // yet consumed cannot fire after this one.
            animator.ResetTrigger(animationTriggers.normalTrigger);
            animator.ResetTrigger(animationTriggers.pressedTrigger);
            animator.ResetTrigger(animationTriggers.highlightedTrigger);
            animator.ResetTrigger(animationTriggers.disabledTrigger);
            animator.SetTrigger(triggername);
        }

        private void OnButtonClick()
        {
            // Listeners receive the clicked CButton, so one handler can serve several buttons.
            if (OnCButtonClickEvent != null)
                OnCButtonClickEvent.Invoke(this);
        }
    }
}
