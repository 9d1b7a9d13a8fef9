/*
 * Holds one troop's combat stats and fills them from a LitJson object. Load reads keys in a fixed
 * order inside a single try block, so a failure partway through leaves a mix of new and previous
 * values. Serializable attributes let Unity save these fields.
 */
using System;

namespace Civilization.Launch.Native
{

    /// <summary>
    /// The default constructor leaves every number at 0, heroId null and skills null until Load or
    /// other code assigns them.
    /// </summary>
    [Serializable]
    public class TeamData
    {
        // 基础属性
        [UnityEngine.SerializeField]
        public int armyPos = 0;     // 军队布局定位
        [UnityEngine.SerializeField]
        public int atk = 0;         // 攻击力
        [UnityEngine.SerializeField]
        public int def = 0;         // 防御力
        [UnityEngine.SerializeField]
        public float speed = 0;     // 移速
        [UnityEngine.SerializeField]
        public int hit = 0;         // 命中
        [UnityEngine.SerializeField]
        public int dodge = 0;       // 闪避
        [UnityEngine.SerializeField]
        public int crit = 0;        // 暴击

        // 兵团信息
        [UnityEngine.SerializeField]
        public int soldierCount = 0;// 兵力总数
        [UnityEngine.SerializeField]
        public float attackSpeed = 0;// 攻速
        [UnityEngine.SerializeField]
        public float attackRange = 0;// 攻击范围
        [UnityEngine.SerializeField]
        public int soldierType = 0; // 兵种类型
        [UnityEngine.SerializeField]
        public int subSoldierType = 0;// 子兵种类型
        [UnityEngine.SerializeField]
        public int ammoAmount = 0;  // 弹药数量
        /// <summary>
        /// Declared as int, while attackSpeed is a float, so it goes through IntParse rather than
        /// FloatParse. The same applies to attackSpeedMelee.
        /// </summary>
        [UnityEngine.SerializeField]
        public int attackSpeedRemote = 0;// 远程攻速
        [UnityEngine.SerializeField]
        public float attackRangeRemote = 0;// 远程攻击范围
        [UnityEngine.SerializeField]
        public int commonAtkRemote = 0;// 远程基础攻击
        [UnityEngine.SerializeField]
        public int attackSpeedMelee = 0;// 近战攻速
        [UnityEngine.SerializeField]
        public float attackRangeMelee = 0;// 近战攻击范围
        [UnityEngine.SerializeField]
        public int commonAtkMelee = 0;// 近战基础攻击

        /// <summary>
        /// Load fills this from the JSON key "config", not from a key named heroId.
        /// </summary>
        [UnityEngine.SerializeField]
        public string heroId = null;// 将领配置ID
        /// <summary>
        /// Load never sets skills, so after the constructor plus Load it is still null.
        /// </summary>
        [UnityEngine.SerializeField]
        public SkillData[] skills;

        public TeamData()
        {
            
        }

        /// <summary>
        /// Only attackSpeed and attackRange are guarded by ContainsKey. Every other key is indexed
        /// directly, and if that indexing throws, the catch logs only the stack trace. For example,
        /// if "hit" throws, armyPos through speed already hold new values while hit through heroId
        /// keep their old ones.
        /// </summary>
        public void Load(LitJson.JsonData data)
        {
            try
            {
                armyPos = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["armyPos"].ToString(), 0);
                atk = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["atk"].ToString(), 0);
                def = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["def"].ToString(), 0);
                speed = Civilization.Lanuch.Utils.LaunchUtils.FloatParse(data["speed"].ToString(), 0f);
                hit = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["hit"].ToString(), 0);
                dodge = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["dodge"].ToString(), 0);
                crit = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["crit"].ToString(), 0);
                soldierCount = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["soldierCount"].ToString(), 0);
                if (data.ContainsKey("attackSpeed")) attackSpeed = Civilization.Lanuch.Utils.LaunchUtils.FloatParse(data["attackSpeed"].ToString(), 0f);
                if (data.ContainsKey("attackRange")) attackRange = Civilization.Lanuch.Utils.LaunchUtils.FloatParse(data["attackRange"].ToString(), 0f);
                soldierType = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["soldierType"].ToString(), 0);
                subSoldierType = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["subSoldierType"].ToString(), 0);
                ammoAmount = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["ammoAmount"].ToString(), 0);
                attackSpeedRemote = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["attackSpeedRemote"].ToString(), 0);
                attackRangeRemote = Civilization.Lanuch.Utils.LaunchUtils.FloatParse(data["attackRangeRemote"].ToString(), 0f);
                commonAtkRemote = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["commonAtkRemote"].ToString(), 0);
                attackSpeedMelee = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["attackSpeedMelee"].ToString(), 0);
                attackRangeMelee = Civilization.Lanuch.Utils.LaunchUtils.FloatParse(data["attackRangeMelee"].ToString(), 0f);
                commonAtkMelee = Civilization.Lanuch.Utils.LaunchUtils.IntParse(data["commonAtkMelee"].ToString(), 0);
                heroId = data["config"].ToString();
            }
            catch (Exception e)
            {
                Civilization.Launch.Helpers.LogHelper.LogWarning("TeamData::Load Resolve Json Failed ! ", e.StackTrace);
            }
        }
    }
}
