/*
 * Serialized description of one map area, holding identifiers, model and effect paths, placement
 * data and two int lists for unlock conditions and chunks. Everything is read-only except
 * RegionState, the one value code may change at runtime. The list getters hand out the live lists
 * rather than copies, so edits made through them alter this record for every holder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class AreaInfoRecInfo
    {
        [SerializeField]
        private int areaID;
        [SerializeField]
        private string regionName;
        [SerializeField]
        private int cityType;
        [SerializeField]
        private bool needUnlock;
        /// <summary>
        /// Initialized empty so a ConditionList read on an instance built in code yields an empty
        /// list instead of null.
        /// </summary>
        [SerializeField]
        private List<int> conditionList = new List<int>();
        [SerializeField]
        private int regionState;
        [SerializeField]
        private int armyID;
        /// <summary>
        /// Same empty-list initializer as conditionList, exposed through ChunkList.
        /// </summary>
        [SerializeField]
        private List<int> chunklist = new List<int>();
        [SerializeField]
        private string modelPath;
        [SerializeField]
        private int layer;
        /// <summary>
        /// A Vector3 struct, so Position returns a copy and changing that copy does not move the
        /// stored value.
        /// </summary>
        [SerializeField]
        private Vector3 position;
        [SerializeField]
        private string cloudEffectPath;
		[SerializeField]
		private int lineID;
		[SerializeField]
		private float width;
		/// <summary>
		/// Read back through the Height property; serialized data has to use this field name,
		/// heigth, to fill it.
		/// </summary>
		[SerializeField]
		private float heigth;


        public int AreaID
        {
            get
            {
                return areaID;
            }
        }

        public string RegionName
        {
            get
            {
                return regionName;
            }
        }

        public int CityType
        {
            get
            {
                return cityType;
            }
        }

        public bool NeedUnlock
        {
            get
            {
                return needUnlock;
            }
        }

        public int RegionState
        {
            get
            {
                return regionState;
            }
            // Only writable member of the class; the new state lives on this instance and every
            // holder of it sees the change.
            set
            {
                regionState = value;
            }
        }

        public List<int> ConditionList
        {
            get
            {
                return conditionList;
            }
        }

        public int ArmyID
        {
            get
            {
                return armyID;
            }
        }

        public List<int> ChunkList
        {
            get
            {
                return chunklist;
            }
        }

        public string ModelPath
        {
            get
            {
                return modelPath;
            }
        }

        public int Layer
        {
            get
            {
                return layer;
            }
        }

        public Vector3 Position
        {
            get
            {
                return position;
            }
        }

        public string CloudEffectPath
        {
            get
            {
                return cloudEffectPath;
            }
        }

		public int LineID
		{
			get
			{
                return lineID;
			}
		}

		public float Width
		{
			get
			{
                return width;
			}
		}

		public float Height {
			get {
                return heigth;
			}
		}
    }
}
