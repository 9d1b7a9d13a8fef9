using System;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

#if UNITY_EDITOR
using UnityEditor;

#endif


public class CityConfig : ScriptableObject
{
    [Serializable]
    public struct Builder
    {
        public int x;
        public int y;
        public byte id;
    }

    [Serializable]
    public struct DataItem
    {
        public byte level;
        public int type;
        public Builder[] builds;

        public static DataItem NONE = default(DataItem);
    }

    public DataItem[] datas;
}
