/*
 * Groups the named clips of one facing, so data components pick a facing first and a clip second.
 * The facing is serialized but hidden in the inspector and exposed read-only through direction.
 */
using System;
using Civilization.Launch.Define;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Civilization.Launch.Utils.Character.Data
{
    /// <summary>
    /// 每个方向对应了一堆动画
    /// </summary>
    [System.Serializable]
    public class DirectionAnimations
    {
        /// <summary>
        /// 当前方向
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected GameDefine.Direction mDirection;

        /// <summary>
        /// 当前方向的角色动画集合
        /// </summary>
        [SerializeField]
        protected CharacterAnimation[] Animations;

        public GameDefine.Direction direction
        {
            get
            {
                return mDirection;
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; the first match wins, so a duplicate name
        /// hides later entries. Returns null when the array is unset or nothing matches.
        /// </summary>
        public CharacterAnimation GetAnimation(string animationName)
        {
            if (Animations != null)
            {
                for (int i = 0; i < Animations.Length; i++)
                {
                    if (Animations[i].Name == animationName)
                    {
                        return Animations[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Forwards to each clip, which only redraws its start frame when its randomIndex flag is
        /// set.
        /// </summary>
        public void RandomIndex()
        {
            if (Animations != null)
            {
                for (int i = 0; i < Animations.Length; i++)
                {
                    Animations[i].RandomIndex();
                }
            }
        }
    }
}
