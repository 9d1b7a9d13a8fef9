/*
 * Looks up a card pack configuration row by its CardPackID and reports whether the table has been
 * released.
 */
using System;
using UnityEngine;
using Civilization.Lanuch;
using Civilization.Launch;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.Serializer
{
    public class PubCardPackConfSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "PubCardPackConf";

        [SerializeField]
        private PubCardPackConfInfo[] mArrays;

        /// <summary>
        /// Returns the first matching row. Both a missing ID and a missing array log an error and
        /// return null, each with its own message.
        /// </summary>
        public PubCardPackConfInfo GetPubCardPackConfInfoById(int CardPackId)
        {
            if (mArrays != null)
            {
                for (int i = 0; i < mArrays.Length; i++)
                {
                    if(mArrays[i].CardPackID.Equals(CardPackId)){
                        return mArrays[i];
                    }                
                }
                global::Civilization.Launch.Helpers.LogHelper.LogError("HeroSerializer::PubCardPackConf not found CardPackId = ", CardPackId);
                return null;
            }
            global::Civilization.Launch.Helpers.LogHelper.LogError("HeroSerializer::PubCardPackConf mArrays is null");
            return null ;
        }

        public override void Destroy()
        {
            mArrays = null;
            base.Destroy();
        }

        /// <summary>
        /// True once Destroy has set the array to null, and also whenever the array was never
        /// filled.
        /// </summary>
        public Boolean Destroied {
            get {
                return mArrays == null;
            }
        }
    }
}
