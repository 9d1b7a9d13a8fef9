/*
 * Unity ScriptableObject asset holding four serialized lists of ArmyPoint, split by name between
 * city and tile targets and between melee and remote attacks. Each list starts empty.
 */
using UnityEngine;
using System.Collections.Generic;
using Civilization.Core.Var;
using System;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class WorldArmyPos : ScriptableObject
    {
        [SerializeField]
        public List<ArmyPoint> AttackCityPos_Melee = new List<ArmyPoint>();
        [SerializeField]
        public List<ArmyPoint> AttackTilePos_Melee = new List<ArmyPoint>();

        [SerializeField]
        public List<ArmyPoint> AttackCityPos_Remote = new List<ArmyPoint>();
        [SerializeField]
        public List<ArmyPoint> AttackTilePos_Remote = new List<ArmyPoint>();
    }
}
