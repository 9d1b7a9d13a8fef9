/*
 * Plays named clips from a NonoDirData for a character without facings, and AutoPlay starts "Idle"
 * when the data enables it.
 */
using Civilization.Launch.Define;
using Civilization.Launch.Utils.Character.Data;
using Debug = UnityEngine.Debug;

namespace Civilization.Launch.Utils.Character
{
    /// <summary>
    ///  无方向角色
    /// </summary>
    public class NoDirController : CharacterController
    {
        public const string CHARACTER_IDLE = "Idle";
        //角色数据
        private NonoDirData mCharacterData;

        /// <summary>
        /// mCharacterData is null when data is another CharacterData type, and AutoPlay then does
        /// nothing.
        /// </summary>
        public NoDirController(CharacterData data) : base(data)
        {
            mCharacterData = data as NonoDirData;
        }

        public override void Init()
        {
            base.Init();
        }

        public override void AutoPlay()
        {
            if (mCharacterData != null && mCharacterData.autoPlay)
            {
                Play(CHARACTER_IDLE);
            }
        }

        /// <summary>
        /// A repeated name is a no-op, even after a failed update, since AnimationName is stored
        /// first; GetSound always yields null here.
        /// </summary>
        public override void Play(string animationName)
        {
            if (animationName != AnimationName)
            {
                AnimationName = animationName;
                if (UpdateAnimation(mCharacterData.GetAnimation(animationName), mCharacterData.GetSound(animationName)))
                {
                    Play();
                }
                else
                {
                    Civilization.Launch.Helpers.LogHelper.LogWarning("UpdateAnimation failed. ", mCharacterData.name, " animationName = ", AnimationName);
                }
            }
        }
    }
}
