/*
 * Paths to the launcher's local assets: UI prefabs, config files, textures and a touch effect.
 */
namespace Civilization.Launch.Define
{
    using Civilization.Launch.Language;
    /// <summary>
    /// 启动器静态资源配置
    /// </summary>
    public class LocalDefine
    {
        public const string GuidePanel = "Local/Prefabs/UI/GuideUIPanel";

        public const string MessageBox = "Local/Prefabs/UI/MessageBox";

        public const string ExplainPanel = "Local/Prefabs/UI/ExplainPanel";

        public const string FmodPanel = "Local/Prefabs/UI/FmodPanel";

        public const string Version = "Local/Config/Version";

        public const string Login = "Local/Config/Login";

        public const string Config = "Local/Config/";
        /// <summary>
        /// Rebuilt on each read from the current language version; Config and Textures end with a
        /// slash and serve as prefixes.
        /// </summary>
        public static string LogoPath { get { return "Local/Textures/Logo_" + Language.LanguageVersion.ToString(); } }

        public const string Textures = "Local/Textures/";

        public const string TouchEffect = "Local/Prefabs/UI/ui_dianji";


    }
}
