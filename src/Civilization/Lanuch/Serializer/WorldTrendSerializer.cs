/*
 * Maps era indices to world trend rows through a dictionary built on the first GetDic,
 * GetTrendName or GetWorldTrendInfo call. GetTrendName returns the row's AgeName or an empty
 * string, and GetWorldTrendInfo returns the row or null.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Launch.Helpers;
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// 世界观
	/// </summary>
	public class WorldTrendSerializer : Serializer
	{
		/// <summary>
		/// 文件名
		/// </summary>
		public const string FileName = "WorldTrend";
		[SerializeField]
		private WorldTrendInfo[] mArrays;//全部数据
		bool bInit = false;
		Dictionary<int, WorldTrendInfo> dictionary;

		public override void Destroy()
		{
			mArrays = null;
			if (dictionary != null)
				dictionary.Clear();

			base.Destroy();
		}
		void Init()
		{
			if (!bInit)
			{
				if (dictionary == null)
				{
					dictionary = new Dictionary<int, WorldTrendInfo>();
				}
				dictionary.Clear();
				int key = 0;
				WorldTrendInfo info = null;
				for (int i = 0; i < mArrays.Length; i++)
				{
					info = mArrays[i];
					if (info != null)
					{
                        // Rows are keyed by EraIndex with no duplicate check; Dictionary.Add
                        // throws on a repeated key, so each EraIndex must appear only once.
                        dictionary.Add(info.EraIndex, info);
					}
				}
				bInit = true;
			}
		}

        /// <summary>
        /// 获得
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, WorldTrendInfo> GetDic()
        {
            if (!bInit)
            {
                Init();
            }
            return dictionary;
        }

        public string GetTrendName(int id)
        {
            if (!bInit)
            {
                Init();
            }
            WorldTrendInfo tt = null;
            // An unknown era gives string.Empty, not null.
            if (dictionary.TryGetValue(id,out tt))
            {
                return tt.AgeName;
            }
            return string.Empty;
        }
        /// <summary>
        /// 获得世界时代信息
        /// </summary>
        /// <returns></returns>
        public WorldTrendInfo GetWorldTrendInfo(int id)
        {
            WorldTrendInfo info = null;
            if (!bInit)
            {
                Init();
            }
            WorldTrendInfo temp = null;
            // A missing ID leaves info null, which is what the caller receives.
            if (dictionary.TryGetValue(id,out temp))
            {
                info = temp;
            }

            return info;
        }

	}
}
