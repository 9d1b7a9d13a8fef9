/*
 * Runs one cell of a talent tree view. It holds the per-level records of one point and shows the
 * learnt level through the frame sprite, the icon's gray state and a text label. It reports clicks
 * and level changes as bubbling events. Init must run first to find the child widgets and hook up
 * the icon button. SetData then supplies the records and resets the level to 0, and SetValue moves
 * to a new level.
 */
using UnityEngine;
using System.Collections.Generic;
using Civilization.Lanuch.Serializer;
using Civilization.Core.Var;
using Civilization.Launch.Event;
using UnityEngine.UI.Extends;

namespace Civilization.GameLogic.UI
{
    public class TalentPointCell : ScrollCellBase
    {
        /// <summary>
        /// Serialized so the value set in the editor is kept; SetValue sends it as the first item
        /// of every ON_POINTS_CHANGE event.
        /// </summary>
        [SerializeField]
        private int m_PointID;
        public int PointID
        {
            get { return m_PointID; }
            set { m_PointID = value; }
        }

        [SerializeField]
        private int m_TreeID;
        public int TreeID
        {
            get { return m_TreeID; }
            set { m_TreeID = value; }
        }

        /// <summary>
        /// Event IDs for BubbleEvent: ON_CLICK carries this cell, and ON_POINTS_CHANGE carries
        /// PointID and then the new level.
        /// </summary>
        public const int ON_CLICK = 2001;
        public const int ON_POINTS_CHANGE = 2002;

        private CImage mChosenImage;
        private CImage mFrame;
        private CImage mIcon;
        private CText mPoints;
        private CButton mBtnIcon;

        private List<PointPropInfo> mPointPropInfos;
        public List<PointPropInfo> PointPropInfos { get { return mPointPropInfos; } }
        /// <summary>
        /// Finds the record whose CurLevel equals the current level, or falls back to the entry at
        /// index 0, so the list must not be empty.
        /// </summary>
        public PointPropInfo mPointPropInfo 
        {
            get {
                for (int i = 0; i < mPointPropInfos.Count; i++)
		        {
                    if (mPointPropInfos[i].CurLevel == mCurrentPoint)
                    {
                        return mPointPropInfos[i];
                    }	 
		        }
                return mPointPropInfos[0];
            }
        }

        /// <summary>
        /// Runs the same search as mPointPropInfo but returns null when no record has the current
        /// level.
        /// </summary>
        public PointPropInfo LearntPropInfo
        {
            get
            {
                for (int i = 0; i < mPointPropInfos.Count; i++)
                {
                    if (mPointPropInfos[i].CurLevel == mCurrentPoint)
                    {
                        return mPointPropInfos[i];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Without an exact match for the next level, this falls back to index 1, or to null when
        /// there are fewer than two entries. With records for levels 0, 1 and 2 and the level at 2,
        /// the level-1 record is returned.
        /// </summary>
        public PointPropInfo mNextPointPropInfo
        {
            get
            {
                for (int i = 0; i < mPointPropInfos.Count; i++)
                {
                    if (mPointPropInfos[i].CurLevel == mCurrentPoint + 1)
                    {
                        return mPointPropInfos[i];
                    }
                }
                if (mPointPropInfos.Count < 2) { return null; }
                return mPointPropInfos[1];
            }
        }

        private bool mInterActive;
        /// <summary>
        /// Grays the frame whenever the cell is not interactive.
        /// </summary>
        private bool InterActive
        {
            get { return mInterActive; }
            set
            {
                mInterActive = value;
                mFrame.SetGray(!value);
            }
        }

        private int mCurrentPoint;
        /// <summary>
        /// Grays the icon at level 0 and picks the frame sprite by comparing the level with the
        /// matched record's MaxLevel. With MaxLevel 3, level 0 keeps HeroTalentTree015, levels 1
        /// and 2 use HeroTalentTree016, and level 3 uses HeroTalentTree017.
        /// </summary>
        public int CurrentPoint
        {
            get { return mCurrentPoint; }
            private set
            {
                mCurrentPoint = value;
                if (mPointPropInfo == null) { return; }
                mIcon.SetGray(mCurrentPoint == 0);
                string spriteName = "HeroTalentTree015";
                //-- Learnt
                if (mCurrentPoint > 0 && mCurrentPoint < mPointPropInfo.MaxLevel)
                {
                    spriteName = "HeroTalentTree016";
                }
                //! Learn Full
                else if (mCurrentPoint >= mPointPropInfo.MaxLevel)
                {
                    spriteName = "HeroTalentTree017";
                }
                mFrame.ChangeSprite(spriteName);
            }
        }

        public string CurrentPointStr
        {
            get { return mPoints.text; }
            set { mPoints.text = value; }
        }

        private bool mChosen;
        /// <summary>
        /// The stored flag changes only when the Chosen image exists, so setting it before Init has
        /// no effect.
        /// </summary>
        public bool Chosen
        {
            get { return mChosen; }
            set
            {
                if (mChosenImage != null)
                {
                    mChosenImage.gameObject.SetActive(value);
                    mChosen = value;
                }
            }
        }

        /// <summary>
        /// Icon is looked up twice: once as the image that shows the sprite and once as the button
        /// that takes clicks.
        /// </summary>
        public override void Init()
        {
            mChosenImage = GetChild<CImage>("Chosen");
            mFrame = GetChild<CImage>("Frame");
            mIcon = GetChild<CImage>("Icon");
            mPoints = GetChild<CText>("Points/CText");
            mBtnIcon = GetChild<CButton>("Icon");
            mBtnIcon.onClick.AddListener(OnClickHandler);
            Chosen = false;
            InterActive = false;
        }

        /// <summary>
        /// The value must be a List of PointPropInfo. The level is reset first so that the icon
        /// comes from the level-0 record.
        /// </summary>
        public override void SetData(object value)
        {
            mPointPropInfos = value as List<PointPropInfo>;
            CurrentPoint = 0;
            //! Set Tree Point Icon
            mIcon.ChangeSprite(mPointPropInfo.PointIcon);
        }

        public override void Destroy()
        {
            mChosenImage = null;
            mFrame = null;
            mIcon = null;
            mPoints = null;
            if (mBtnIcon != null)
            {
                mBtnIcon.onClick.RemoveListener(OnClickHandler);
                mBtnIcon = null;
            }
        }

        /// <summary>
        /// The level is set before the icon is refreshed because mPointPropInfo finds the record
        /// for the new level, and that record's PointIcon can differ.
        /// </summary>
        public void SetValue(int value,string pointContent)
        {
            CurrentPoint = value;
            CurrentPointStr = pointContent;
            mIcon.ChangeSprite(mPointPropInfo.PointIcon);
            var varStore = VarStore.CreateVarStore();
            varStore.AddInt(PointID);
            varStore.AddInt(CurrentPoint);
            DispatchEvent(new BubbleEvent(ON_POINTS_CHANGE, varStore));
        }

        public void InActivate()
        {
            InterActive = false;
        }

        public void Activate()
        {
            InterActive = true;
        }

        /// <summary>
        /// Sends the cell itself so the receiver can read its IDs and records.
        /// </summary>
        private void OnClickHandler()
        {
            VarStore varStore = VarStore.CreateVarStore();
            varStore.AddObject(this);
            DispatchEvent(new BubbleEvent(ON_CLICK, varStore));
        }
    }
}
