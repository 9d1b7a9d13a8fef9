/*
 * Holds one general's static configuration. It stores identity, script and picture names, item and
 * soldier types, colour, initial attack, defence, development, policy and cost values, skills,
 * legal tree data, a favour cap, bond IDs, an icon and a superCard value. Unity serialization
 * fills every private field, and each property returns it without conversion.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer{
	[Serializable]
    /// <summary>
    /// 名将标准数据存储类
    /// </summary>
	public class HeroInfo{
        /// <summary>
        /// The ID is a string, unlike the int IDs of records such as HeroLevelInfo, so any lookup
        /// by this key compares text.
        /// </summary>
        [UnityEngine.SerializeField]
		private string mID;
		[UnityEngine.SerializeField]
		private string mScript;
		[UnityEngine.SerializeField]
		private string mName;
		[UnityEngine.SerializeField]
		private string mPicID;
		[UnityEngine.SerializeField]
		private int mItemType;
		[UnityEngine.SerializeField]
		private int mCharacterSuitID;
		[UnityEngine.SerializeField]
		private int mSoldierLvType;
		[UnityEngine.SerializeField]
		private int mColSoldierType;
		/// <summary>
		/// ChangeType, BondID and LegalPoint return the stored array or list itself, so edits made
		/// through them change this object.
		/// </summary>
		[UnityEngine.SerializeField]
		private int[] mChangeType;
		[UnityEngine.SerializeField]
		private int mGrowthAddID;
		[UnityEngine.SerializeField]
		private int mColor;
		[UnityEngine.SerializeField]
		private int mWounderRateBase;
		[UnityEngine.SerializeField]
		private string mFormationID;
		/// <summary>
		/// The attack, defence, development and cost start values are floats, while PolicyInit is
		/// an int. Arithmetic mixing them must account for that.
		/// </summary>
		[UnityEngine.SerializeField]
		private float mAtkInit;
		[UnityEngine.SerializeField]
		private float mDefInit;
		[UnityEngine.SerializeField]
		private float mDevelopInit;
		[UnityEngine.SerializeField]
		private int mPolicyInit;
		[UnityEngine.SerializeField]
		private float mCostInit;
		[UnityEngine.SerializeField]
		private string mSkill;
		[UnityEngine.SerializeField]
		private int mLegalTree;
		[UnityEngine.SerializeField]
		private int mMaxFavor;
		[UnityEngine.SerializeField]
		private int mLegalTreeType;
		[UnityEngine.SerializeField]
		private List<int> mBondID;
		[UnityEngine.SerializeField]
		private List<int> mLegalPoint;
		/// <summary>
		/// iconPic and superCard lack the m prefix the other fields use. Unity matches serialized
		/// data by field name, so these exact names must be kept.
		/// </summary>
		[UnityEngine.SerializeField]
		private string iconPic;
        [UnityEngine.SerializeField]
        private int superCard; 

		public string ID{
			get{ return mID;}
		}
		public string Script{
			get{ return mScript;}
		}
		public string Name{
			get{ return mName;}
		}
		public string PicID{
			get{ return mPicID;}
		}
		public int ItemType{
			get{ return mItemType;}
		}
		public int CharacterSuitID{
			get{ return mCharacterSuitID;}
		}
		public int SoldierLvType{
			get{ return mSoldierLvType;}
		}
		public int ColSoldierType{
			get{ return mColSoldierType;}
		}
		public int[] ChangeType{
			get{ return mChangeType;}
		}
		public int GrowthAddID{
			get{ return mGrowthAddID;}
		}
		public int Color{
			get{ return mColor;}
		}
		public int WounderRateBase{
			get{ return mWounderRateBase;}
		}
		public string FormationID{
			get{ return mFormationID;}
		}
		public float AtkInit{
			get{ return mAtkInit;}
		}
		public float DefInit{
			get{ return mDefInit;}
		}
		public float DevelopInit{
			get{ return mDevelopInit;}
		}
		public int PolicyInit{
			get{ return mPolicyInit;}
		}
		public float CostInit{
			get{ return mCostInit;}
		}
		public string Skill{
			get{ return mSkill;}
		}
		public int LegalTree{
			get{ return mLegalTree;}
		}
		public int MaxFavor{
			get{ return mMaxFavor;}
		}
		public int LegalTreeType{
			get{ return mLegalTreeType;}
		}
		public List<int> BondID{
			get{ return mBondID;}
		}
		public List<int> LegalPoint{
			get{ return mLegalPoint;}
		}
		public string IconPic{
			get{ return iconPic;}
		}
        public int SuperCard
        {
            get { return superCard; }
        }
	}
}
