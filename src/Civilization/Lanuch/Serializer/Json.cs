/*
 * Defines serializable army records. npc_army_confInfo holds ids, a level, a Soliders figure and
 * an array of PropertyInfo entries, and derives a total count from them. Each PropertyInfo carries
 * a config string and two integers.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class npc_army_confInfo
    {
        [SerializeField]
        private int id;

        [SerializeField]
        private int formation_id;

        [SerializeField]
        private int level;

        [SerializeField]
        private int soliders;

        [SerializeField]
        private PropertyInfo[] array;

        public int ID
        {
            get { return id; }
        }

        public int FormationID
        {
            get { return formation_id; }
        }

        public int Level
        {
            get { return level; }
        }

        public int Soliders
        {
            get { return soliders; }
        }

        public PropertyInfo[] Arrays
        {
            get { return array; }
        }

        /// <summary>
        /// Multiplies the number of entries by Soliders. Three entries with Soliders 200 give 600,
        /// and a null or empty array gives 0 without reading Soliders.
        /// </summary>
        public int SoliderCount()
        {
            int soliderCount = 0;
            if (array != null && array.Length > 0)
            {
                soliderCount = array.Length * Soliders;
            }
            return soliderCount;
        }
    }

    [Serializable]
    public class PropertyInfo
    {
        [SerializeField]
        private string config;

        [SerializeField]
        private int reload_prop;

        [SerializeField]
        private int reload_rec;

        public string Config
        {
            get { return config; }
        }

        public int ReloadProp
        {
            get { return reload_prop; }
        }

        public int ReloadRec
        {
            get { return reload_rec; }
        }
    }
}
