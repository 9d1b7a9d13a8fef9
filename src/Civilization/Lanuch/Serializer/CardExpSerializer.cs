/*
 * Finds the card experience row whose ExpCard equals a string ID by linear scan. It reports
 * through LogHelper.LogError and returns null when nothing matches or the array is null.
 */
using Civilization.Lanuch.Utils;
using UnityEngine;
using Civilization.Launch.Helpers;
namespace Civilization.Lanuch.Serializer
{
    public class CardExpSerializer : Serializer
    {
        public const string FileName = "CardExp";

        [SerializeField]
        CardexpInfo[] mArrays;

        public CardexpInfo GetCardexpInfo(string strId)
        {
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    // The first matching row in array order is returned.
                    if (mArrays[i].ExpCard.Equals(strId))
                    {
                        return mArrays[i];
                    }
                }
                LogHelper.LogError("CardExpSerializer::GetCardexpInfo not found strId = ", strId);
                return null;
            }
            LogHelper.LogError("CardExpSerializer::GetCardexpInfo mArrays is null");
            return null;
        }
    }
}
