/*
 * Indexes the serialized area unlock army rows by ArmyID on the first lookup and answers
 * GetArmyInfo from that dictionary. Destroy clears the dictionary, drops the array and resets the
 * flag, so the index is rebuilt on next use.
 */
using UnityEngine;
using Civilization.Lanuch.Utils;
namespace Civilization.Lanuch.Serializer
{
    public class AreaUnlockArmySerializer : Serializer
    {
        public const string FileName = "AreaUnlockArmy";

        [SerializeField]
        AreaUnlockArmyInfo[] mArrays;

        DictionaryEx<int, AreaUnlockArmyInfo> mArmyInofDic;

        bool Init = false;

        private void InitDic()
        {
            if (mArmyInofDic == null)
            {
                mArmyInofDic = new DictionaryEx<int, AreaUnlockArmyInfo>();
            }
            mArmyInofDic.Clear();
            AreaUnlockArmyInfo mInfo = null;
            for (int index = 0; index < mArrays.Length; index++)
            {
                mInfo = mArrays[index];
                // Null rows are skipped, and every other row is stored under its ArmyID.
                if (mInfo != null)
                {
                    mArmyInofDic.Add(mInfo.ArmyID, mInfo);
                }
            }
            Init = true;
        }

        public AreaUnlockArmyInfo GetArmyInfo(int ArmyID)
        {
            if( !Init )
            {
                InitDic();
            }
            AreaUnlockArmyInfo mInfo = null;
            // An ArmyID with no row returns null.
            if (mArmyInofDic.TryGetValue(ArmyID, out mInfo))
            {
                return mInfo;
            }
            return null;
        }

        public override void Destroy()
        {
            if (mArmyInofDic != null)
            {
                mArmyInofDic.Clear();
            }
            mArrays = null;
            Init = false;

            base.Destroy();
        }
    }
}
