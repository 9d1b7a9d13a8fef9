/*
 * Holds the role-creation avatar table and answers queries over it by linear scans: filtering rows
 * by head type, and mapping icon names to head IDs and back. The three HeadType constants are the
 * category codes compared against each row's HeadType, and GetHeadIcon builds on GetHead.
 */
using System.Collections.Generic;
using UnityEngine;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class CreateRole_HeadIconSerializer : Serializer
    {
        public const int HeadTypeSys = 0;
		public const int HeadTypeHero = 1;
		public const int HeadTypeGuide = 2;
		
        // 文件名（不带路径、后缀）
        public const string FileName = "CreateRole_HeadIcon";
        [SerializeField]
        private CreateRole_HeadIconInfo[] mArrays;

		/// <summary>
		/// Never returns null: with no array loaded it returns a new empty array, so callers can
		/// loop without a null check.
		/// </summary>
		public CreateRole_HeadIconInfo[] GetArray()
		{
			if (mArrays != null)
				return mArrays;

			return new CreateRole_HeadIconInfo[0];
		}

        /// <summary>
        /// 获取玩家头像
        /// </summary>
        public List<CreateRole_HeadIconInfo> GetHeadIcons()
        {
            // Builds a fresh list on each call holding only rows whose HeadType is HeadTypeSys, in
            // table order; hero and guide rows are left out.
            List<CreateRole_HeadIconInfo> list = new List<CreateRole_HeadIconInfo>();
            for (int i = 0; i < mArrays.Length; i++)
            {
                if (mArrays[i].HeadType == HeadTypeSys)
                {
                    list.Add(mArrays[i]);
                }
            }
            return list;
        }

		/// <summary>
		/// 获取hero头像
		/// </summary>
		/// <returns></returns>
		public List<CreateRole_HeadIconInfo> GetHeroIcons()
		{
			// Same filter as GetHeadIcons but for HeadTypeHero; rows of HeadTypeGuide are returned
			// by neither method.
			List<CreateRole_HeadIconInfo> list = new List<CreateRole_HeadIconInfo>();
			for (int i = 0; i < mArrays.Length; i++)
			{
				if (mArrays[i].HeadType == HeadTypeHero)
				{
					list.Add(mArrays[i]);
				}
			}
			return list;
		}

        /// <summary>
        /// 获取头像Id
        /// </summary>
        /// <param name="headIcon"></param>
        /// <returns></returns>
        public int GetHeadId(string headIcon)
        {
            CreateRole_HeadIconInfo info = null;
            for (int i = 0; i < mArrays.Length; ++i)
            {
                info = mArrays[i];
                // Compares icon names with string equality and returns the first match's HeadID;
                // an unknown name gives 0.
                if (info != null && info.IconName == headIcon)
                {
                    return info.HeadID;
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取玩家头像数据
        /// </summary>
        public CreateRole_HeadIconInfo GetHead(int HeadID)
        {
            CreateRole_HeadIconInfo info = null;
            for (int i = 0; i < mArrays.Length; ++i)
            {
                info = mArrays[i];
                if (info != null && info.HeadID == HeadID)
                {
                    return info;
                }
            }
            return null;
        }

        public string GetHeadIcon(int HeadID)
        {
            // Reuses GetHead and turns a missing row into string.Empty instead of null.
            CreateRole_HeadIconInfo info = GetHead(HeadID);
            if (info!=null)
            {
                return info.IconName;
            }

            return string.Empty;
        }

        // 销毁内存
        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }
    }
}
