/*
 * Read-only record that pairs a custom rec index with a CustomSkillInfo, whose skill ID and level
 * are read through Skill_rec.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class CustomRecHeroInfo
    {
        [SerializeField]
        private int mCustomRecIndex;
        /// <summary>
        /// The getter returns the stored object itself, not a copy.
        /// </summary>
        [SerializeField]
        private CustomSkillInfo mSkill_rec;

        public int CustomRecIndex
        {
            get
            {
                return this.mCustomRecIndex;
            }
        }

        public CustomSkillInfo Skill_rec
        {
            get
            {
                return this.mSkill_rec;
            }
        }
    }
}
