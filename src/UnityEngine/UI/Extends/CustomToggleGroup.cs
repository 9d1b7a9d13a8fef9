/*
 * Makes the CButtons under this object act as a single-select tab row through sprite swaps: the
 * selected button's CImage shows Checkmark and the others show Background. Awake wraps each child
 * CButton in a CustomButton whose click calls SetIndex with the button's position. CurentIndex
 * calls the registered handler only when the index actually changes. With UseLimt set, indices at
 * or above LimtCount can neither be selected nor show a red point. Start applies the first index,
 * 0 by default, so the sprites are right from the start.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.UI.Extends
{
    public class CustomToggleGroup : MonoBehaviour
    {
        public bool UseLimt = false;
        public string Background = "UI_Common_Button2_Nor";
        public string Checkmark = "UI_Common_Button2_Sel";
        public int LimtCount = 2;

        private CustomButton[] CustomButtons = null;
        private Action<int> OnSelectHnadler = null;

        private int curindex;
        public int CurentIndex
        {
            get { return curindex; }
            private set
            {
                if (curindex != value)
                {
                    curindex = value; if (OnSelectHnadler != null)
                    { OnSelectHnadler(curindex); }
                }
            }
        }

        void Awake()
        {
            var cbuttons = base.GetComponentsInChildren<CButton>();
            // The Inspector value is replaced by the button count, so at first every button is
            // within the limit; SetLimtCount narrows it.
            LimtCount = cbuttons.Length;
            CustomButtons = new CustomButton[cbuttons.Length];
            for (int i=0;i< cbuttons.Length;++i)
            {
                CustomButtons[i] = new CustomButton(i,cbuttons[i], OnClickButton);
            }
        }
    
        public void Register(Action<int> action) { OnSelectHnadler = action; }

        public void UnRegister() { OnSelectHnadler = null; }
        void OnClickButton(int index)
        {
            SetIndex(index);
        }

        /// <summary>
        /// 最大限制
        /// </summary>
        public bool SetLimtCount(int count)
        {
            // A count out of range is clamped and returns false. For example, with 5 buttons a
            // count of 8 sets LimtCount to 5, and 0 sets it to 1.
            if (count < 1)
            {
                LimtCount = 1;
                return false;
            }
            if (count > CustomButtons.Length)
            {
                LimtCount = CustomButtons.Length;
                return false;
            }
            LimtCount = count;
            return true;
        }
        /// <summary>
        /// 从 0 开始
        /// </summary>
        public void SetIndex(int index)
        {
            if(index < 0)
            {
                return;
            }

            if(index > CustomButtons.Length -1)
            {
                return;
            }

            // With UseLimt true and LimtCount 2, only indices 0 and 1 can be selected; SetIndex(2)
            // returns with nothing changed.
            if (UseLimt && LimtCount > 0 && index >= LimtCount)
            {
                return;
            }

            for (int i=0;i< CustomButtons.Length;++i)
            {
                CustomButtons[i].SetActive(i == index ? Checkmark : Background);
            }
            // Sprites are reapplied even when the index is the same, but the handler fires only on
            // a change.
            CurentIndex = index;
        }

        public void SetRedPoint(int index,bool show)
        {
            if (index < 0)
            {
                return;
            }

            if (index > CustomButtons.Length - 1)
            {
                return;
            }
            if(show)
            {
                // Entries beyond the limit always have their red point hidden.
                if (UseLimt && LimtCount > 0 && index >= LimtCount)
                {
                    show = false;
                }
            }

            var customBtn = CustomButtons[index];
            if (customBtn != null)
            {
                customBtn.SetRedPoint(show);
            }

         
        }
        /// <summary>
        /// 重制所有红点
        /// </summary>
        public void SetAllFlase()
        {
            for (int i=0;i< CustomButtons.Length;++i)
            {
                CustomButtons[i].SetRedPoint(false);
            }
        }



        void Start()
        {
            // curindex starts at 0, so selecting index 0 here sets the sprites without firing the
            // handler.
            SetIndex(CurentIndex);
        }

        public void Destroy()
        {
            UnRegister();
            CustomButtons = null;
        }

        /// <summary>
        /// Wraps one CButton. Its child named "CImage" serves as the red point, and the button's
        /// own CImage takes the sprite swaps. Clicks are forwarded with the fixed index given at
        /// construction.
        /// </summary>
        private class CustomButton
        {
            public CustomButton(int index,CButton btn,Action<int> action)
            {
                Index = index;
                button = btn;
                var redPoint = btn.transform.Find("CImage");
                if (redPoint != null)
                {
                    RedPoint = redPoint.gameObject;
                }
                cImage = button.gameObject.GetComponent<CImage>();
                OnClickCall = action;
                button.onClick.AddListener(OnClick);
            }
            public int Index
            {
                get;
                private set;
            }
            CButton button;
            CImage cImage;
            GameObject RedPoint;

            private void OnClick()
            {
                if(OnClickCall != null)
                    OnClickCall(Index);
            }
            public void SetActive(string ImageName)
            {
                if (cImage != null)
                {
                    cImage.ChangeSprite(ImageName);
                }
            }
            public void SetRedPoint(bool red)
            {
                if(RedPoint != null)
                {
                    RedPoint.SetActive(red);
                }
            }
            public Action<int> OnClickCall;
            ~CustomButton()
            {
                button.onClick.RemoveListener(OnClick);
                Index = 0;
                button = null;
                OnClickCall = null;
            }
        }
    }
}
