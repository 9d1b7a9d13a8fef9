/*
 * Data component holding one DirectionAnimations per facing, with clips looked up by facing and
 * then by name.
 */
using Civilization.Launch.Define;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Civilization.Launch.Utils.Character.Data
{
    /// <summary>
    /// 角色数据8方向 主要是拖拽动画使用
    /// </summary>
    public class FiveDireData : CharacterData
    {
        [SerializeField]
        private DirectionAnimations[] directions;

        /// <summary>
        /// Randomises start frames only if the serialized array is already assigned when the object
        /// is constructed; otherwise nothing happens.
        /// </summary>
        public FiveDireData()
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
            // Only the first entry with the requested facing is searched: if it lacks the clip,
            // null comes back even when a later entry with the same facing has it.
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
