/*
 * Drives a scene NPC whose clips differ per facing, backed by MultidireData. Init randomises start
 * frames, Play(string) loads the named clip for the current facing, and Play with two positions
 * maps them to a 2-, 4- or 8-way facing. An accepted facing change mirrors Left and Right through
 * rotation and swaps in the same clip name for the new facing.
 */
using Civilization.Launch.Define;
using Civilization.Launch.Helpers;
using Civilization.Launch.Tools;
using Civilization.Launch.Utils.Character.Data;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Civilization.Launch.Utils.Character
{
    /// <summary>
    /// 场景中的NPC 支持2,4,8方向
    /// </summary>
    public class MultiDirNpcController : SceneNpcController
    {
        /// <summary>
        /// Null unless data is a MultidireData; only Init checks for null.
        /// </summary>
        protected MultidireData multidire;
        public MultiDirNpcController(CharacterData data) : base(data)
        {
            multidire = data as MultidireData;
        }

        /// <summary>
        /// base.Init runs first, then every clip with randomIndex set draws its start frame from
        /// its sprite count.
        /// </summary>
        public override void Init()
        {
            base.Init();
            if (multidire != null)
            {
                multidire.RandomIndex();
            }
        }

        /// <summary>
        /// Only a changed name reloads; the lookup uses the facing current at call time, starting
        /// from Right, and AnimationName is kept even when the update fails.
        /// </summary>
        public override void Play(string animationName)
        {
            if (AnimationName != animationName)
            {
                AnimationName = animationName;
                if (UpdateAnimation(multidire.GetAnimation(animationName, direction), multidire.GetSound(animationName)))
                {
                    Play();
                }
                else
                {
                    LogHelper.LogWarning("UpdateAnimation failed. ", multidire.name, " direction = ", direction, " animationName = ", animationName);
                }
            }
        }

        /// <summary>
        /// supportDirection picks the resolver: 2 uses Get2Direction, 4 Get4Direction, 8
        /// Get8Direction; 5 and 16 fall through to the warning.
        /// </summary>
        public override void Play(Vector3 cPos, Vector3 tPos)
        {
            if (characterData.supportDirection == CharacterData.DIRECTION_2)
            {
                GameDefine.Direction dire = MathTools.Get2Direction(cPos, tPos);
                Play(dire);
            }
            else if (characterData.supportDirection == CharacterData.DIRECTION_4)
            {
                GameDefine.Direction dire = MathTools.Get4Direction(cPos, tPos);
                Play(dire);
            }
            else if (characterData.supportDirection == CharacterData.DIRECTION_8)
            {
                GameDefine.Direction dire = MathTools.Get8Direction(cPos, tPos);
                Play(dire);
            }
            else
            {
                LogHelper.LogWarning("Character SetDirection failed , MaxDirection = ", characterData.supportDirection);
            }
        }

        /// <summary>
        /// Throttled by DireRate against real time, so time scale has no effect; an equal facing or
        /// a too-early call is dropped.
        /// </summary>
        public void Play(GameDefine.Direction dire)
        {
            if (Time.realtimeSinceStartup - DireChangeLastTime >= characterData.DireRate
                && direction != dire)
            {
                // Left sets QUATERNION_180 and Right QUATERNION_0; other facings keep the current
                // rotation.
                if (characterData.Mirror)
                {
                    if (dire == GameDefine.Direction.Left)
                    {
                        characterData.transform.rotation = GameDefine.QUATERNION_180;
                    }
                    else if (dire == GameDefine.Direction.Right)
                    {
                        characterData.transform.rotation = GameDefine.QUATERNION_0;
                    }
                }
                // Stored before the lookup, so the new facing is what GetAnimation receives.
                DireChangeLastTime = Time.realtimeSinceStartup;
                direction = dire;
                // Unlike Play(string), a successful swap here doesn't call Play() afterwards.
                if (!UpdateAnimation(multidire.GetAnimation(AnimationName, direction), multidire.GetSound(AnimationName)))
                {
                    LogHelper.LogWarning("UpdateAnimation failed. ", multidire.name, " direction = ", direction, " animationName = ", AnimationName);
                }
            }
        }
    }
}
