/*
 * Data component for characters with several facings: clips are grouped by facing, and
 * AnimationSound entries attach a sound id and frame index to a clip name. Controllers call
 * RandomIndex once from Init, then GetAnimation with the current facing and GetSound with the clip
 * name.
 */
using Civilization.Launch.Define;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Civilization.Launch.Utils.Character.Data
{
    /// <summary>
    /// 角色数据8方向 主要是拖拽动画使用
    /// </summary>
    public class MultidireData : CharacterData
    {
        [SerializeField]
        private DirectionAnimations[] directions;
        [SerializeField]
        private AnimationSound[] sounds;

        public MultidireData()
        {
        }

        /// <summary>
        /// Spreads start-frame randomisation to every facing; does nothing when directions is
        /// unset.
        /// </summary>
        public void RandomIndex()
        {
            if (directions != null)
            {
                for (int i = 0; i < directions.Length; i++)
                {
                    directions[i].RandomIndex();
                }
            }
        }

        /// <summary>
        /// Matches on animation name only, not facing, so one entry serves every facing; the first
        /// match wins and null means no sound.
        /// </summary>
        public AnimationSound GetSound(string animation)
        {
            for (int i = 0; i < sounds.Length; i++)
            {
                if (sounds[i].AnimationName == animation)
                {
                    return sounds[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 得到动画
        /// </summary>
        /// <param name="name"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public CharacterAnimation GetAnimation(string name, GameDefine.Direction direction)
        {
            // The first entry whose facing matches decides the result, as in the other
            // facing-based data classes.
            for (int i = 0; i < directions.Length; i++)
            {
                var anim = directions[i];
                if (anim.direction == direction)
                {
                    return anim.GetAnimation(name);
                }
            }
            return null;
        }
    }
}
