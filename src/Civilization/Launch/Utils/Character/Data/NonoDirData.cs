/*
 * Data component for characters without facings: clips form a flat list found by name, and no
 * sound is ever attached.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Civilization.Launch.Utils.Character.Data
{
    /// <summary>
    /// 无方向角色数据 适用于无方向模型
    /// </summary>
    public class NonoDirData : CharacterData
    {
        [SerializeField]
        protected CharacterAnimation[] Animations;

        public NonoDirData()
        {
        }

        /// <summary>
        /// Returns the first exact name match or null; the Animations array has to be assigned.
        /// </summary>
        public CharacterAnimation GetAnimation(string name)
        {
            for (int i = 0; i < Animations.Length; i++)
            {
                if (Animations[i].Name == name)
                {
                    return Animations[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Always null, so controllers using this data pass no sound to UpdateAnimation.
        /// </summary>
        public AnimationSound GetSound(string animation)
        {
            return null;
        }
    }
}
