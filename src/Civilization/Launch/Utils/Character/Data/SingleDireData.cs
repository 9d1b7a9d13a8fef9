/*
 * Data component holding clips grouped by facing, used by SingleDirNpcController. Init triggers
 * RandomIndex for start frames, and lookups take the controller's current facing; no sound is ever
 * attached.
 */
using Civilization.Launch.Define;
using Civilization.Launch.Helpers;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Civilization.Launch.Utils.Character.Data
{
    /// <summary>
    /// 角色数据8方向 主要是拖拽动画使用
    /// </summary>
    public class SingleDireData : CharacterData
    {
        [SerializeField]
        private DirectionAnimations[] directions;

        public SingleDireData()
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
        /// 得到动画
        /// </summary>
        /// <param name="name"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public CharacterAnimation GetAnimation(string name, GameDefine.Direction direction)
        {
            // Only the first entry with the requested facing is searched, so a clip missing there
            // gives null even if a later entry with that facing holds it.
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

        /// <summary>
        /// Always null, so SingleDirNpcController never gets a sound for a clip.
        /// </summary>
        public AnimationSound GetSound(string animation)
        {
            return null;
        }
    }
}
