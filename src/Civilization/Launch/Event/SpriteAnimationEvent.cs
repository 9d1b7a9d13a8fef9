/*
 * Defines three sprite animation event payloads. Each passes its event type id to BubbleEventBase
 * and carries its own data, so it can be handed to EventDispatcher.DispatchEvent.
 */
using Civilization.Launch.Utils.Character;
using Civilization.Launch.Utils.Character.Data;
using UnityEngine;

namespace Civilization.Launch.Event
{
    /// <summary>
    /// 动画事件
    /// </summary>
    public class SpriteAnimationEvent : BubbleEventBase
    {
        /// <summary>
        /// controller and character are set only here, and their private setters keep them fixed
        /// after construction.
        /// </summary>
        public SpriteAnimationEvent(int eventtype, Civilization.Launch.Utils.Character.CharacterController controller, CharacterData character) : base(eventtype)
        {
            this.controller = controller;
            this.character = character;
        }
        public CharacterData character { get; private set; }
        public Civilization.Launch.Utils.Character.CharacterController controller { get; private set; }
    }
    /// <summary>
    /// 关键帧动画事件
    /// </summary>
    public class SpriteAnimationKeyEvent : BubbleEventBase
    {
        /// <summary>
        /// These fields are public and writable, unlike SpriteAnimationEvent's properties, so they
        /// can be changed after construction.
        /// </summary>
        public string param;
        public int index;
        public GameObject gameObject;
        public SpriteAnimationKeyEvent(int eventtype, int index, string param, GameObject gameObject) : base(eventtype)
        {
            this.param = param;
            this.index = index;
            this.gameObject = gameObject;
        }
    }

    /// <summary>
    /// 动画主届面声音事件
    /// </summary>
    public class SpriteAnimationSoundEvent : BubbleEventBase
    {
        public AnimationSound sound;
        public SpriteAnimationSoundEvent(int eventtype, AnimationSound sound) : base(eventtype)
        {
            // The sound is stored as given, and a null sound is accepted.
            this.sound = sound;
        }
    }
}
