/*
 * A value struct that carries one Vector3 target position.
 */
using UnityEngine;

namespace Civilization.Launch.Scene.Fight
{
    //  带属性的位置数据
    public struct ActorPos
    {
        //  目标位置
        public Vector3 position;
        public ActorPos(Vector3 pos)
        {
            this.position = pos;
        }
    }
}
