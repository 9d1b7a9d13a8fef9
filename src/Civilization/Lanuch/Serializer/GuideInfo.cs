/*
 * Describes tutorial guides. GuideInfo pairs a guide ID with an array of GuidestepInfo steps, each
 * carrying its own Index. A step holds a mask flag, a guide type and value, a panel name and
 * button path, a direction, a position and size, a text, a skip position and a delay.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    /// <summary>
    /// 新手引导显示表标准数据存储类
    /// </summary>
	public class GuideInfo{
		[UnityEngine.SerializeField]
        private int mID;
		[UnityEngine.SerializeField]
        private GuidestepInfo[] mArrays;

        public int ID{
			get{ return mID;}
		}

        /// <summary>
        /// Returns the stored array itself, so writing to its elements through this getter changes
        /// this record.
        /// </summary>
        public GuidestepInfo[] Arrays{
			get{ return mArrays;}
		}
	}
    [Serializable]
    /// <summary>
    /// 详细新手引导步骤数据标准数据存储类
    /// </summary>
	public class GuidestepInfo{
        [UnityEngine.SerializeField]
        private int mIndex;
        [UnityEngine.SerializeField]
        private bool mMask;
        [UnityEngine.SerializeField]
        private int mGuideType;
        [UnityEngine.SerializeField]
        private string mGuideValue;
        [UnityEngine.SerializeField]
        private string mPanelName;
		[UnityEngine.SerializeField]
		private string mButtonPath;
		[UnityEngine.SerializeField]
		private int mGuideDirection;
		/// <summary>
		/// Pos, Size and SkipPos are Vector2 structs, so their getters return copies, and callers
		/// cannot change the stored values through them.
		/// </summary>
		[UnityEngine.SerializeField]
		private Vector2 mPos;
		[UnityEngine.SerializeField]
		private Vector2 mSize;
		[UnityEngine.SerializeField]
		private string mDesc;
		[UnityEngine.SerializeField]
		private Vector2 mSkipPos;
		[UnityEngine.SerializeField]
		private float mDelayedTime;
		public int Index{
			get{ return mIndex;}
		}
		public bool Mask{
			get{ return mMask;}
		}
		public int GuideType{
			get{ return mGuideType;}
		}
		public string GuideValue{
			get{ return mGuideValue;}
		}
		public string PanelName{
			get{ return mPanelName;}
		}
		public string ButtonPath{
			get{ return mButtonPath;}
		}
		public int GuideDirection{
			get{ return mGuideDirection;}
		}
		public Vector2 Pos{
			get{ return mPos;}
		}
		public Vector2 Size{
			get{ return mSize;}
		}
		public string Desc{
			get{ return mDesc;}
		}
		public Vector2 SkipPos{
			get{ return mSkipPos;}
		}
		public float DelayedTime{
			get{ return mDelayedTime;}
		}
	}
}
