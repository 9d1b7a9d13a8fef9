/*
 * Holds one building plot of the inner city. It stores chunk, area and city type IDs, a list of
 * building types, a default unlock value, a layer, world and model positions, a model path, width,
 * height and NPC IDs. Unity serialization fills the fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
    /// <summary>
    /// 城内建筑地块标准数据存储类
    /// </summary>
	public class InnerCityChunkInfo{
        [UnityEngine.SerializeField]
		private int mChunkID;
		[UnityEngine.SerializeField]
		private int mAreaID;
		[UnityEngine.SerializeField]
		private int mCityType;
		/// <summary>
		/// mBuildTypeList gets an empty list on construction, while mNpcID has no initializer.
		/// Before any data is assigned, only mBuildTypeList is non-null.
		/// </summary>
		[UnityEngine.SerializeField]
		private List<int> mBuildTypeList = new List<int>();
		[UnityEngine.SerializeField]
		private int mUnlockDefault;
		[UnityEngine.SerializeField]
		private int mLayer;
		[UnityEngine.SerializeField]
		private Vector3 mPosition;
		[UnityEngine.SerializeField]
		private Vector3 mModelPosition;
		[UnityEngine.SerializeField]
		private string mModelPath;
		[UnityEngine.SerializeField]
		private float mWidth;
		[UnityEngine.SerializeField]
		private float mHeight;
		[UnityEngine.SerializeField]
		private List<int> mNpcID;
		public int ChunkID{
			get{ return mChunkID;}
		}
		public int AreaID{
			get{ return mAreaID;}
		}
		public int CityType{
			get{ return mCityType;}
		}
		public List<int> BuildTypeList{
			get{ return mBuildTypeList;}
		}
		public int UnlockDefault{
			get{ return mUnlockDefault;}
		}
		public int Layer{
			get{ return mLayer;}
		}
		public Vector3 Position{
			get{ return mPosition;}
		}
		public Vector3 ModelPosition{
			get{ return mModelPosition;}
		}
		public string ModelPath{
			get{ return mModelPath;}
		}
		public float Width{
			get{ return mWidth;}
		}
		public float Height{
			get{ return mHeight;}
		}

		public List<int> NpcID{
			get{ return mNpcID;}
		}
	}
}
