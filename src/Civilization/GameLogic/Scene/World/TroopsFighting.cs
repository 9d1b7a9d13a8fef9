/*
 * Plays named animations on a character built from NonoDirData. It switches the animation only
 * when the requested name changes, and on destroy it tears down the base character and then the
 * sprite's GameObject.
 */
using UnityEngine;


using Civilization.Launch.Utils.Character;
using Civilization.Launch.Utils.Character.Data;

namespace Civilization.GameLogic.Scene.World
{
    public class TroopsFighting : Civilization.Launch.Utils.Character.CharacterController
    {
        public const string FIGHTNAME = "build";

        protected NonoDirData multidireCharacter;
        public Civilization.Launch.Define.GameDefine.Direction direction = Launch.Define.GameDefine.Direction.Right;

        /// <summary>
        /// The as-cast yields null when data is some other CharacterData type. AutoPlay checks for
        /// that null.
        /// </summary>
        public TroopsFighting(CharacterData data)
            : base(data)
        {
            multidireCharacter = data as NonoDirData;
        }

        public override void Init()
        {
            base.Init();
        }

        public override void AutoPlay()
        {
            if (multidireCharacter != null && multidireCharacter.autoPlay)
            {
                Play(FIGHTNAME);
            }
        }

        public override void Play(string animationName)
        {
            // A repeated request for the current name does nothing, so calling this every frame
            // does not restart the clip. AnimationName is set before the update, so after an
            // update fails the same name is not retried.
            if (animationName != this.AnimationName)
            {
                AnimationName = animationName;

                if (UpdateAnimation(multidireCharacter.GetAnimation(animationName),
                                    multidireCharacter.GetSound(animationName)))
                {
                    Play();
                }
                else
                {
                    Civilization.Launch.Helpers.LogHelper.LogWarning("UpdateAnimation failed. ", multidireCharacter.name, " direction = ", direction, " animationName = ", AnimationName);
                }
            }
        }

        /// <summary>
        /// Base teardown runs first, then the GameObject holding spriteAnimation is destroyed.
        /// </summary>
        public void OnDestroy()
        {
            Destroy();

            GameObject.Destroy(spriteAnimation.gameObject);
        }

    }

}
