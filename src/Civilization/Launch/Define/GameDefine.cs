/*
 * Shared constants: fixed vectors and rotations for reuse, enums for direction and soldier type,
 * and four name strings.
 */
using UnityEngine;
using Civilization.Launch.Scene.Fight;

namespace Civilization.Launch.Define
{
    public class GameDefine
    {
        /// <summary>
        /// Every component is 99999; the readonly statics avoid building the same value again.
        /// </summary>
        public readonly static Vector3 VECOTR3_MAX = new Vector3(99999, 99999, 99999);
        public readonly static Vector2 VECTOR2_MAX = new Vector2(99999, 99999);
        public readonly static Vector3 VECTOR3_ZERO = Vector3.zero;
        public readonly static ActorPos ACTOR_POS_ZERO = new ActorPos(Vector3.zero);
        /// <summary>
        /// Rotates 180 degrees around the Y axis; QUATERNION_0 is no rotation.
        /// </summary>
        public readonly static Quaternion QUATERNION_180 = Quaternion.Euler(0, 180, 0);
        public readonly static Quaternion QUATERNION_0 = Quaternion.Euler(0, 0, 0);
        /// <summary>
        /// NULL is -1, the straight directions are 0 to 3, the diagonals are 4 to 7, and 8 to 15
        /// each pair a main direction with a diagonal.
        /// </summary>
        public enum Direction { NULL = -1, Up = 0, Down = 1, Left = 2, Right = 3
        ,Up_Left = 4,Up_Right = 5,Down_Left = 6,Down_Right = 7, 
        Right_UP_Right = 8,Right_Down_Right = 9,
        Up_Up_Right = 10,Up_Up_Left = 11,Left_Up_Left = 12,Left_Down_Left = 13
        ,Down_Down_Left = 14,Down_Down_Right = 15}

        public enum SoldierType { SOLDIER_TYPE_FOOTMAN = 0, SOLDIER_TYPE_RIDER = 1, SOLDIER_TYPE_ARCHER = 2, SOLDIER_TYPE_LENG = 3 }

        public const string MainCity = "MainCity";

        public const string Battle = "Battle";

        public const string WorldMap = "WorldMap";

        public const string Main = "Main";
    }
}
