/*
 * Answers prestige level questions from a table whose rows hold cumulative MaxPrestige values. The
 * level-based methods read row level - 1, so rows must be ordered by level starting at 1, with
 * MaxPrestige rising. The methods give progress within a level, a level's cap and the prop pack
 * for a level.
 */
using System;
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    public  class PrestigeLevelSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {

        public const string FileName = "PrestigeLevel";

        [SerializeField]
        private PrestigeLevelInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        /**
        * 获取声望等级进度
        * */
        public float GetLevelPercent(int level, int currentPrestige)
        {
            // A level's span is its cap minus the previous level's cap, and level 1 uses its own
            // cap. With caps 100, 250 and 450, level 3 and currentPrestige 50 give 50 / (450 -
            // 250) = 0.25, so currentPrestige is read as prestige earned within the level.
            int prestige = 0;
            if (level <= 1)
            {
                prestige = mArrays[0].MaxPrestige;
            }
            else {
                prestige = mArrays[level-1].MaxPrestige - mArrays[level - 2].MaxPrestige;
            }



            return currentPrestige / (float)prestige;

        }

        /*获取当前级别声望上限**/
        public void GetPrestige(int level,ref float maxPrestige) {
            // Writes the cumulative cap of the level into maxPrestige; level 1 or below maps to
            // the first row.
            if (level <= 1)
            {
                maxPrestige = mArrays[0].MaxPrestige;
            }
            else {
                maxPrestige = mArrays[level - 1].MaxPrestige;
            }
        }

        /**
         * 输入当前声望，计算等级以及距离下一级所需要的声望
        * */
        public float GetLevelPercent(int currentPrestige,ref int sub,ref int subMax)
        {
            // Walks adjacent row pairs to find the band that holds currentPrestige. With caps 100,
            // 250 and 450, a value of 180 falls in (100, 250], giving sub 80, subMax 150 and about
            // 0.53. A value of 60 takes the first-row branch and gives 60 / 100 = 0.6.
            for (int i = 0; i < mArrays.Length - 1; i++)
            {

                if (currentPrestige > mArrays[i].MaxPrestige && currentPrestige <= mArrays[i + 1].MaxPrestige)
                {
                    subMax = mArrays[i + 1].MaxPrestige - mArrays[i].MaxPrestige;
                    sub = currentPrestige - mArrays[i].MaxPrestige;

                    return sub / (float)subMax;
                }
                else if (currentPrestige <= mArrays[i].MaxPrestige && i == 0)
                {
                    sub = currentPrestige;
                    subMax = mArrays[i].MaxPrestige; 
                    return sub / (float)subMax;
                }
            }

            // Reached when the value is above the last cap or the table has fewer than two rows.
            // In that case sub and subMax keep the values the caller passed in.
            return 0f;

        }


        /*
         * 升级礼存Key
         */
        public String GetPropPackID(int level)
        {
            // Returns the PropPackID of the first row with the given Level, or an empty string
            // when there is none.
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].Level == level)
                {
                    return mArrays[i].PropPackID;
                }
            }
            return string.Empty;
        }
    }
}
