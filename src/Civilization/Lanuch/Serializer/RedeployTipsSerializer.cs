/*
 * Looks up redeploy tip rows by ID through a DictionaryEx that InitDic fills from the serialized
 * array on the first call to GetRedeployTipsInfo.
 */
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;
using Civilization.Lanuch.Utils;

namespace Civilization.Lanuch.Serializer
{
    public class RedeployTipsSerializer : Serializer
    {
        public const string FileName = "RedeployTips";

        [SerializeField]
        private RedeployTipsInfo[] mArrays;

        private DictionaryEx<int, RedeployTipsInfo> mRedeployTipsInfoDic;
        private bool Init = false;

        void InitDic()
        {
            if (this.mRedeployTipsInfoDic == null)
            {
                this.mRedeployTipsInfoDic = new DictionaryEx<int, RedeployTipsInfo>();
            }
            mRedeployTipsInfoDic.Clear();
            RedeployTipsInfo info = null;
            // The null test in the loop condition lets a missing array produce an empty dictionary
            // instead of failing.
            for (int i = 0; this.mArrays != null && i < this.mArrays.Length; i++)
            {
                info = this.mArrays[i];
                if (info != null)
                {
                    // Null rows are skipped. There is no ContainsKey check here, so repeated IDs
                    // go straight to DictionaryEx.Add.
                    this.mRedeployTipsInfoDic.Add(info.ID, info);
                }
            }

            this.Init = true;
        }

        public RedeployTipsInfo GetRedeployTipsInfo(int id)
        {
            if (!Init) { this.InitDic(); }
            RedeployTipsInfo info = null;
            if (mRedeployTipsInfoDic.TryGetValue(id, out info))
            {
                return info;
            }
            return null;
        }

        /// <summary>
        /// Resets Init so a later lookup rebuilds the dictionary, which InitDic clears first.
        /// </summary>
        public override void Destroy()
        {
            mArrays = null;
            this.Init = false;
            base.Destroy();
        }
    }
}
