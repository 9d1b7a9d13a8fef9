/*
 * Holds per-character settings on a GameObject that also needs a SpriteAnimation, which
 * RequireComponent makes Unity add alongside it. Controllers compare supportDirection against the
 * DIRECTION_ constants to choose how many facings to resolve, use DireRate to throttle facing
 * changes, read Mirror to decide whether Left and Right rotate the transform, and check autoPlay
 * before AutoPlay starts a clip.
 */
using Civilization.Launch.Define;
using UnityEngine;

namespace Civilization.Launch.Utils.Character.Data
{
    /// <summary>
    /// CharacterData
    /// </summary>
    [RequireComponent(typeof(SpriteAnimation))]
    public class CharacterData : MonoBehaviour
    {
        /// <summary>
        /// 方向标识2 
        /// </summary>
        public const int DIRECTION_2 = 2;
        /// <summary>
        /// 方向标识4 
        /// </summary>
        public const int DIRECTION_4 = 4;
        /// <summary>
        /// 特殊方向5 
        /// </summary>
        public const int DIRECTION_5 = 5;
        /// <summary>
        /// 方向标识8 
        /// </summary>
        public const int DIRECTION_8 = 8;
        /// <summary>
        /// 方向标识16 
        /// </summary>
        public const int DIRECTION_16 = 16;
        /// <summary>
        /// 角色朝向切换射速
        /// </summary>
        [SerializeField]
        public float DireRate = 0.1f;

        /// <summary>
        /// 是否镜象
        /// </summary>
        [SerializeField]
        protected bool mMirror = true;

        [SerializeField]
        public bool ignoreTimeScale;

        /// <summary>
        /// 角色方向切换时间
        /// </summary>
        protected float DireChangeLastTime = 0;

        /// <summary>
        /// FlagController accepts 2 and 4, the scene NPC controllers 2, 4 and 8; any other value
        /// only logs a warning and leaves the facing unchanged.
        /// </summary>
        [SerializeField]
        public int supportDirection = 2;

        [SerializeField]
        public bool autoPlay = true;

        public Event.EventDispatcher controller;

        /// <summary>
        /// Read-only, so the flag can only come from the serialized mMirror value.
        /// </summary>
        public bool Mirror
        {
            get { return mMirror; }
        }
    }
}
