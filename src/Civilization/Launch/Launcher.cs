using System.IO;
using UnityEngine;
using Civilization.Lanuch.DownLoad;
using Civilization.Launch.Helpers;
using Civilization.Launch.Utils;

namespace Civilization.Launch
{
    /// <summary>
    /// The first scene's component: starts logging, reads the launcher's paths and words, and
    /// hands the launch code's asset, sprite, shader, instantiate and UI-string requests to the
    /// engine through DelegateProxy, then checks for an update at the address of the launcher's
    /// settings (a folder, relative to the project) and downloads it when one is waiting.
    /// </summary>
    public class Launcher : MonoBehaviour
    {
        public const string WordStart = "Launch_Start";
        public const string WordCheck = "Launch_Update_Check";
        public const string WordDownload = "Launch_Update_Download";
        public const string WordDone = "Launch_Update_Done";
        public const string WordError = "Launch_Update_Error";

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
            string address = LaunchInfo.GetResServerPath(false);
            if (string.IsNullOrEmpty(address))
            {
                OnUpdateCallBack(false);
                return;
            }
            if (!Path.IsPathRooted(address))
            {
                address = Path.GetFullPath(Path.Combine(Application.dataPath, "..", address));
            }
            Report(WordCheck, address);
            DownLoadAssetBundleManager.Instance.CheckUpdateAssetBundle(address, OnUpdateCallBack, OnUpdateError, false,
                Language.Language.GetShortLanguage(Language.Language.LanguageVersion));
        }

        private static void Report(string word, params object[] args)
        {
            string text = DelegateProxy.Instance.OnGetUIString(word) + " " + string.Join(" ", args);
            LogHelper.LogWarning(text);
            Debug.Log(text);
        }

        private void OnUpdateCallBack(bool isUpdate, float sumUpdateSize = 0f, bool isExtract = false)
        {
            if (isUpdate)
            {
                Report(WordDownload, "size", sumUpdateSize, "from", DownLoadAssetBundleManager.Instance.GetLocalVersion(), "to", DownLoadAssetBundleManager.Instance.GetServerVersion());
                DownLoadAssetBundleManager.Instance.StartUpdate(OnUpdateProgress, OnExtractProgress);
                return;
            }
            Report(WordDone, "version", DownLoadAssetBundleManager.Instance.GetServerVersion());
            IsDone = true;
        }

        private void OnUpdateError(string error)
        {
            Report(WordError, "code", error);
            IsDone = true;
        }

        private static void OnUpdateProgress(float curUpdateSpeed, float curProgress, float curUpdateSize)
        {
            Report(WordDownload, "speed", curUpdateSpeed, "progress", curProgress, "size", curUpdateSize);
        }

        private static void OnExtractProgress(float fProgress, float fSinglePackageProgress)
        {
            Report(WordDownload, "extract", fProgress, fSinglePackageProgress);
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
