/*
 * Describes one map node: a type code, a soldier type, a station name, an x and z position, width,
 * height and a separate display position. Unity serialization fills all the values, which are read
 * through getters.
 */
using UnityEngine;
using System;

namespace Civilization.Lanuch.Serializer{
    //地图系统
    [Serializable]
    public class NodeInfo{
        [SerializeField]
        private int mType;              //节点类型
        [SerializeField]
        private string mSoldierType;    //节点中部队兵种
        [SerializeField]
        private string mStationName;    //节点名称
        /// <summary>
        /// The map position uses X and Z, while the display position uses X and Y, so the two pairs
        /// cannot be swapped for one another.
        /// </summary>
        [SerializeField]
        private float mX;
        [SerializeField]
        private float mZ;
        /// <summary>
        /// Width and height are strings while the positions are floats, so callers must parse them
        /// before using them as numbers.
        /// </summary>
        [SerializeField]
        private string mWidth;
        [SerializeField]
        private string mHeight;
        [SerializeField]
        private float mDisPosX;         //显示坐标点X
        [SerializeField]
        private float mDisPosY;         //显示坐标点Y

        //节点类型
        public int type{
            get { return mType; }
        }
        //节点中部队兵种
        public string soldierType{
            get { return mSoldierType; }
        }
        //节点名称
        public string StationName{
            get { return mStationName; }
        }
        public float x{
            get { return mX; }
        }
        public float z{
            get { return mZ; }
        }
        public string width{
            get { return mWidth; }
        }
        public string height{
            get { return mHeight; }
        }
        //显示坐标点X
        public float DisPosX{
            get { return mDisPosX; }
        }
        //显示坐标点Y
        public float DisPosY{
            get { return mDisPosY; }
        }
    }
}
