/*
 * Builds an army setup from a JSON object with LitJson, reading a formation number and a teams
 * array whose entries each fill a TeamData through its Load method. GetTeamData() hands out teams
 * in order through the Position cursor, while GetTeamData(int) indexes the array directly.
 */
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;
using UnityEngine;

namespace Civilization.Launch.Native
{
	/// <summary>
	/// 部队上阵设置
	/// </summary>
	[System.Serializable]
	public class ArmyData
	{
		public ArmyData() { }
		/// <summary>
		/// A parse failure is caught and only logged, so the object may end up with formation set
		/// but teams null or only partly filled.
		/// </summary>
		public ArmyData(string json)
		{
            try
            {
                LitJson.JsonData dataJson = LitJson.JsonMapper.ToObject(json);
                formation = LaunchUtils.IntParse(dataJson["formation"].ToString(), 0);

                LitJson.JsonData teamsJson = dataJson["teams"];
                teams = new TeamData[teamsJson.Count];
                for (int index = 0; index < teamsJson.Count; ++index)
                {
                    var team = new TeamData();
                    team.Load(teamsJson[index]);
                    teams[index] = team;
                }
            }
            catch (System.Exception)
            {
                LogHelper.LogError("ArmyData::ArmyData Resolve Json Failed !");
            }
        }

		public int Position { get; set; }

		/// <summary>
		/// Returns teams[Position] and then advances the cursor; with three teams, calls return
		/// indexes 0, 1 and 2 and then null. Nothing here resets Position.
		/// </summary>
		public TeamData GetTeamData()
		{
            if (teams.Length > Position)
                return teams[Position++];
			return null;
		}

		public TeamData GetTeamData(int teamId)
		{
			// teamId is used as an array index, not matched against any id stored in the teams.
			if (teams.Length > teamId)
				return teams[teamId];
			return null;
		}

		[SerializeField]
		public int formation;		// 阵法编号
		[SerializeField]
		public SkillData[] commandSkills;   // 指挥技
		[SerializeField]
		public TeamData[] teams;            // 部队数据
	}


	[System.Serializable]
	public class SkillData
	{
		[SerializeField]
		public int level;       // 等级
		[SerializeField]
		public int skillId;     // ID
	}
}
