/*
 * Config-table wrappers: each class holds rows that Unity fills into a [SerializeField] array and
 * answers queries over them. Some tables scan the array in order on every call. Others build a
 * dictionary on their first lookup, guarded by a flag that Init sets once the non-null rows are
 * added, and later calls read only the dictionary. Most classes override Destroy to drop their
 * array before calling the base teardown. The tables with a dictionary also clear it there, with
 * one exception.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// Exposes farmland detail rows by their position in the serialized array rather than by a key.
    /// </summary>
    public class FarmlandDetailSerializer : Serializer
    {
        public const string FileName = "FarmlandDetail";
        [SerializeField]
        private FarmlanddetailInfo[] mArrays;

        /// <summary>
        /// Reports 0 when the array is null, so callers can loop from 0 to Count without a null
        /// check of their own.
        /// </summary>
        public int Count
        {
            get
            {
                if (null != mArrays)
                {
                    return mArrays.Length;
                }
                return 0;
            }
        }

        public FarmlanddetailInfo GetFarmlanddetailInfo(int index)
        {
            // Rejects negative indices and any index equal to or past Length (the test index >
            // Length - 1), returning null. For a 5-row table, index 5 gives null and index 4 gives
            // the last row. The array itself must be set here.
            if (index < 0 || index > mArrays.Length - 1)
            {
                return null;
            }
            return mArrays[index];
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
    
    /// <summary>
    /// Gives the same positional access as FarmlandDetailSerializer, over FarmlandDetailSub rows.
    /// </summary>
    public class FarmlandDetailSubSerializer : Serializer
    {
        public const string FileName = "FarmlandDetailSub";
        [SerializeField]
        private FarmlandDetailSubInfo[] mArrays;

        public int Count
        {
            get
            {
                if (null != mArrays)
                {
                    return mArrays.Length;
                }
                return 0;
            }
        }

        public FarmlandDetailSubInfo GetFarmlanddetailInfo(int index)
        {
            // Valid indices run from 0 to Length - 1; anything else returns null.
            if (index < 0 || index > mArrays.Length - 1)
            {
                return null;
            }
            return mArrays[index];
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Caches FormationChallenge rows by ArmyIndex the first time GetFormationChallengeInfo is
    /// called.
    /// </summary>
    public class FormationChallengeSerializer : Serializer
    {
        public const string FileName = "FormationChallenge";
        [SerializeField]
        private FormationChallengeInfo[] mArrays;
        private Dictionary<int,FormationChallengeInfo> dictionary = null;
        private bool bInit = false;

        private void Init()
        {
            // Because of the flag, the map is built once and is built again only after Destroy
            // resets bInit, using whatever mArrays holds at that time.
            if (!bInit)
            {
                if (null == dictionary){
                    dictionary = new Dictionary<int, FormationChallengeInfo>();
                }
                // Clear is needed because the map can outlive a Destroy, which only empties it.
                dictionary.Clear();

                if (null != mArrays && mArrays.Length > 0)
                {
                    FormationChallengeInfo tmpinfo = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        tmpinfo = mArrays[i];
                        // Null rows are skipped. When several rows share an ArmyIndex, the first
                        // row in array order wins and later duplicates are dropped without notice.
                        if (null != tmpinfo && !dictionary.ContainsKey(tmpinfo.ArmyIndex))
                        {
                            dictionary.Add(tmpinfo.ArmyIndex,tmpinfo);
                        }
                    }
                }
                bInit = true;
            }
        }

        public FormationChallengeInfo GetFormationChallengeInfo(int ArmyIndex)
        {
            if (!bInit)
            {
                Init();
            }

            // A missing or empty map returns null, as does an ArmyIndex with no row.
            if (null != dictionary && dictionary.Count > 0)
            {
                FormationChallengeInfo info = null;
                if(dictionary.TryGetValue(ArmyIndex,out info))
                {
                    return info;
                }
            }
            return null;
        }

        public override void Destroy()
        {
            mArrays = null;
            if (null != dictionary)
            {
                dictionary.Clear();
            }
            bInit = false;
            base.Destroy();
        }
    }

    /// <summary>
    /// Looks up formations by a linear scan of the array, with no cached index.
    /// </summary>
    public class FormationSerializer : Serializer
    {
        public const string FileName = "Formation";
        [SerializeField]
        private FormationInfo[] mArrays;

        public FormationInfo GetFormationById(int Id)
        {
            // Returns the first row whose ID equals Id. It expects mArrays and each of its rows to
            // be non-null.
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID.Equals(Id))
                {
                    return mArrays[i];
                }
            }
            return null;
        }

        public string GetFormationStationName(int Id, int Position)
        {
            // Starts empty, so an unknown Id, a negative Position or no matching slot all return
            // string.Empty.
            string FormationStationName = string.Empty;
            FormationInfo mFormationInfo = GetFormationById(Id);
            if (mFormationInfo != null && Position >= 0)
            {
                if (null != mFormationInfo.Arrays)
                {
                    for (int i = 0; i < mFormationInfo.Arrays.Length; i++)
                    {
                        // The loop does not stop at a match, so if several slots share this type,
                        // the last one's StationName is returned.
                        if (mFormationInfo.Arrays[i].type == Position)
                        {
                            FormationStationName = mFormationInfo.Arrays[i].StationName;
                        }
                    }
                }
            }
            return FormationStationName;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Fort configuration rows identified by the pair of Type and Level, searched linearly.
    /// </summary>
    public class FortConfigSerializer : Serializer
    {
        public const string FileName = "FortConfig";
        [SerializeField]
        private FortConfigInfo[] mArrays;

        /// <summary>
        /// The parameters come in the order type, then level. The first row matching both is
        /// returned, or null if none does.
        /// </summary>
        public FortConfigInfo GetInfoByLevelAndType(int type, int level)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].Level == level && mArrays[i].Type == type)
                {
                    return mArrays[i];
                }
            }
            return null;
        }

        public int GetMaxLevelbyType(int type)
        {
            // Starts at 0, so a type with no rows, or only rows at level 0 or below, reports 0.
            // Example: rows of this type at levels 1, 3 and 2 give 3.
            int maxlevel = 0;
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].Type == type && maxlevel < mArrays[i].Level)
                {
                    maxlevel = mArrays[i].Level;
                }
            }
            return maxlevel;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Maps string config IDs to string values, with the lookup table built on the first
    /// GetGameConfigById call.
    /// </summary>
    public class GameConfigSerializer : Serializer
    {
        public const string FileName = "GameConfig";
        [SerializeField]
        private GameconfigInfo[] mGameConfigs;
        private Dictionary<string, string> mGameConfigDic;
        private bool Init;

        private void InitDic()
        {
            if (mGameConfigDic == null)
            {
                mGameConfigDic = new Dictionary<string, string>();
            }
            mGameConfigDic.Clear();
            GameconfigInfo mGameconfigInfo = null;
            for (int i = 0; i < mGameConfigs.Length; i++)
            {
                mGameconfigInfo = mGameConfigs[i];
                if (mGameconfigInfo != null)
                {
                    // On a repeated ID the later row overwrites the earlier one, so the last row
                    // in array order wins. Null rows are skipped.
                    if (mGameConfigDic.ContainsKey(mGameconfigInfo.ID))
                    {
                        mGameConfigDic[mGameconfigInfo.ID] = mGameconfigInfo.Value;
                    }
                    else
                    {
                        mGameConfigDic.Add(mGameconfigInfo.ID, mGameconfigInfo.Value);
                    }
                }
            }
            Init = true;
        }

        public string GetGameConfigById(string strId)
        {
            if (!Init)
            {
                InitDic();
            }
            // TryGetValue sets strValue to null on a miss. Both a miss and an empty stored value
            // fall through to returning the ID itself. Example: an ID mapped to "30" gives "30",
            // while an unknown ID "Foo" gives "Foo".
            string strValue = string.Empty;
            mGameConfigDic.TryGetValue(strId, out strValue);
            if (!string.IsNullOrEmpty(strValue))
            {
                return strValue;
            }
            return strId;
        }

        public override void Destroy()
        {
            if (mGameConfigDic != null)
            {
                mGameConfigDic.Clear();
            }
            mGameConfigs = null;
            Init = false;
            base.Destroy();
        }
    }

    /// <summary>
    /// Indexes GeneralChallenge rows by RoundID on the first lookup. Count reports the raw array
    /// length, which includes null rows and duplicates that never reach the map.
    /// </summary>
    public class GeneralChallengeSerializer : Serializer
    {
        public const string FileName = "GeneralChallenge";
        [SerializeField]
        private GeneralChallengeInfo[] mArrays;
        private Dictionary<int, GeneralChallengeInfo> dictionary = null;
        private bool bInit = false;

        public int Count
        {
            get
            {
                if (null != mArrays)
                {
                    return mArrays.Length;
                }
                return 0;
            }
        }

        private void Init()
        {
            if (!bInit)
            {
                if (null == dictionary)
                {
                    dictionary = new Dictionary<int, GeneralChallengeInfo>();
                }
                dictionary.Clear();

                if (null != mArrays && mArrays.Length > 0)
                {
                    GeneralChallengeInfo tmpinfo = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        tmpinfo = mArrays[i];
                        // Rows are keyed by RoundID; when a RoundID repeats, only the first row is
                        // stored.
                        if (null != tmpinfo && !dictionary.ContainsKey(tmpinfo.RoundID))
                        {
                            dictionary.Add(tmpinfo.RoundID, tmpinfo);
                        }
                    }
                }
                bInit = true;
            }
        }

        /// <summary>
        /// The ArmyIndex argument is matched against the RoundID keys built in Init. No match, or
        /// an empty map, returns null.
        /// </summary>
        public GeneralChallengeInfo GetGeneralChallengeInfo(int ArmyIndex)
        {
            if (!bInit)
            {
                Init();
            }

            if (null != dictionary && dictionary.Count > 0)
            {
                GeneralChallengeInfo info = null;
                if (dictionary.TryGetValue(ArmyIndex, out info))
                {
                    return info;
                }
            }
            return null;
        }

        public override void Destroy()
        {
            mArrays = null;
            if (null != dictionary)
            {
                dictionary.Clear();
            }
            bInit = false;
            base.Destroy();
        }
    }

    /// <summary>
    /// Each row, selected by Type and Level, carries a config list and a count. Both getters scan
    /// for the first matching row.
    /// </summary>
    public class grid_npc_randomSerializer : Serializer
    {
        public const string FileName = "grid_npc_random";
        [SerializeField]
        private grid_npc_randomInfo[] mArrays;

        public int GetConfigId(int type, int level)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].Type == type && mArrays[i].Level == level)
                {
                    // Takes the Config of the first entry in the matching row's Arrays, so a
                    // matching row must have at least one entry. If no row matches, the result is
                    // 0.
                    return mArrays[i].Arrays[0].Config;
                }
            }
            return 0;
        }

        public int GetCount(int type, int level)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].Type == type && mArrays[i].Level == level)
                {
                    // Returns the row's Count field. When no row matches it returns 0, the same
                    // value a row with Count 0 would give.
                    return mArrays[i].Count;
                }
            }
            return 0;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Indexes build-level rows by a combined key of CityType and Level from
    /// LaunchUtils.GenerateKey. The same pass records the highest Level for each CityType.
    /// </summary>
    public class GuidBuildLevelConfSerializer : Serializer
    {
        public const string FileName = "GuidBuildLevelConf";
        [SerializeField]
        private GuidBuildLevelConfInfo[] mArrays;
        private Dictionary<int, GuidBuildLevelConfInfo> dictionary = null;
        private Dictionary<int, int> MaxLevel = null;
        private bool bInit = false;

        private void Init()
        {
            if (!bInit)
            {
                if (null == dictionary)
                {
                    dictionary = new Dictionary<int, GuidBuildLevelConfInfo>();
                }
                if (null == MaxLevel)
                {
                    MaxLevel = new Dictionary<int, int>();
                }
                MaxLevel.Clear();
                dictionary.Clear();

                // A null or empty array leaves both maps empty but still marks the table as
                // initialised.
                if (null != mArrays && mArrays.Length > 0)
                {
                    GuidBuildLevelConfInfo tmpinfo = null;
                    int key = 0;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        tmpinfo = mArrays[i];
                        if (null != tmpinfo)
                        {
                            key = LaunchUtils.GenerateKey(tmpinfo.CityType, tmpinfo.Level);
                            // On a repeated key the first row stays in the map, and a warning is
                            // logged with the key, CityType and Level.
                            if (!dictionary.ContainsKey(key))
                            {
                                dictionary.Add(key, tmpinfo);
                            }
                            else
                            {
                                LogHelper.LogWarning("GuidBuildLevelConf Config Error, has contains key,", key, "CityType=", tmpinfo.CityType, "Level", tmpinfo.Level); 
                            }

                            // MaxLevel is updated for every non-null row, including rows whose key
                            // was a duplicate. Example: rows for CityType 2 at levels 1, 4 and 3
                            // leave MaxLevel[2] = 4.
                            if (!MaxLevel.ContainsKey(tmpinfo.CityType))
                            {
                                MaxLevel.Add(tmpinfo.CityType, tmpinfo.Level);
                            }
                            else if (tmpinfo.Level > MaxLevel[tmpinfo.CityType])
                            { 
                                MaxLevel[tmpinfo.CityType] = tmpinfo.Level;
                            }
                        }
                    }
                }
                bInit = true;
            }
        }

        public int GetMaxLevel(int CityType)
        {
            if (!bInit)
            {
                Init();
            }

            // For a CityType with no rows, TryGetValue leaves level at 0, so 0 is returned.
            int level = 0;
            MaxLevel.TryGetValue(CityType, out level);
            return level;
        }

        public GuidBuildLevelConfInfo GetGuidBuildLevelConfInfo(int CityType, int Level)
        {
            if (!bInit)
            {
                Init();
            }

            // The key is built with the same GenerateKey call as in Init, so it lines up with the
            // stored rows.
            int key = LaunchUtils.GenerateKey(CityType, Level);
            GuidBuildLevelConfInfo info = null;
            if (dictionary.TryGetValue(key, out info))
            {
                return info;
            }
            return null;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Guide rows found by ID with a linear scan, returning the first match or null.
    /// </summary>
    public class GuideSerializer : Serializer
    {
        public const string FileName = "Guide";
        [SerializeField]
        private GuideInfo[] mArrays;

        public GuideInfo GetGuideInfoById(int Id)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID.Equals(Id))
                {
                    return mArrays[i];
                }
            }
            return null;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Guild state rows, reachable either by GuildState value or by array position.
    /// </summary>
    public class GuildStateConfSerializer : Serializer
    {
        public const string FileName = "GuildStateConf";
        [SerializeField]
        private GuildStateConfInfo[] mArrays;

        public int Count
        {
            get
            {
                if (null != mArrays)
                {
                    return mArrays.Length;
                }
                return 0;
            }
        }

        public GuildStateConfInfo GetGuildStateConfInfoByState(int State)
        {
            // Returns the first row whose GuildState equals State, or null.
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].GuildState == State)
                {
                    return mArrays[i];
                }
            }
            return null;
        }

        public GuildStateConfInfo GetDetailInfo(int index)
        {
            // The index must lie from 0 to Length - 1; otherwise null is returned.
            if (index < 0 || index > mArrays.Length - 1)
            {
                return null;
            }
            return mArrays[index];
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Treats each row's ID as a level number and sums its Exp field to answer experience queries.
    /// The methods walk the array in its stored order.
    /// </summary>
    public class HeroLevelSerializer : Serializer
    {
        public const string FileName = "HeroLevel";
        [SerializeField]
        private HeroLevelInfo[] mArrays;

        public HeroLevelInfo GetHeroLevelInfo(int level)
        {
            // Returns the row whose ID equals level. On a miss an error is logged and null is
            // returned.
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID == level)
                {
                    return mArrays[i];
                }
            }
            LogHelper.LogError("CardExpSerializer::GetCardexpInfo mArrays is null");
            return null;
        }

        public long GetHeroLeveUP(int level, int curLevel)
        {
            // Sums Exp over rows with curLevel <= ID <= level, with both ends included. Example:
            // rows 1, 2 and 3 with Exp 100, 200 and 300, curLevel 2 and level 3 give 500. If
            // curLevel is above level, the result is 0.
            long totalExp = 0;
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID <= level && mArrays[i].ID >= curLevel)
                {
                    totalExp += mArrays[i].Exp;
                }
            }
            return totalExp;
        }


        public HeroLevelInfo GetLevelByExp(long nExp,int level)
        {
           
            // Accumulates Exp from rows whose ID is at least level and returns the first row at
            // which the running total reaches nExp. Rows below level add nothing but are still
            // tested, so an nExp of 0 or less returns the first row.
            long totalExp = 0;

            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID >= level)
                {
                    totalExp += mArrays[i].Exp;
                }

                //计算总经验，从当前等级开始，一直到该级，如果超过，则取上级
                if (totalExp >= nExp)
                {
                    // Example: rows 1, 2 and 3 with Exp 100, 200 and 300, level 2 and nExp 250.
                    // Row 1 adds nothing, row 2 brings the total to 200 and row 3 to 500, so row 3
                    // is returned.
                    return mArrays[i];
                }
            }
            // If the total never reaches nExp, the last row is returned; the array must not be
            // empty here.
            return mArrays[mArrays.Length-1];
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Hero money rows keyed by MoneyID, each with separate item entries for colours 3, 4 and 5.
    /// </summary>
    public class HeroMoneySerializer : Serializer
    {
        public const string FileName = "HeroMoney";
        [SerializeField]
        private HeroMoneyInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public HeroMoneyInfo GetHeroMoney(int moneyID)
        {
            // Returns the first row with a matching MoneyID, or null.
            for (int i = 0; i < mArrays.Length; ++i)
            {
                if (mArrays[i].MoneyID == moneyID)
                {
                    return mArrays[i];
                }
            }
            return null;
        }

        public II_ItemInfo GetHeroMoney(int moneyID, int clr)
        {
            for (int i = 0; i < mArrays.Length; ++i)
            {
                if (mArrays[i].MoneyID == moneyID)
                {
                    // Only the first row with this MoneyID is considered. A clr other than 3, 4 or
                    // 5 returns null at once, without checking later rows.
                    if (clr == 3)
                    {
                        return mArrays[i].ThreeColorMoney;
                    }
                    else if (clr == 4)
                    {
                        return mArrays[i].FourColorMoney;
                    }
                    else if (clr == 5)
                    {
                        return mArrays[i].FiveColorMoney;
                    }
                    else
                        return null;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Hero point rows searched by ID. A null array returns null instead of being scanned.
    /// </summary>
    public class HeroPointSerializer : Serializer
    {
        public const string FileName = "HeroPoint";
        [SerializeField]
        private HeroPointInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public HeroPointInfo Get(int id)
        {
            if (null == mArrays)
            {
                return null;
            }
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID == id)
                {
                    return mArrays[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Caches HeroPropPack rows by ID the first time GetPackInfo runs. For repeated IDs, the first
    /// row is kept.
    /// </summary>
    public class HeroPropPackSerializer : Serializer
    {
        public const string FileName = "HeroPropPack";
        [SerializeField]
        private HeroPropPackInfo[] mArrays;
        private Dictionary<int, HeroPropPackInfo> dictionary = null;
        private bool bInit = false;

        private void Init()
        {
            if (!bInit)
            {
                if (null == dictionary)
                {
                    dictionary = new Dictionary<int, HeroPropPackInfo>();
                }
                dictionary.Clear();

                if (null != mArrays && mArrays.Length > 0)
                {
                    HeroPropPackInfo tmpinfo = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        tmpinfo = mArrays[i];
                        if (null != tmpinfo && !dictionary.ContainsKey(tmpinfo.ID))
                        {
                            dictionary.Add(tmpinfo.ID, tmpinfo);
                        }
                    }
                }
                bInit = true;
            }
        }

        public HeroPropPackInfo GetPackInfo(int id)
        {
            if (!bInit)
            {
                Init();
            }
            HeroPropPackInfo info = null;
            // TryGetValue leaves info null on a miss, so an unknown id returns null.
            dictionary.TryGetValue(id,out info);

            return info;
        }

        public override void Destroy()
        {
            mArrays = null;
            if (null != dictionary)
            {
                dictionary.Clear();
            }
            bInit = false;
            base.Destroy();
        }
    }

    /// <summary>
    /// Hero score rows searched by ID, optionally together with Redun. Each row carries a
    /// description and per-colour coefficients.
    /// </summary>
    public class HeroScoreSerializer : Serializer
    {
        public const string FileName = "HeroScore";
        [SerializeField]
        private HeroScoreInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public HeroScoreInfo GetInfo(int id)
        {
            if (null == mArrays)
            {
                return null;
            }
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID == id)
                {
                    return mArrays[i];
                }
            }
            return null;
        }

        public HeroScoreInfo GetInfo(int id,string redun)
        {
            if (null == mArrays)
            {
                return null;
            }
            for (int i = 0; i < mArrays.Length; i++)
            {
                // Both ID and Redun must match. Redun is compared with the string == operator,
                // which compares by value.
                if (mArrays[i].ID == id && mArrays[i].Redun == redun)
                {
                    return mArrays[i];
                }
            }
            return null;
        }

        //取得技能描述
        public string GetDesc(int id)
        {
            // A null array returns null, while a missing id returns string.Empty, so callers can
            // tell the two cases apart.
            if (null == mArrays)
            {
                return null;
            }
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].ID == id)
                {
                    return mArrays[i].Des;
                }
            }
            return string.Empty;
        }

        public float GetScore(int id,int color)
        {
            if (null == mArrays)
            {
                return 0f;
            }
            for (int i = 0; i < mArrays.Length; i++)
            {
                // Rows with this ID are scanned in order, and within each row its Coefficient
                // entries are checked. The first entry whose ItemName equals color supplies the
                // value. If a matching row has no such entry, the search moves on to later rows
                // with the same ID. When nothing matches, 0 is returned.
                if (mArrays[i].ID == id)
                {
                    for (int j = 0; j < mArrays[i].Coefficient.Count; j++)
                    {
                        if (mArrays[i].Coefficient[j].ItemName == color)
                        {
                            return mArrays[i].Coefficient[j].ItemVaule;
                        }
                    }
                }
            }
            return 0f;
        }

    }

    /// <summary>
    /// Card table whose public, serialized rows in mHeros are told apart by ItemType, compared
    /// against Card_Type values cast to int.
    /// </summary>
    public class HeroSerializer : Serializer
    {
        public const string FileName = "Hero";

        [SerializeField]
        public HeroInfo[] mHeros;

        /// <summary>
        /// 卡牌类型
        /// </summary>
        public enum Card_Type
        {
            HeroCard = 0,                   //0    英雄卡
            HeroUp = 1,					    //1    英雄升星卡
            SkillUp = 2,                    //2    技能升级卡
            SoldierUp = 3,					//3    士兵精锐开启卡
            HeroExpUp = 4,					//4    英雄经验提升卡
            Resource = 5,                   //  加资源
            Lottery = 6,                    //  抽英雄
            BuildSpeedUPCard = 7,			//7    建筑加速
            PayCard = 8,					//8    支付卡
            Max = 9999,
        }

        public HeroInfo GetHeroUpMatByHeroId(string strHeroId)
        {
            // Finds the hero, gathers every row in its CharacterSuitID group, and returns the
            // first row in that group with ItemType HeroUp. Returns null if the hero or such a row
            // is missing.
            HeroInfo mHeroInfo = GetHeroInfoByHeroId(strHeroId);
            if (mHeroInfo != null)
            {
                List<HeroInfo> mCharacterSuitList = GetHeroInfoBySuitID(mHeroInfo.CharacterSuitID);
                for (int i = 0; i < mCharacterSuitList.Count; i++)
                {
                    if (mCharacterSuitList[i].ItemType == (int)(HeroSerializer.Card_Type.HeroUp))
                    {
                        return mCharacterSuitList[i];
                    }
                }
                return null;
            }
            return null;
        }

        public HeroInfo GetSoldierUnlockMat(int soldierLvType)
        {
            for (int i = 0; i < mHeros.Length; i++)
            {
                // Returns the first SoldierUp card for the given SoldierLvType, or null.
                if (mHeros[i].ItemType == (int)Card_Type.SoldierUp && mHeros[i].SoldierLvType == soldierLvType)
                {
                    return mHeros[i];
                }
            }
            return null;
        }

        public HeroInfo GetSkillUpMatByColor(int heroColor)
        {
            for (int i = 0; i < mHeros.Length; i++)
            {
                // Returns the first SkillUp card whose Color equals heroColor, or null.
                if (mHeros[i].ItemType == (int)Card_Type.SkillUp && mHeros[i].Color == heroColor)
                {
                    return mHeros[i];
                }
            }
            return null;
        }

        public List<HeroInfo> GetHeroInfoBySuitID(int suitId)
        {
            // Returns a new list each time, which is empty rather than null when no row has this
            // suitId.
            List<HeroInfo> heroinfoList = new List<HeroInfo>();
            for (int i = 0; i < mHeros.Length; i++)
            {
                if (mHeros[i].CharacterSuitID == suitId)
                {
                    heroinfoList.Add(mHeros[i]);
                }
            }
            return heroinfoList;

        }
        public HeroInfo GetHeroInfoByHeroId(string strHeroId)
        {
            if (mHeros != null)
            {
                // A null or empty ID skips the scan. Both that case and a failed search log an
                // error and return null.
                if (!string.IsNullOrEmpty(strHeroId))
                {
                    for (int i = 0; i < mHeros.Length; i++)
                    {
                        if (mHeros[i].ID.Equals(strHeroId))
                        {
                            return mHeros[i];
                        }
                    }
                }
                LogHelper.LogError("HeroSerializer::GetHeroInfoByHeroId not found strHeroId = ", strHeroId);
                return null;
            }
            LogHelper.LogError("HeroSerializer::GetHeroInfoByHeroId mHeros is null");
            return null;
        }

        public override void Destroy()
        {
            if (mHeros != null && mHeros.Length > 1)
            {
                mHeros = null;
            }
            base.Destroy();
        }
    }

    /// <summary>
    /// Skill upgrade rows looked up by Level with a linear scan.
    /// </summary>
    public class HeroSkillUpgradeSerializer : Serializer
    {
        public const string FileName = "HeroSkillUpgrade";
        [SerializeField]
        private HeroSkillUpgradeInfo[] mArrays;

        /// <summary>
        /// Returns the row count, or 0 when the array is null.
        /// </summary>
        public int MaxLevel
        {
            get
            {
                if (mArrays != null)
                {
                    return mArrays.Length;
                }
                return 0;
            }
        }

        public int GetHeroSkillUpCount(int level)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (level == mArrays[i].Level)
                {
                    // Returns the ConsumeNum of the first row at this level, or 0 when none
                    // matches.
                    return mArrays[i].ConsumeNum;
                }
            }
            return 0;
        }


        public HeroSkillUpgradeInfo GetHeroSkillUp(int level)
        {
            // Uses the same scan as GetHeroSkillUpCount but returns the whole row, or null.
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (level == mArrays[i].Level)
                {
                    return mArrays[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Stage rows matched on both ConfigID and TargetStage.
    /// </summary>
    public class HeroStageSerializer : Serializer
    {
        public const string FileName = "HeroStage";
        [SerializeField]
        private HeroStageInfo[] mArrays;

        public HeroStageInfo GetHeroStageInfo(string configID, int nStage)
        {
            for (int i = 0; i < mArrays.Length; i++)
            {
                // TargetStage is checked first. ConfigID is then compared with Equals, so it must
                // be non-null for any row whose stage matches.
                if (mArrays[i].TargetStage == nStage && mArrays[i].ConfigID.Equals(configID))
                {
                    return mArrays[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Training rows looked up by CampLevel.
    /// </summary>
    public class HeroTrainingSerializer : Serializer
    {
        public const string FileName = "HeroTraining";
        [SerializeField]
        private HeroTrainingInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        public HeroTrainingInfo GetHeroTrainingInfo(int level)
        {
            HeroTrainingInfo mHeroTrainingInfo = null;
            if (null != mArrays)
            {
                // The loop does not break at a match, so when several rows share one CampLevel the
                // last is returned. Null rows are skipped, and a null array returns null.
                for (int i = 0; i < mArrays.Length; i++)
                {
                    HeroTrainingInfo info = mArrays[i];
                    if (null != info)
                    {
                        if (info.CampLevel == level)
                        {
                            mHeroTrainingInfo = info;
                        }
                    } 
                }
            }
            return mHeroTrainingInfo;
        }
        
    }

    /// <summary>
    /// Holds IdentityConf rows with no query methods of its own. Destroy only releases the array.
    /// </summary>
    public class IdentityConfSerializer : Serializer
    {
        public const string FileName = "IdentityConf";
        [SerializeField]
        private IdentityConfInfo[] mArrays;

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Gives positional access to infantry detail rows.
    /// </summary>
    public class InfantryDetailSerializer : Serializer
    {
        public const string FileName = "InfantryDetail";
        [SerializeField]
        private InfantryDetailInfo[] mArrays;

        public int Count
        {
            get
            {
                if (null == mArrays)
                {
                    return 0;
                }
                return mArrays.Length;
            }
        }

        public InfantryDetailInfo GetInfantryDetailInfo(int index)
        {
            // Returns null for an index outside 0 to Length - 1. Count handles a null array, but
            // this method expects the array to be set.
            if (index < 0 || index > mArrays.Length - 1)
            {
                return null;
            }
            return mArrays[index];
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }

    /// <summary>
    /// Indexes army line rows by ID on the first lookup through GetUnlockAreaLineInfo.
    /// </summary>
    public class InnerArmyLineSerializer : Serializer
    {
        public const string FileName = "InnerArmyLine";
        [SerializeField]
        private InnerArmyLineInfo[] mArrays;
        private Dictionary<int, InnerArmyLineInfo> dictionary = null;
        private bool bInit = false;

        private void Init()
        {
            if (!bInit)
            {
                if (null == dictionary)
                {
                    dictionary = new Dictionary<int, InnerArmyLineInfo>();
                }
                dictionary.Clear();

                if (null != mArrays && mArrays.Length > 0)
                {
                    InnerArmyLineInfo tmpinfo = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        tmpinfo = mArrays[i];
                        if (null != tmpinfo)
                        {
                            // Rows are added without a ContainsKey check. A repeated ID therefore
                            // makes Dictionary.Add throw an ArgumentException, and bInit stays
                            // false.
                            dictionary.Add(tmpinfo.ID, tmpinfo);
                        }
                    }
                }
                bInit = true;
            }
        }

        public InnerArmyLineInfo GetUnlockAreaLineInfo(int LineID)
        {
            if (!bInit)
            {
                Init();
            }

            InnerArmyLineInfo info = null;
            // The LineID argument is matched against the row IDs; no match returns null.
            if (dictionary.TryGetValue(LineID,out info))
            {
                return info;
            }
            return null;
        }

        public override void Destroy()
        {
            mArrays = null;
            if (null != dictionary)
            {
                dictionary.Clear();
            }
            bInit = false;
            base.Destroy();
        }
    }

    /// <summary>
    /// Maps InnerCityBuildFunc rows by FuncID into a DictionaryEx, built on the first GetFuncInfo
    /// call.
    /// </summary>
    public class InnerCityBuildFuncSerializer : Serializer
    {
        public const string FileName = "InnerCityBuildFunc";
        [SerializeField]
        private InnerCityBuildFuncInfo[] mArrays;
        private DictionaryEx<int, InnerCityBuildFuncInfo> mFunctionDic;
        private bool Init;

        private void InitDic()
        {
            if (mFunctionDic == null)
            {
                mFunctionDic = new DictionaryEx<int, InnerCityBuildFuncInfo>();
            }
            mFunctionDic.Clear();
            InnerCityBuildFuncInfo mFuncInfo = null;
            for (int i = 0; i < mArrays.Length; i++)
            {
                mFuncInfo = mArrays[i];
                if (mFuncInfo != null)
                {
                    // Each non-null row is added under its FuncID without a prior ContainsKey
                    // check.
                    mFunctionDic.Add(mFuncInfo.FuncID, mFuncInfo);
                }
            }
            Init = true;
        }

        public InnerCityBuildFuncInfo GetFuncInfo(int mFuncID)
        {
            if (!Init)
            {
                InitDic();
            }
            InnerCityBuildFuncInfo mFuncInfo = null;
            if (mFunctionDic.TryGetValue(mFuncID, out mFuncInfo))
            {
                return mFuncInfo;
            }
            // An unknown FuncID returns null.
            return null;
        }

        public override void Destroy()
        {
            if (mFunctionDic != null)
            {
                mFunctionDic.Clear();
            }
            mArrays = null;
            Init = false;
            base.Destroy();
        }
    }
}
