/*
 * Describes a group of wild NPC stages. grid_npc_randomInfo holds an ID, a type, levels, a count
 * and an array of NPCPropertyInfo entries. Each entry pairs a config value with a weight.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer{
    [Serializable]
    /// <summary>
    /// 野怪关卡标准数据存储类
    /// </summary>
	public class grid_npc_randomInfo{
        [UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private int mType;
		[UnityEngine.SerializeField]
		private int mLevel;
		[UnityEngine.SerializeField]
		private int mSoldierLevel;
		[UnityEngine.SerializeField]
		private int mCount;
		[UnityEngine.SerializeField]
		private NPCPropertyInfo[] mArrays;

		public int ID{
			get{ return mID;}
		}
		public int Type{
			get{ return mType;}
		}
		public int Level{
			get{ return mLevel;}
		}
		public int SoldierLevel{
			get{ return mSoldierLevel;}
		}
		public int Count{
			get{ return mCount;}
		}

		public NPCPropertyInfo[] Arrays{
			get{ return mArrays;}
		}
	}
    [Serializable]
    /// <summary>
    /// NPC野怪属性信息（npcID+出现权重）标准数据存储类
    /// </summary>
	public class NPCPropertyInfo{
        /// <summary>
        /// Config returns the field named Level, and Weight returns the field named Hero.
        /// Serialized data is keyed on these field names, so renaming them to match the properties
        /// would stop existing data from loading.
        /// </summary>
        [UnityEngine.SerializeField]
		private int Level;
		[UnityEngine.SerializeField]
		private int Hero;
		public int Config{
			get{ return Level;}
		}
		public int Weight{
			get{ return Hero;}
		}
	}
}
