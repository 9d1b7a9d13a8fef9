/*
 * Skill reference that its constructor parses from "id,level" text. GetSkill then returns either
 * that ID or one taken from a fallback "id:x" string, depending on whether the ID contains '#'.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CustomSkillInfo
    {
        [SerializeField]
        private string mSkillID;
        [SerializeField]
        private int mSkillLevel;
        private string strSkill;
        [SerializeField]
        private bool dSkill;

        public CustomSkillInfo(string skillinfo)
        {
            if (!string.IsNullOrEmpty(skillinfo))
            {
                this.strSkill = skillinfo;
                string[] sArray = Utils.LaunchUtils.Split(skillinfo, ',');
                // Only text with exactly two comma-separated parts is used. Otherwise the ID stays
                // null, the level 0 and the '#' flag false.
                if (sArray.Length == 2)
                {
                    this.SkillID = sArray[0];
                    this.dSkill = this.SkillID.Contains("#");
                    this.SkillLevel = Utils.LaunchUtils.IntParse(sArray[1], 0);
                }
            }
        }

        public string SkillID
        {
            get
            {
                return this.mSkillID;
            }
            private set
            {
                this.mSkillID = value;
            }
        }

        public int SkillLevel
        {
            get
            {
                return this.mSkillLevel;
            }
            private set
            {
                this.mSkillLevel = value;
            }
        }

        public string GetSkill(string defaultSkill)
        {
            string skillID = this.SkillID;
            // Example: built from "#,3", SkillID is "#" and dSkill is true, so GetSkill("1001:2")
            // returns "1001". A defaultSkill without exactly two ':' parts returns "#" unchanged.
            if (this.dSkill)
            {
                string[] sArray = Utils.LaunchUtils.Split(defaultSkill, ':');
                if (sArray.Length == 2)
                {
                    skillID = sArray[0];
                }
            }
            return skillID;
        }
    }
}
