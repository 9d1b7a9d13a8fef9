/*
 * Indexes NPC army configuration rows by ID on first use and serves them by army ID. Init runs
 * once behind binit, GetNpcArmy reads the map, and Destroy clears the map and resets the flag so
 * the next lookup rebuilds it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    public class npc_army_confSerializer : global::Civilization.Lanuch.Serializer.Serializer
    {
        public const string FileName = "npc_army_conf";
        [SerializeField]
        private npc_army_confInfo[] mArrays = null;

        /// <summary>
        /// Keyed by each row's ID. It is created on the first Init, even when mArrays is null.
        /// </summary>
        private Dictionary<int, npc_army_confInfo> dictionay = null;

        private bool binit = false;

        private void Init()
        {
            if (!binit)
            {
                if (dictionay == null)
                    dictionay = new Dictionary<int, npc_army_confInfo>();
                // Clearing the dictionary before filling it makes a rebuild after Destroy start
                // from an empty map.
                dictionay.Clear();

                if (mArrays != null)
                {
                    npc_army_confInfo info = null;
                    for (int i = 0; i < mArrays.Length; i++)
                    {
                        info = mArrays[i];
                        // A repeated ID keeps the first row, so for rows with IDs [7, 7] the
                        // earlier one is served.
                        if (info != null && !dictionay.ContainsKey(info.ID))
                        {
                            dictionay.Add(info.ID, info);
                        }
                    }
                }

                binit = true;
            }

        }
        public npc_army_confInfo GetNpcArmy(int ArmyID)
        {
            if (!binit)
            {
                Init();
            }

            // An empty dictionary skips the lookup and returns null directly.
            if (dictionay != null && dictionay.Count > 0)
            {
                npc_army_confInfo info = null;
                if (dictionay.TryGetValue(ArmyID, out info))
                {
                    return info;
                }
            }

            return null;
        }

        public override void Destroy()
        {
            mArrays = null;
            if (dictionay != null)
            {
                dictionay.Clear();
            }

            binit = false;
            base.Destroy();
        }
    }
}
