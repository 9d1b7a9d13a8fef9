using UnityEngine;
using Civilization.Launch.Helpers;
using Civilization.Launch.Utils;

namespace Civilization.Launch
{
    /// <summary>
    /// The first scene's component: starts logging, reads the launcher's paths and words, and
    /// hands the launch code's asset, sprite, shader, instantiate and UI-string requests to the
    /// engine through DelegateProxy.
    /// </summary>
    public class Launcher : MonoBehaviour
    {
        public const string WordStart = "Launch_Start";

        /// <summary>
        /// True once the launcher has nothing left to do.
        /// </summary>
        public bool IsDone { get; private set; }

        void Awake()
        {
            LogHelper.Init();
            LaunchInfo.SetRootPath();
            Language.Language.Init();
            SetProxies();
            LogHelper.LogWarning("Launcher log file: ", LaunchInfo.LogPath(), "/System.Log");
            LogHelper.LogWarning("Launcher language: ", Language.Language.LanguageVersion);
        }

        void Start()
        {
            LogHelper.LogWarning(WordStart, " = ", DelegateProxy.Instance.OnGetUIString(WordStart));
            IsDone = true;
        }

        private static void SetProxies()
        {
            DelegateProxy proxy = DelegateProxy.Instance;
            proxy.SetLoadAssetProxy(LoadAsset);
            proxy.SetAsyncLoadAsset(LoadAssetAsync);
            proxy.SetGetSpritesProxy(LoadSprites);
            proxy.SetLoadShaderProxy(Shader.Find);
            proxy.SetInstanceProxy(Object.Instantiate);
            proxy.SetGetUIStringProxy(LaunchInfo.GetUdpateLangage);
        }

        private static Object LoadAsset(string assetPath, Civilization.Core.Var.VarStore varStore)
        {
            return Resources.Load(assetPath);
        }

        private static void LoadAssetAsync(string strFileName, Delegate.AssetCallback callback, Civilization.Core.Var.VarStore varStore)
        {
            Object asset = Resources.Load(strFileName);
            if (callback != null)
            {
                callback(asset, strFileName, varStore);
            }
        }

        private static Sprite[] LoadSprites(string strFilePath, Civilization.Core.Var.VarStore varStore)
        {
            Sprite sprite = Resources.Load(strFilePath, typeof(Sprite)) as Sprite;
            return sprite != null ? new[] { sprite } : null;
        }
    }
}
