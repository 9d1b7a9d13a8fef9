/*
 * Stores one game configuration key and value as two strings filled by Unity serialization.
 * Callers read them as ID and Value.
 */
using UnityEngine;
using System;


namespace Civilization.Lanuch.Serializer{
    [Serializable]
    /// <summary>
    /// 游戏配置表标准数据存储类
    /// </summary>
    public class GameconfigInfo{
        [UnityEngine.SerializeField]
        private string ConfigID;
        [UnityEngine.SerializeField]
        private string ConfigValue;
        public string ID{
            get{ return ConfigID;}
        }
        public string Value{
            get{ return ConfigValue;}
        }
    }
}
