/*
 * Base for scene NPC controllers: keeps the data as a plain CharacterData and a facing that starts
 * at Right. AutoPlay starts the "Run" clip, not "Stand", when autoPlay is set; the subclasses
 * shown supply Play(string) for their own data layout.
 */
using Civilization.Launch.Define;
using Civilization.Launch.Helpers;
using Civilization.Launch.Utils.Character.Data;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Civilization.Launch.Utils.Character
{
    /// <summary>
    /// 场景中的NPC 基类
    /// </summary>
    public class SceneNpcController : CharacterController
    {
        public const string CHARACTER_RUN = "Run";
        public const string CHARACTER_STAND = "Stand";

        protected CharacterData multidireCharacter;
        /// <summary>
        /// Facing used by lookups until a Play(Direction) call accepts a turn.
        /// </summary>
        public GameDefine.Direction direction = GameDefine.Direction.Right;
        public SceneNpcController(CharacterData data) : base(data)
        {
            multidireCharacter = data;
        }
        public override void Init()
        {
            base.Init();
            
        }

        public override void AutoPlay()
        {
            if (multidireCharacter != null && multidireCharacter.autoPlay)
            {
                Play(CHARACTER_RUN);
            }
        }
    }
}
