/*
 * Builds random names from a table of name parts for each area. GetNameArrayByArea finds the row
 * for an area. GetRandomName splits that row's three comma-separated part lists and joins random
 * picks from them, retrying so as not to hand back the previous name.
 */
using System;
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    public  class RandomNameSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {

        public const string FileName = "RandomName";

        [SerializeField]
        private RandomNameInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        /// <summary>
        /// 根据地域ID 获取名称数组
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        private RandomNameInfo GetNameArrayByArea(string area)
        {
            // Compares area with == as a string, so the match is exact and case-sensitive, and the
            // first matching row wins. Both a miss and a missing array log an error and return
            // null.
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    if (mArrays[i].Area == area)
                    {
                        return mArrays[i];
                    }
                }
                global::Civilization.Launch.Helpers.LogHelper.LogError("RandomNameSerializer:: not found area = ", area);
                return null;
            }
            global::Civilization.Launch.Helpers.LogHelper.LogError("RandomNameSerializer:: is null");
            return null;
        }

        /// <summary>
        /// Joins a first part and a second part, plus a third part most of the time, each picked
        /// from a comma-separated list. It retries until the result differs from oldName, at most
        /// as many times as there are possible combinations.
        /// </summary>
        public string GetRandomName(string areaId,string oldName)
        {
            // Stays empty if the area has no row, and in that case the empty string is what gets
            // returned.
            string strName = string.Empty;
            int attempts = 0;
            // Starts at 1 so that an unknown area stops after a single attempt.
            int maxAttempts = 1;

            do
            {
                attempts++;
                RandomNameInfo areaInfo = GetNameArrayByArea(areaId);
                if (areaInfo != null)
                {
                    // Counts the distinct outcomes, including the case with no third part. Lists
                    // of 2, 1 and 2 entries give 2 * 1 * (2 + 1) = 6 attempts at most.
                    maxAttempts = areaInfo.FirstName.Split(',').Length * areaInfo.SecondName.Split(',').Length * (areaInfo.ThirdName.Split(',').Length + 1);
                    string[] firstNameArray = areaInfo.FirstName.Split(',');

                    if (firstNameArray.Length > 0)
                    {
                        int randFirst = UnityEngine.Random.Range(0, firstNameArray.Length);

                        strName = firstNameArray[randFirst];

                        string[] secondNameArray = areaInfo.SecondName.Split(',');

                        if (secondNameArray.Length > 0)
                        {
                            int randSecond = UnityEngine.Random.Range(0, secondNameArray.Length);
                            strName += secondNameArray[randSecond];

                            // Range with int bounds excludes 10, so random is 0 to 9. Values 2 to
                            // 9 add a third part, which happens eight times in ten.
                            int random = UnityEngine.Random.Range(0, 10);

                            if (random > 1)
                            {
                                string[] thirdNameArray = areaInfo.ThirdName.Split(',');
                                int randThird = UnityEngine.Random.Range(0, thirdNameArray.Length);
                                strName += thirdNameArray[randThird];
                            }
                        }
                    }
                }
            }
            while (strName == oldName && attempts < maxAttempts);

            // If every attempt produced oldName again, that repeated name is returned anyway. The
            // random picks do not promise that every combination is tried.
            return strName;
        }

    }

}
