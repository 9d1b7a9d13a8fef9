/*
 * Text version of the floating message. Init takes the message from position 0 of the VarStore,
 * sizes the background to fit it and starts the base fade. Each index slot is also shown by a 0.2
 * second tween of position and scale, and the label is cleared whenever the item resets or
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extends;
using Civilization.Core.Var;
using Civilization.Launch.Helpers;
namespace Civilization.Lanuch.SystemText
{

    /// <summary>
    /// 系统文本
    /// </summary>
    public class SystemTextItem : SystemBaseItem
    {

        private CText text;

        public float HorizontalSpace = 60f;

        private RectTransform rectRansform;

        public override SystemType GetSystemType()
        {
             return SystemType.Text;
        }

        /// <summary>
        /// With AutoRest on, Start is called here so that the text, the rect and the graphics are
        /// found before use; Rest then drops old callbacks. The width is the text's preferred width
        /// plus HorizontalSpace on each side, so a 200-wide text gives 320 with the default
        /// spacing.
        /// </summary>
        public override void Init(VarStore varStore)
        {
            if (AutoRest)
            {
                Start();
                Rest();
            }
            if (varStore != null)
            {
                Content = varStore.GetString(0);
                if (text != null)
                {
                    text.text = Content;
                    rectRansform.sizeDelta = new Vector2(text.preferredWidth+HorizontalSpace * 2, 48f);
                }
            }
            Beigin();
        }

        public override void Rest()
        {
            base.Rest();
            if (text != null)
            {
                text.text = string.Empty;
            }
        }

        private void Tween(Vector3 newPos, float scale)
        {
            TweenPosition.Begin(this.gameObject,0.2f,newPos);
            TweenScale.Begin(this.gameObject, 0.2f, Vector3.one * scale);
        }

        /// <summary>
        /// The base class runs first. For slot 3 its Finish writes -1 into the index field, so this
        /// switch sees -1 and tweens to scale 0 at the origin. Slots 0 to 2 move to y 0, 54 and 102
        /// at scales 1.2, 1 and 0.9.
        /// </summary>
        protected override void OnIndexChange()
        {
            float nScale = 1f;
            float addY = 0f;
            base.OnIndexChange();
            
            switch (Index)
            {
                case -1:
                    nScale = 0;
                    addY = 0;
                    Tween(new Vector3(0, addY, 0), nScale);
                    break;
                case 0:
                    nScale = nScale + 0.2f;
                    addY = 0;
                    Tween(new Vector3(0, addY, 0), nScale);
                    break;
                case 1:
                    addY = addY + 54;
                    Tween(new Vector3(0, addY, 0), nScale);
                    break;
                case 2:
                    nScale = nScale - 0.1f;
                    addY = addY + 102;
                    Tween(new Vector3(0, addY, 0), nScale);
                    break;
                case 3:
                    nScale = nScale - 0.2f;
                    addY = addY + 145;
                    Tween(new Vector3(0, addY, 0), nScale);
                    break;
                default:
                    nScale = 0f;
                    addY = 0;
                    base.transform.localPosition = new Vector3(0, 0, 0);
                    break;
            }

            
        }

        protected override void Finish()
        {
            if (text != null)
            {
                text.text = string.Empty;
            }
            base.Finish();
        }

        protected override void Start()
        {
            base.Start();
            // Requires a child named Text that holds a CText.
            text = this.transform.Find("Text").GetComponent<CText>();
            rectRansform = this.transform.GetComponent<RectTransform>();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            text = null;
        }
    }
}
