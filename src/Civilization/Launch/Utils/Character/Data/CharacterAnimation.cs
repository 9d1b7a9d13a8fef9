using System;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

namespace Civilization.Launch.Utils.Character.Data
{
    /// <summary>
    /// 4个方向对应一个对象
    /// </summary>
    [System.Serializable]
    public class CharacterAnimation
    {
        [SerializeField]
        public string Name;
        /// <summary>
        /// 当前动画所有帧
        /// </summary>
        [SerializeField]
        public Sprite[] Sprites;
        /// <summary>
        /// 播放速度
        /// </summary>
        [SerializeField]
        public int framerate = 20;
        /// <summary>
        /// 动画是否循环
        /// </summary>
        [SerializeField]
        public bool loop = true;

        /// <summary>
        /// 关键帧索引值
        /// </summary>
        [SerializeField]
        public int keyIndex = -1;
        /// <summary>
        /// 通知关键帧值
        /// </summary>
        [SerializeField]
        public string keyValue = string.Empty;

        /// <summary>
        /// keyIndex of -1 means no key frame.
        /// </summary>
        [SerializeField]
        public bool keyEvent = false;

        [SerializeField]
        public bool randomIndex = false;
        /// <summary>
        /// 默认起始帧序列
        /// </summary>
        [HideInInspector]
        public int defaultFrameIndex=0;
        /// <summary>
        /// Parameterless so Unity serialization can create it.
        /// </summary>
        public CharacterAnimation()
        {
        }

        /// <summary>
        /// Random.Range with int bounds excludes the maximum, so with 4 sprites the result is 0 to 3.
        /// Sprites must not be null, and an empty array gives Range(0, 0).
        /// </summary>
        public void RandomIndex()
        {
            if (randomIndex)
            {
                defaultFrameIndex = Random.Range(0, Sprites.Length);
            }
        }
    }
}
