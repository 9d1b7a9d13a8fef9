/*
 * Serializable pairing of an animation name, a sound id and a frame index; MultidireData.GetSound
 * returns the first entry whose AnimationName matches the requested clip.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Civilization.Launch.Utils.Character.Data
{
    /// <summary>
    /// 动画和音效的组合
    /// </summary>
    [System.Serializable]
    public class AnimationSound
    {
        [SerializeField]
        public string AnimationName;
        [SerializeField]
        public string SoundId;
        /// <summary>
        /// 触发时帧帧索引值
        /// </summary>
        [SerializeField]
        public int Index;
        public AnimationSound()
        {
        }
    }
}
