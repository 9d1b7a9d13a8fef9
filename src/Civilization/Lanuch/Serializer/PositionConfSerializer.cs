/*
 * Finds the position effect row for a position ID in the serialized array.
 */
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    public class PositionConfSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PositionConf";

        [SerializeField]
        private PositionConfInfo[] mArrays;


        /// <summary>
        /// 根据职位获取职位影响信息
        /// </summary>
        /// <param name="positionID"></param>
        /// <returns></returns>
        public PositionConfInfo GetPositionConfInfoByID(int positionID)
        {
            // The loop runs to the end without breaking, so when several rows share a PositionID
            // the last one is returned. Null means no row matched.
            PositionConfInfo info = null;
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].PositionID == positionID)
                {
                    info = mArrays[i];
                }
            }

            return info;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
