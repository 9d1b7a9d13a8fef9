/*
 * Builds editor-only asset path strings. Fields with initializers are fixed when the type loads,
 * while ResUIAtlas, UIStringPath, UIStringFullPath and FONT_ATLAS_PATH stay empty until Init runs.
 * Init maps Config.Area to a language folder name and builds those paths from it, so callers must
 * call Init before reading them.
 */
using Civilization.Lanuch.Utils;
using Civilization.Launch.Utils;

/// <summary>
/// 仅用于编辑器的路径设置
/// </summary>
public class ResourceDefineForEditor
{
    /// <summary>
    /// Starts as "China" but is overwritten by Init from the configured area.
    /// </summary>
    public static string EditorLanguage = "China";
    /// <summary>
    /// 语言路径
    /// </summary>
    public static string GetLanguagePathName()
    {
        // Europe, Internet and SoutheastAsia all share the "English" folder.
        switch (Config.Area)
        {
            case Config.EnumArea.Area_China:
                return "China";
            case Config.EnumArea.Area_Taiwan:
                return "Taiwan";
            case Config.EnumArea.Area_Europe:
                return "English";
            case Config.EnumArea.Area_Internet:
                return "English";
            case Config.EnumArea.Area_Japan:
                return "Japan";
            case Config.EnumArea.Area_Korea:
                return "Korea";
            case Config.EnumArea.Area_SoutheastAsia:
                return "English";
            default:
                return "China;";
        }
    }
    public static void Init()
    {
        // Must run before the path lines below, since they embed EditorLanguage.
        EditorLanguage = GetLanguagePathName();
        ResUIAtlas = LaunchUtils.StringBuilder("Assets/Res/Atlas/UIAtlas/");
        // For example, with Area_Taiwan this gives "Languages/Taiwan/Language/UIString.txt", a
        // path relative to Resources; the next line prefixes "Assets/Resources/" to the same path.
        UIStringPath = LaunchUtils.StringBuilder("Languages/", EditorLanguage, "/Language/UIString.txt");
        UIStringFullPath = LaunchUtils.StringBuilder("Assets/Resources/Languages/", EditorLanguage, "/Language/UIString.txt");
        FONT_ATLAS_PATH = LaunchUtils.StringBuilder("Languages/", EditorLanguage, "/Font/");
    }


    //----------------resources-----------------
    public static string ResUIAtlas = string.Empty;

    public static string UIStringPath = string.Empty;
    public static string UIStringFullPath = string.Empty;

    public static string TextureAtlasPath = "Textures/Card/";
    /// <summary>
    /// Static initializers run in textual order, so TextureAtlasPath is already set here, giving
    /// "Assets/Resources/Textures/Card/".
    /// </summary>
    public static string TextureAtlasFullPath = LaunchUtils.StringBuilder("Assets/Resources/", TextureAtlasPath);
    public static string TextureFullPath = "Assets/Res/Textures";
    public static string FONT_ATLAS_PATH = string.Empty;
    public static string UI_ATLAS_PATH = LaunchUtils.StringBuilder("Prefabs/UI/UIAtlas/");

    /// <summary>
    /// Relies on UI_ATLAS_PATH being declared above it for the same ordering reason.
    /// </summary>
    public static string ATLASMONO_PATH = LaunchUtils.StringBuilder("Assets/Resources/", ResourceDefineForEditor.UI_ATLAS_PATH);
    public static string TEXTURE_MAP = LaunchUtils.StringBuilder("Textures/Map/");


    public static string ResourceUIAtlas = LaunchUtils.StringBuilder("Assets/Resources/Prefabs/UI/UIAtlas/");




    public static string HeroItemFullPath= "Assets/Resources/Prefabs/UI/HeroItem/";
    public static string BuildHeadFullPath= "Assets/Resources/Prefabs/UI/BuildHead/";
    public static string UIPanelFullPath = "Assets/Resources/Prefabs/UI/UIPanel/";
}
