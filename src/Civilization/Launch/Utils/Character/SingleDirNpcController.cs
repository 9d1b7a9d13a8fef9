/*
 * Drives a scene NPC backed by SingleDireData, whose clips are grouped by facing but carry no
 * sounds. Init randomises start frames, Play(string) loads the named clip for the current facing,
 * and Play with two positions maps them to a 2-, 4- or 8-way facing that re-applies the clip.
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
    public class SingleDirNpcController : SceneNpcController
    {
        /// <summary>
        /// Null unless data is a SingleDireData; only Init checks for null.
        /// </summary>
        protected SingleDireData singleDireData;
        public SingleDirNpcController(CharacterData data) : base(data)
        {
            singleDireData = data as SingleDireData;
        }
        /// <summary>
        /// base.Init runs first, then each clip with randomIndex set draws its start frame.
        /// </summary>
        public override void Init()
        {
            base.Init();
            if (singleDireData != null)
            {
                singleDireData.RandomIndex();
            }
        }

        /// <summary>
        /// Only a changed name reloads, using the facing current at call time; GetSound always
        /// returns null for this data.
        /// </summary>
        public override void Play(string animationName)
        {
            if (AnimationName != animationName)
            {
                AnimationName = animationName;
                if (UpdateAnimation(singleDireData.GetAnimation(animationName, direction),
                    singleDireData.GetSound(animationName)))
                {
                    Play();
                }
                else
                {
                    LogHelper.LogWarning("UpdateAnimation failed. ", singleDireData.name, " direction = ", direction, " animationName = ", AnimationName);
                }
            }
        }

        /// <summary>
        /// supportDirection picks the resolver: 2 uses Get2Direction, 4 Get4Direction, 8
        /// Get8Direction; any other value only logs a warning.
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
        /// Accepted only when DireRate seconds of real time have passed since the last change and
        /// the facing differs; a rejected turn is dropped, not retried.
        /// </summary>
        public void Play(GameDefine.Direction dire)
        {
            if (Time.realtimeSinceStartup - DireChangeLastTime >= characterData.DireRate
                && direction != dire)
            {
                // Left sets QUATERNION_180 and Right QUATERNION_0; other facings leave the
                // rotation unchanged.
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
                DireChangeLastTime = Time.realtimeSinceStartup;
                direction = dire;
                // Re-fetches the current clip name for the new facing; a success doesn't call
                // Play() afterwards, unlike Play(string).
                if (!UpdateAnimation(singleDireData.GetAnimation(AnimationName, direction),
                    singleDireData.GetSound(AnimationName)))
                {
                    LogHelper.LogWarning("UpdateAnimation failed. ", multidireCharacter.name, " direction = ", direction, " animationName = ", AnimationName);

                }
            }
        }
    }
}
