/*
 * Holds the birth-zone rows and exposes them only as the raw array through Datas, which is null
 * after Destroy.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 出生区号表
    /// </summary>
    public class WorldTextsBornSerializer : Serializer
    {
        public const string FileName = "WorldTextsBorn";

        [SerializeField]
        WorldTextsBornInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public WorldTextsBornInfo[] Datas
        {
            get { return mArrays; }
        }
    }
}
