/*
 * Drives a character whose clips don't change with facing: animations come from a NonoDirData by
 * name alone, and a Left or Right facing is shown by rotating the transform when mirroring is on.
 * Play with two positions resolves a 2- or 4-way facing, and an accepted facing change re-applies
 * the current clip and restarts playback. AutoPlay starts the "Idle" clip when the data allows it.
 */
using Civilization.Launch.Define;
using Civilization.Launch.Helpers;
using Civilization.Launch.Utils.Character.Data;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Civilization.Launch.Tools;
using Civilization.Launch.Event;

namespace Civilization.Launch.Utils.Character
{
    /// <summary>
    /// 模型会翻面的  导用于大厅角色选择界面
    /// </summary>
    public class FlagController : CharacterController
    {
        /// <summary>
        /// Looked up by exact name in the NonoDirData clip list when AutoPlay runs.
        /// </summary>
        public const string CHARACTER_STAND = "Idle";

        /// <summary>
        /// Null when data isn't a NonoDirData; AutoPlay checks for that, the Play methods use it
        /// directly.
        /// </summary>
        protected NonoDirData multidireCharacter;
        /// <summary>
        /// Starts at NULL, so the first resolved facing differs from it and can be taken.
        /// </summary>
        public GameDefine.Direction direction = GameDefine.Direction.NULL;

        public FlagController(CharacterData data) : base(data)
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
                Play(CHARACTER_STAND);
            }
        }

        /// <summary>
        /// Switches clip only when the name differs, then resolves the facing; a failed switch is
        /// logged, yet the facing step still runs.
        /// </summary>
        public void Play(Vector3 cPos, Vector3 tPos, string animationName)
        {
            if (AnimationName != animationName)
            {
                AnimationName = animationName;
                if (!UpdateAnimation(multidireCharacter.GetAnimation(animationName), multidireCharacter.GetSound(animationName)))
                {
                    Civilization.Launch.Helpers.LogHelper.LogWarning("UpdateAnimation failed. ", multidireCharacter.name, " direction = ", direction, " animationName = ", AnimationName);
                }
            }

            Play(cPos, tPos);
        }

        /// <summary>
        /// Only a new name does anything; AnimationName is stored before the lookup, so after a
        /// failed update a repeat call with that name is skipped.
        /// </summary>
        public override void Play(string animationName)
        {
            if (animationName != AnimationName)
            {
                AnimationName = animationName;
                if (UpdateAnimation(multidireCharacter.GetAnimation(animationName), multidireCharacter.GetSound(animationName)))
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
        /// The target passed to the resolver is GetDirection(tPos), not tPos itself. Values other
        /// than 2 and 4, including 8 and 16, only log a warning.
        /// </summary>
        public override void Play(Vector3 cPos, Vector3 tPos)
        {
            if (characterData.supportDirection == CharacterData.DIRECTION_2)
            {
                GameDefine.Direction dire = MathTools.Get2Direction(cPos, GetDirection(tPos));
                Play(dire);
            }
            else if (characterData.supportDirection == CharacterData.DIRECTION_4)
            {
                GameDefine.Direction dire = MathTools.Get4Direction(cPos, GetDirection(tPos));
                Play(dire);
            }
            else
            {
                LogHelper.LogWarning("Character SetDirection failed , MaxDirection = ", characterData.supportDirection);
            }
        }

        /// <summary>
        /// Ignored unless DireRate seconds of real time have passed since the last accepted change
        /// and the facing differs; with DireRate 0.1 and a change at 5.00 s, a call at 5.05 s is
        /// dropped rather than queued and one at 5.10 s is taken.
        /// </summary>
        public void Play(GameDefine.Direction dire)
        {
            if (Time.realtimeSinceStartup - DireChangeLastTime >= characterData.DireRate
                && direction != dire)
            {
                // Left maps to QUATERNION_0 and Right to QUATERNION_180 here, the reverse of the
                // scene NPC controllers; other facings keep the current rotation.
                if (characterData.Mirror)
                {
                    if (dire == GameDefine.Direction.Left)
                    {
                        characterData.transform.rotation = GameDefine.QUATERNION_0;
                    }
                    else if (dire == GameDefine.Direction.Right)
                    {
                        characterData.transform.rotation = GameDefine.QUATERNION_180;
                    }
                }
                // The timestamp and facing are stored before the clip update, so a failed update
                // still counts as a change for throttling.
                DireChangeLastTime = Time.realtimeSinceStartup;
                direction = dire;
                // NonoDirData ignores facing, so this re-applies the same clip and restarts it
                // after the turn.
                if (UpdateAnimation(multidireCharacter.GetAnimation(AnimationName), multidireCharacter.GetSound(AnimationName)))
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
        /// Does nothing when spriteAnimation is null.
        /// </summary>
        public void SetSpeed(float speed)
        {
            if (spriteAnimation != null)
            {
                spriteAnimation.speed = speed;
            }
        }
    }
}
