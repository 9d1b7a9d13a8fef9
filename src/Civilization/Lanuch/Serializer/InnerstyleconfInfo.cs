/*
 * Maps an inner city border style ID to a description and an image name. Unity serialization fills
 * the fields, and the getters only return them.
 */
using UnityEngine;
using System;
namespace Civilization.Lanuch.Serializer
{
   [Serializable]
    /// <summary>
    /// 内城border风格ui显示标准数据存储类
    /// </summary>
   public class InnerstyleconfInfo{
        [UnityEngine.SerializeField]
        private int mID;
        [UnityEngine.SerializeField]
        private string mDesc;
        [UnityEngine.SerializeField]
        private string mImg;
        public int ID{
            get{ return mID;}
        }
        public string Desc{
            get{ return mDesc;}
        }
        public string Img{
            get{ return mImg;}
        }
    }
}
