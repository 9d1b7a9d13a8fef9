/*
 * Indexes elite challenge stage rows by ArmyIndex in a Dictionary built on the first
 * GetEliteChallengeInfo call. Init accepts a null or empty array, skips null rows and keeps the
 * first row for each repeated ArmyIndex. Destroy empties the dictionary and clears bInit, so the
 * next call rebuilds it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Civilization.Lanuch.Serializer
{
    /// <summary>
    /// 副本配置
    /// </summary>
    public class EliteChallengeSerializer : Serializer
    {
        // 文件名（不带路径、后缀）
        public const string FileName = "EliteChallenge";

        [SerializeField]
        private EliteChallengeInfo[] mArrays;

        private Dictionary<int, EliteChallengeInfo> dictionary;
        private bool bInit;

        private void Init()
        {
            if (!bInit)
            {
                if (dictionary == null)
                {
                    dictionary = new Dictionary<int, EliteChallengeInfo>();
                }

                dictionary.Clear();

                // A null or empty array still sets bInit below, so the dictionary stays empty
                // until Destroy resets the flag.
                if (mArrays != null && mArrays.Length > 0)
                {
                    EliteChallengeInfo info = null;
                    for (int i = 0; i < mArrays.Length; ++i)
                    {
                        info = mArrays[i];
                        if (info != null && !dictionary.ContainsKey(info.ArmyIndex))
                        {
                            dictionary.Add(info.ArmyIndex, info);
                        }
                    }
                }

                bInit = true;
            }
        }

        public EliteChallengeInfo GetEliteChallengeInfo(int ArmyIndex)
        {
            if (!bInit)
            {
                Init();
            }

            // An empty dictionary, e.g. from a null array, goes straight to null without a lookup;
            // otherwise TryGetValue picks the row or null.
            if (dictionary != null && dictionary.Count > 0)
            {
                EliteChallengeInfo info = null;
                if (dictionary.TryGetValue(ArmyIndex, out info))
                {
                    return info;
                }
            }

            return null;
        }

        // 销毁内存
        public override void Destroy()
        {
            mArrays = null;

            if (dictionary != null)
            {
                dictionary.Clear();
            }

            bInit = false;
            base.Destroy();
        }
    }
}
