/*
 * Returns every point effect row for a point ID by scanning the serialized array, keeping all
 * matches in array order.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class PointPropSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PointProp";

        [SerializeField]
        private PointPropInfo[] mArrays;

        /// <summary>
        /// 根据点位ID获取点位影响信息
        /// </summary>
        /// <param name="pointID"></param>
        /// <returns></returns>
        public List<PointPropInfo> GetPointPropInfoByID(int pointID)
        {
            List<PointPropInfo> infoList = new List<PointPropInfo>();
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    if (mArrays[i].PointID == pointID)
                    {
                        infoList.Add(mArrays[i]);
                    }
                }
                // When nothing matches, the empty list is still returned; the method only logs an
                // error.
                if (infoList.Count == 0)
                {
                    global::Civilization.Launch.Helpers.LogHelper.LogError("PointPropSerializer::GetPointPropInfoByID not found pointID = ", pointID);
                }
                return infoList;
            }
            // Null is returned only here, when the array itself is missing, so callers have to
            // handle both null and an empty list.
            global::Civilization.Launch.Helpers.LogHelper.LogError("PointPropSerializer::GetPointPropInfoByID mArrays is null");
            return null;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }


    }
}
