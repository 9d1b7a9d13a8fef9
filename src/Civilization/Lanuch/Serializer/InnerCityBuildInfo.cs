/*
 * Serialized layout and display data for one inner-city building type: name, model, icon and text,
 * placement vectors and size, a function id list, idle sound and effect ids. The single piece of
 * logic is ViewScale, which substitutes a default when no scale was stored; everything else
 * returns fields as stored. Vector3 values come back as copies, while Functions returns the live
 * list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class InnerCityBuildInfo
	{
		[SerializeField]
		private int mBuildType;
		[SerializeField]
		private string mBuildName;
		[SerializeField]
		private int mLayer;
		[SerializeField]
		private Vector3 mPosition;
		[SerializeField]
		private int mModelType;
		[SerializeField]
		private string mModelPath;
		[SerializeField]
		private string mBuildIcon;
		[SerializeField]
		private string mBuildDescribe;
		[SerializeField]
		private string mBuildUpGradeDescribe;
		[SerializeField]
		private int mSoldierLvType;
		[SerializeField]
		private int mMaxNum;
		/// <summary>
		/// Starts as an empty list, so Functions never returns null on an instance made in code;
		/// edits through the getter change this record.
		/// </summary>
		[SerializeField]
		private List<int> mFunctions = new List<int>();
		[SerializeField]
		private Vector3 mBuildHeadOffset;

		[SerializeField]
		private float mWidth;
		[SerializeField]
		private float mHeight;
		[SerializeField]
		private string mNormalIdelSound;
		[SerializeField]
		private Vector3 mViewPosition;
		/// <summary>
		/// Read only through ViewScale, which treats a zero vector specially.
		/// </summary>
		[SerializeField]
		private Vector3 mViewScale;
		/// <summary>
		/// Two separate int effect ids; no relation between them is enforced.
		/// </summary>
		[SerializeField]
		private int mLevelUpEffectID;
		[SerializeField]
		private int mUpgradeEffectID;

		public int BuildType
		{
			get
			{
				return mBuildType;
			}
		}

		public string BuildName
		{
			get

			{
				return mBuildName;
			}
		}

		public int Layer
		{
			get 
			{
				return mLayer;
			}
		}

		public Vector3 Position
		{
			get
			{
				return mPosition;
			}
		}

		public int ModelType
		{
			get 
			{
				return mModelType;
			}
		}

		public string ModelPath
		{
			get 
			{
				return mModelPath;
			}
		}

		public string BuildIcon
		{
            get
            {
				return mBuildIcon;
            }
		}

		public List<int> Functions
		{
			get
			{
				return mFunctions;
			}
		}

		public string BuildDescribe
		{
			get
			{
				return mBuildDescribe;
			}
		}

		public string BuildUpGradeDescribe
		{
			get
			{
				return mBuildUpGradeDescribe;
			}
		}

		public int SoldierLvType
		{
			get 
			{
				return mSoldierLvType;
			}
		}

		public int MaxNum
		{
			get 
			{
				return mMaxNum;
			}
		}

		public Vector3 BuildHeadOffset
		{
			get 
			{
				return mBuildHeadOffset;
			}
		}

		public float Width
		{
			get 
			{
				return mWidth;
			}
		}

		public float Height
		{
			get 
			{
				return mHeight;
			}
		}

		public string NormalIdelSound
		{
			get 
			{
				return mNormalIdelSound;
			}
		}

		public Vector3 ViewPosition
		{
			get 
			{
				return mViewPosition;
			}
		}

		public Vector3 ViewScale
		{
			get 
			{
                // A zero vector means no scale was set and is replaced by (100, 100, 100); any
                // other value, even (0, 0, 1), is returned unchanged.
                return mViewScale == Vector3.zero ? Vector3.one * 100f : mViewScale;
			}
		}

		public int LevelUpEffectID
		{
			get{
                return mLevelUpEffectID;
			}
		}

		public int UpgradeEffectID
		{
			get{
				return mUpgradeEffectID;
			}
		}
	}
}
