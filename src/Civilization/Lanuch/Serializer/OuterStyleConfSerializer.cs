/*
 * Keeps the outer style table as a serialized array and hands out either the whole array or one
 * row found by ID through a linear scan.
 */
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class OuterStyleConfSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "OuterStyleConf";

        [SerializeField]
        private OuterStyleConfInfo[] mArrays;

        public override void Destroy()
        {
            this.mArrays = null;
            base.Destroy();
        }
        //获取数据库结构枚数组
        //Obtain an array of database structures
        public OuterStyleConfInfo[] GetInfos()
        {
            return this.mArrays;
        }

        /// <summary>
        /// Returns the first row whose ID equals id, or null when the array is absent or has no
        /// match.
        /// </summary>
        public OuterStyleConfInfo GetInfo(int id)
        {
            if(this.mArrays == null){
                return null;
            }
            for (int i = 0; i < this.mArrays.Length; i++)
            {
                if (mArrays[i].ID == id){
                    return mArrays[i];
                }
            }
            return null;
        }

    }

}
