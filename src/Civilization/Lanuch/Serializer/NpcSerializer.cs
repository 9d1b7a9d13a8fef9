/*
 * Holds the NPC table as a serialized array and answers queries through a dictionary keyed by
 * NpcID, which Init builds on first use. Every public getter checks bInit and calls Init itself,
 * so callers need no setup order. The Get...Npcs methods each scan the whole dictionary and return
 * a new collection. That collection holds the rows whose Script equals one type constant and whose
 * CityType equals the requested city. Destroy drops the array, empties the dictionary and clears
 * bInit, so the next query builds the dictionary again.
 */
using Civilization.Lanuch.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class NpcSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        //type by Script
        public const string NPCTYPE_TASKNPC = "TaskNpc";
        /// <summary>
        /// A row's Script column is compared with these strings by exact, case-sensitive Equals, so
        /// a table value must match one of them character for character.
        /// </summary>
        public const string NPCTYPE_UNLOCKAREA = "UNLockAreaNpc";
        public const string NPCTYPE_CHALLENGENPC = "ChallengeNpc";
        public const string NPCTYPE_FORMATIONNPC = "FormationNpc";
        public const string NPCTYPE_TRANFERNPC = "TranferNpc";
        public const string NPCTYPE_COMMONNPC = "CommonNpc";
        public const string NPCTYPE_BATTLEARENA = "BattleArenaNpc";
        public const string NPCTYPE_TRAINGENERAL = "TrainGeneralNpc";
        public const string NPCTYPE_BUILDNPC = "BuildNpc";

        public const string FileName = "Npc";

        /// <summary>
        /// These are the rows as Unity serialized them, and Init builds the lookup dictionary from
        /// them. The dictionary has no SerializeField attribute, so it is rebuilt at runtime rather
        /// than stored.
        /// </summary>
        [SerializeField]
        private NpcInfo[] mArrays;
        /// <summary>
        /// Maps NpcID to its row and is filled by Init. Null rows are dropped, and for a repeated
        /// NpcID the first row in array order wins.
        /// </summary>
        private Dictionary<int, NpcInfo> dictionary;

        /// <summary>
        /// False until Init has run, and false again after Destroy. Each getter tests it so the
        /// dictionary is built lazily.
        /// </summary>
        private bool bInit = false;

        /// <summary>
        /// Collects the Model of every NPC in the given city, listing each model once and leaving
        /// out formation and transfer NPCs. It returns an empty list when nothing matches.
        /// </summary>
        public List<string> GetModels(int cityType)
        {
            if (!this.bInit)
            {
                this.Init();
            }
            var result = new List<string>();
            foreach(var item in dictionary)
            {
                if (item.Value.Script.Equals(NPCTYPE_FORMATIONNPC) 
                    || item.Value.Script.Equals(NPCTYPE_TRANFERNPC))
                {
                    continue;
                }

                // The linear Contains check keeps repeats out, so two NPCs that share a model give
                // one entry.
                if (item.Value.CityType.Equals(cityType) 
                    && !result.Contains(item.Value.Model))
                {
                    result.Add(item.Value.Model);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the task NPCs of the given city, keyed by NpcID, in a fresh dictionary. A caller
        /// may change it without touching the cached table.
        /// </summary>
        public Dictionary<int, NpcInfo> GetTaskNpcs(int cityType)
        {
            if (!this.bInit)
            {
                this.Init();
            }
            Dictionary<int, NpcInfo> result = new Dictionary<int, NpcInfo>();
            foreach(var item in dictionary)
            {
                if (item.Value.Script.Equals(NPCTYPE_TASKNPC))
                {
                    if (item.Value.CityType.Equals(cityType))
                    {
                        // The keys come from the cached dictionary and are already unique, so this
                        // Add cannot meet a duplicate.
                        result.Add(item.Key, item.Value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the same scan as GetTaskNpcs, but selects area-unlock NPCs.
        /// </summary>
        public Dictionary<int, NpcInfo> GetUnLockNpcs(int cityType)
        {
            if (!this.bInit)
            {
                this.Init();
            }
            Dictionary<int, NpcInfo> result = new Dictionary<int, NpcInfo>();
            foreach (var item in dictionary)
            {
                if (item.Value.Script.Equals(NPCTYPE_UNLOCKAREA))
                {
                    if (item.Value.CityType.Equals(cityType))
                    {
                        result.Add(item.Key, item.Value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the same scan as GetTaskNpcs, but selects common NPCs.
        /// </summary>
        public Dictionary<int, NpcInfo> GetCommonNpcs(int cityType)
        {
            if (!this.bInit)
            {
                this.Init();
            }
            Dictionary<int, NpcInfo> result = new Dictionary<int, NpcInfo>();
            foreach (var item in dictionary)
            {
                if (item.Value.Script.Equals(NPCTYPE_COMMONNPC))
                {
                    if (item.Value.CityType.Equals(cityType))
                    {
                        result.Add(item.Key, item.Value);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Returns the city's formation NPCs as a DictionaryEx rather than a Dictionary. The
        /// transfer, battle arena and train general getters below return the same type.
        /// </summary>
        public DictionaryEx<int, NpcInfo> GetFormationNpcs(int cityType)
        {
            if (!this.bInit)
            {
                this.Init();
            }
            DictionaryEx<int, NpcInfo> result = new DictionaryEx<int, NpcInfo>();
            foreach (var item in dictionary)
            {
                if (item.Value.Script.Equals(NPCTYPE_FORMATIONNPC))
                {
                    if (item.Value.CityType.Equals(cityType))
                    {
                        result.Add(item.Key, item.Value);
                    }
                }
            }
            return result;
        }

        public DictionaryEx<int, NpcInfo> GetTranferNpcs(int cityType)
        {
            if (!this.bInit)
            {
                this.Init();
            }
            DictionaryEx<int, NpcInfo> result = new DictionaryEx<int, NpcInfo>();
            foreach (var item in dictionary)
            {
                if (item.Value.Script.Equals(NPCTYPE_TRANFERNPC))
                {
                    if (item.Value.CityType.Equals(cityType))
                    {
                        result.Add(item.Key, item.Value);
                    }
                }
            }
            return result;
        }

        public DictionaryEx<int, NpcInfo> GetBattleNpc(int cityType)
        {
            if (!this.bInit)
                this.Init();
            DictionaryEx<int, NpcInfo> result = new DictionaryEx<int, NpcInfo>();
            foreach (var item in dictionary)
            {
                if (item.Value.Script.Equals(NPCTYPE_BATTLEARENA))
                {
                    if (item.Value.CityType.Equals(cityType))
                    {
                        result.Add(item.Key, item.Value);
                    }
                }
            }

            return result;
        }

        public DictionaryEx<int, NpcInfo> GetTrainGeneralNpc(int cityType)
        {
            if (!this.bInit)
                this.Init();
            DictionaryEx<int, NpcInfo> result = new DictionaryEx<int, NpcInfo>();
            foreach (var item in dictionary)
            {
                if (item.Value.Script.Equals(NPCTYPE_TRAINGENERAL))
                {
                    if (item.Value.CityType.Equals(cityType))
                    {
                        result.Add(item.Key, item.Value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies mArrays into the dictionary. The inner bInit test turns repeat calls into no-ops,
        /// and Clear empties any dictionary left from an earlier load before it is refilled.
        /// </summary>
        void Init()
        {
            if (!this.bInit)
            {
                if (this.dictionary == null)
                {
                    this.dictionary = new Dictionary<int, NpcInfo>();
                }
                this.dictionary.Clear();
                NpcInfo info = null;
                for (int i = 0; i < this.mArrays.Length; i++)
                {
                    info = this.mArrays[i];
                    // Null rows are skipped. With duplicate NpcIDs the first row is kept and later
                    // rows for that ID are ignored.
                    if (info != null && !this.dictionary.ContainsKey(info.NpcID))
                    {
                        this.dictionary.Add(info.NpcID, info);
                    }
                }
                this.bInit = true;
            }
        }

        /// <summary>
        /// Returns the row for NpcID, or logs a warning and returns null when the table has no such
        /// ID.
        /// </summary>
        public NpcInfo GetNpcInfo(int NpcID)
        {
            if (!this.bInit)
                this.Init();
            NpcInfo info = null;
            if (this.dictionary.TryGetValue(NpcID, out info))
            {
                return info;
            }
            else
            {
                if(info == null)
                    global::Civilization.Launch.Helpers.LogHelper.LogWarning("Can't Get NpcInfo NpcID=", NpcID, "in npc.xml");
            }
            return null;
        }

        /// <summary>
        /// Resetting bInit makes the next getter call Init again, using whatever mArrays holds at
        /// that point.
        /// </summary>
        public override void Destroy()
        {
            this.mArrays = null;
            if(this.dictionary != null)
                this.dictionary.Clear();
            this.bInit = false;
            base.Destroy();
        }
    }

}
