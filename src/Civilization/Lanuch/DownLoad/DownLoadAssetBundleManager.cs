/*
 * Provides a lazily created singleton facade over a DownLoadAssetBundle component that lives on a
 * "BundleLoadRoot" GameObject, which is found or created on first use. CheckUpdateAssetBundle must
 * come first: it stores the address, language and listeners in the component's statics and starts
 * the config copy that leads to native Init. StartUpdate and the background package downloads each
 * run on a new thread. Every other call is forwarded directly.
 */
using System.Threading;
using UnityEngine;
using Civilization.Lanuch.DownLoad;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.DownLoad
{
    public class DownLoadAssetBundleManager
    {
        static DownLoadAssetBundleManager _instance;

        DownLoadAssetBundle _downLoadABUpdate;

        private DownLoadAssetBundleManager()
        {
        }

        public static DownLoadAssetBundleManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DownLoadAssetBundleManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Resolved lazily; after the component has been destroyed by UnUpdate, Unity's null
        /// comparison makes the next access add a new one.
        /// </summary>
        DownLoadAssetBundle DownLoadABUpdate
        {
            get
            {
                if (_downLoadABUpdate == null)
                {
                    var go = GameObject.Find("BundleLoadRoot");
                    if (go == null)
                    {
                        go = new GameObject("BundleLoadRoot");
                    }
                    _downLoadABUpdate = go.AddComponent<DownLoadAssetBundle>();
                }
                return _downLoadABUpdate;
            }
        }

        /// <summary>
        /// 检查是否需要更新
        /// </summary>
        public void CheckUpdateAssetBundle(string downloadAddress, UpdateCallBack callback, UpdateError updateError, bool overwrite = false, string languagesDir = null, bool needUpdateSoFile = false, string plateformName = null)
        {
            DownLoadAssetBundle.LanguagesDir = languagesDir;
            DownLoadAssetBundle.DownLoadAddress = downloadAddress;
            DownLoadAssetBundle.UpdateCallBackEvent = callback;
            DownLoadAssetBundle.UpdateErrorEvent = updateError;

            DownLoadABUpdate.CopyUpdateConfigFile(overwrite);
        }

        public void StartUpdate(UpdateProgress updateProgress, ExtractProgress extractProgress)
        {
            DownLoadAssetBundle.UpdateProgressEvent = updateProgress;
            DownLoadAssetBundle.ExtractProgressEvent = extractProgress;
            try
            {
                // The DownLoadABUpdate getter is evaluated on the calling thread, so
                // GameObject.Find and AddComponent run there and not on the worker thread.
                ThreadStart start = new ThreadStart(DownLoadABUpdate.StartUpdate);
                Thread thread = new Thread(start);
                thread.Start();
                Thread.Sleep(100);
            }
            catch (ThreadStartException)
            {
                LogHelper.LogError("DownLoadAssetBundleManager.StartUpdate下载更新开启线程报错");
            }
        }

        // 清除Updater
        public void UnUpdate()
        {
            DownLoadABUpdate.RemoveUpdater(true);
        }

        /// <summary>
        /// 轮询 更新 body 内部文件
        /// </summary>
        public bool IsNeedUpdateGamePackage()
        {
            return DownLoadABUpdate.IsNeedUpdateGamePackage();
        }

        public void UpdateGameWholePackagesOnBackground(uint uiLimitDownloadSpeed = 0)
        {
            try
            {
                ParameterizedThreadStart start = new ParameterizedThreadStart(DownLoadABUpdate.UpdateGameWholePackagesOnBackground);
                Thread thread = new Thread(start);
                // Carries the speed limit through the single object argument that
                // ParameterizedThreadStart allows.
                parm p = new parm();
                p.uiLimitDownloadSpeed = uiLimitDownloadSpeed;
                thread.Start(p);
                Thread.Sleep(100);
            }
            catch (ThreadStartException)
            {
                Debug.LogError("DownLoadAssetBundleManager.StartUpdate下载更新开启线程报错");
            }
        }

        public void UpdateGameWholePackagesOnBackground()
        {
            try
            {
                ThreadStart start = new ThreadStart(DownLoadABUpdate.UpdateGameWholePackagesOnBackground);
                Thread thread = new Thread(start);
                thread.Start();
                Thread.Sleep(100);
            }
            catch (ThreadStartException)
            {
                LogHelper.LogError("DownLoadAssetBundleManager.StartUpdate下载更新开启线程报错");
            }
        }

        public bool SetLimitDownloadSpeed(uint nSpeed = 0)
        {
            return DownLoadABUpdate.SetLimitDownloadSpeed(nSpeed);
        }

        public bool PauseDownload()
        {
            return DownLoadABUpdate.PauseDownload();
        }

        public bool RestartDownload()
        {
            return DownLoadABUpdate.RestartDownload();
        }

        public string GetLocalVersion()
        {
            // Empty before any check and after RemoveUpdater.
            return DownLoadAssetBundle.mLocalVersion;
        }

        public string GetServerVersion()
        {
            return DownLoadAssetBundle.mServerVersion;
        }
    }

    /// <summary>
    /// Argument object for the background download thread; its default limit of 0 matches the
    /// parameterless overload.
    /// </summary>
    public class parm
    {
        public uint uiLimitDownloadSpeed = 0;
    }
}
