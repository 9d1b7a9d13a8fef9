/*
 * Config id and weight pair; city_npc_randomInfo holds an array of these, and nothing here
 * normalizes the weights.
 */
using System;
using UnityEngine;
namespace Civilization.Lanuch.Serializer
{
	[Serializable]
	public class CityNpcPropertyInfo{
		[SerializeField]
		private int config;
		[SerializeField]
		private int weight;

        public int Config
        {
            get
            {
				return this.config;
            }
        }

        public int Weight
        {
            get
            {
				return this.weight;
            }
        }
		
	}
}
