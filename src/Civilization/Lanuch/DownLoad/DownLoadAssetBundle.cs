/*
 * Drives a native resource update from a Unity component. First, version.ini and localfile.files
 * are made present in persistentDataPath, copied from streaming assets by coroutines when they are
 * missing or must be overwritten, and each ready file is counted. Once both files are counted, the
 * native library is initialized with three static callbacks and asked for the local and server
 * versions. StartUpdate, run on a worker thread, then performs the update. The callbacks mostly
 * just store values and set flags in static fields, and the per-frame Update turns those flags
 * into the public events on the main thread. Errors go through SendErrorCode, which uninitializes
 * the library before notifying listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using UnityEngine;
using Civilization.Lanuch.DownLoad;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.DownLoad
{
    public class DownLoadAssetBundle : MonoBehaviour
    {
        private const string mAssetBundleName = "AssetBundles";
        private const string mConfig1 = "version.ini";
        /// <summary>
        /// These are the two files counted against mSumConfigCount. Both must exist under
        /// persistentDataPath before native Init is called.
        /// </summary>
        private const string mConfig3 = "localfile.files";

        /// <summary>
        /// Counts config files ready for the current check. Reaching mSumConfigCount starts
        /// StartUpdateAssetBundle, and the counter is reset to 0 so a later completion cannot start
        /// it a second time.
        /// </summary>
        private static int mConfigCount = 0;
        private const int mSumConfigCount = 2;  //版本文件数量

        /// <summary>
        /// Byte counts fed by the update callback: the total comes from a result-3 call, and the
        /// downloaded and current-package sizes come from result-0 calls. Only RemoveUpdater zeroes
        /// them; ClearInfo does not.
        /// </summary>
        private static uint mTotalDownSize = 0;
        private static uint mHaveDownSize = 0;
        private static uint mCurrentDownPackageSize = 0;
        /// <summary>
        /// Filled by StartUpdateAssetBundle and read through
        /// DownLoadAssetBundleManager.GetLocalVersion and GetServerVersion.
        /// </summary>
        public static string mLocalVersion = string.Empty;
        public static string mServerVersion = string.Empty;
        private static string mLocalABRootPath = string.Empty;

        /// <summary>
        /// Passed to native Init as the language and the patch base URL. The manager sets them
        /// before each check, and RemoveUpdater sets them back to null.
        /// </summary>
        public static string LanguagesDir = null;
        public static string DownLoadAddress = null;

        /// <summary>
        /// True only while StartUpdate's native update runs. Pause and resume handling, quit
        /// handling and error forwarding in Update all depend on it. Unlike most of the state here,
        /// it belongs to the instance.
        /// </summary>
        private bool Updating = false;

        //Main Thread ManagedThreadId
        private static readonly int mainThreadId = Thread.CurrentThread.ManagedThreadId;

        ////////////    给外部调取的接口
        public static UpdateError UpdateErrorEvent;
        /// <summary>
        /// These are raised from Update on a frame after the callback, or directly from
        /// StartUpdateAssetBundle and SendErrorCode. They are never raised from the progress
        /// callbacks themselves.
        /// </summary>
        public static UpdateProgress UpdateProgressEvent;
        public static UpdateCallBack UpdateCallBackEvent;
        public static ExtractProgress ExtractProgressEvent;

        /// <summary>
        /// 拷贝 版本控制文件
        /// </summary>
        /// <param name="overwrite"></param>
        public void CopyUpdateConfigFile(bool overwrite = false)
        {
            // Drops flags left from an earlier run so that Update does not replay them.
            ClearInfo();
            if (overwrite)
            {
                // Deletes the bundle files listed in the saved manifest before the config files
                // are replaced.
                DeleteAllAB();
            }

            string sPath = GetCurPlateformAssetBundlePath();
            if (!Directory.Exists(sPath))
            {
                Directory.CreateDirectory(sPath);
            }

            // Files that already exist are counted right here. Copied files are counted only when
            // their coroutine finishes.
            mConfigCount = 0;

            string curPlateformABPath = Path.Combine(sPath, mConfig1);
            if (overwrite || !File.Exists(curPlateformABPath))
            {
                CopyConfigFile(mConfig1, curPlateformABPath);
            }
            else
            {
                mConfigCount++;
            }
            
            curPlateformABPath = Path.Combine(sPath, mConfig3);
            if (overwrite || !File.Exists(curPlateformABPath))
            {
                CopyConfigFile(mConfig3, curPlateformABPath);
            }
            else
            {
                mConfigCount++;
            }

            // This is reached with a full count only when both files already existed and overwrite
            // is false. Otherwise the last finishing coroutine starts the update. Example:
            // version.ini exists but localfile.files is missing, so the count is 1 here, and the
            // coroutine later raises it to 2 and calls StartUpdateAssetBundle.
            if (mConfigCount == mSumConfigCount)
            {
                mConfigCount = 0;
                StartUpdateAssetBundle();
            }
        }

        /// <summary>
        /// DownLoadAssetBundleManager.StartUpdate runs this on a worker thread. The Updating check
        /// makes a second call do nothing while a run is in progress. UnInit follows the native
        /// update, so a later run needs a new check to call Init again.
        /// </summary>
        public void StartUpdate()
        {
            try
            {
                if (!Updating)
                {
                    Updating = true;
                    CDownLoadFunction.Update();
                    CDownLoadFunction.UnInit();
                    Updating = false;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.StartUpdate Update_U3D is fail! " + e.ToString());
            }
        }

        /// <summary>
        /// Unity calls this on pause and on resume. It does nothing unless an update is running.
        /// </summary>
        void OnApplicationPause(bool pause)
        {
            if (Updating)
            {
                if (pause)
                {
                    PauseDownload();
                }
                else
                {
                    CDownLoadFunction.RestartDownload();
                }
            }
        }

        void OnApplicationQuit()
        {
            if (Updating)
            {
                StopDownload();
            }
        }

        /// <summary>
        /// Stops the native download, releases the library, and then clears Updating so that Update
        /// no longer forwards errors.
        /// </summary>
        void StopDownload()
        {
            StopDownLoad();
            CDownLoadFunction.UnInit();
            Updating = false;
        }

        /// <summary>
        /// Every error path ends here. The native state is released first, and then
        /// UpdateErrorEvent receives the code as a decimal string; for example, 101 is passed as
        /// "101".
        /// </summary>
        static void SendErrorCode(uint error)
        {
            try
            {
                CDownLoadFunction.UnInit();
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.SendErrorCode UnInit_U3D is fail! " + e.ToString());
            }
            if (UpdateErrorEvent != null)
                UpdateErrorEvent(error.ToString());
        }

        /// <summary>
        /// 开始更新资源包
        /// </summary>
        public void StartUpdateAssetBundle()
        {
            try
            {
                string curPlateformABPath = GetCurPlateformAssetBundlePath();
                if (CDownLoadFunction.Init(curPlateformABPath, AssetBundleUpdateInfo, AssetBundleProgressInfo, ExtractProgressInfo, LanguagesDir, DownLoadAddress))
                {
                    int iAppCurVer = 0;
                    uint nLen = 0;
                    // Each version string gets its own 32-byte unmanaged buffer. Both buffers are
                    // owned here and freed right after their contents are copied out.
                    IntPtr strCurVer = Marshal.AllocHGlobal(32);
                    IntPtr strLatestVer = Marshal.AllocHGlobal(32);

                    int IsUpdate = CDownLoadFunction.IsNeedUpdate(strCurVer, strLatestVer, ref iAppCurVer, ref nLen);
                    // The arrays are 36 bytes but only 32 are copied, so the last four stay zero
                    // and each text ends at its first '\0'.
                    byte[] strCurVerBytes = new byte[36];
                    byte[] strLatestVerBytes = new byte[36];

                    Marshal.Copy(strCurVer, strCurVerBytes, 0, 32);
                    Marshal.Copy(strLatestVer, strLatestVerBytes, 0, 32);
                    Marshal.FreeHGlobal(strCurVer);
                    Marshal.FreeHGlobal(strLatestVer);

                    // Because bytes 32 to 35 of each array are always zero, IndexOf always finds a
                    // zero byte and never returns -1. A buffer whose first byte is zero decodes to
                    // an empty string.
                    mLocalVersion = System.Text.Encoding.Default.GetString(strCurVerBytes, 0, Array.IndexOf(strCurVerBytes, (byte)0));
                    mServerVersion = System.Text.Encoding.Default.GetString(strLatestVerBytes, 0, Array.IndexOf(strLatestVerBytes, (byte)0));

                    // On 1, UpdateCallBackEvent receives true and mTotalDownSize as it currently
                    // stands, which is the total from the last result-3 callback, or 0 before any
                    // such callback or after RemoveUpdater. On -1, error 101 is reported. Return
                    // values other than 0, 1 and -1 are ignored.
                    switch (IsUpdate)
                    {
                        case 0:
                            break;
                        case 1:
                            if (UpdateCallBackEvent != null)
                                UpdateCallBackEvent(true, mTotalDownSize, false);
                            break;
                        case -1:
                            SendErrorCode(101);
                            break;
                    }
                }
                else
                {
                    // Both a false return from Init and an exception inside the wrapper arrive
                    // here and are reported as error 100.
                    SendErrorCode(100);
                }

            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.StartUpdateAssetBundle CDownLoadFunction  is fail! " + e.ToString());
            }
        }

        /// <summary>
        /// 轮询 更新 body 内部文件
        /// </summary>
        public bool IsNeedUpdateGamePackage()
        {
            try
            {
                // On -1, error 101 is sent and execution falls through to the final return false.
                // Values other than -1, 0 and 1 also end up as false.
                switch (CDownLoadFunction.IsNeedUpdateGamePackage())
                {
                    case -1:
                        SendErrorCode(101);
                        break;
                    case 0:
                        return false;
                    case 1:
                        return true;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.IsNeedUpdateGamePackage IsNeedUpdateGamePackage is fail!" + e.ToString());
            }
            return false;
        }

        /// <summary>
        /// 开始下载 body 内部资源
        /// </summary>
        public void UpdateGameWholePackagesOnBackground(object obj)
        {
            // Thread entry point for ParameterizedThreadStart. A null argument, or an argument
            // that is not a parm, leaves the speed limit at 0.
            try
            {
                uint uiLimit = 0;
                if (obj != null)
                {
                    var p = obj as parm;
                    if (p != null)
                    {
                        uiLimit = p.uiLimitDownloadSpeed;
                    }
                }
                CDownLoadFunction.UpdateGameWholePackagesOnBackground(uiLimit);
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.UpdateGameWholePackagesOnBackground is fail!" + e.ToString());
            }
        }

        /// <summary>
        /// Gives the same result as passing a null argument to the overload above.
        /// </summary>
        public void UpdateGameWholePackagesOnBackground()
        {
            try
            {
                CDownLoadFunction.UpdateGameWholePackagesOnBackground(0);
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.UpdateGameWholePackagesOnBackground is fail!" + e.ToString());
            }
        }

        public bool SetLimitDownloadSpeed(uint nSpeed = 0)
        {
            try
            {
                return CDownLoadFunction.SetLimitDownloadSpeed(nSpeed);
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.SetLimitDownloadSpeed is fail!" + e.ToString());
            }
            return false;
        }

        /// <summary>
        /// This is the public wrapper around the native stop. The private StopDownload above adds
        /// UnInit and the reset of Updating.
        /// </summary>
        public bool StopDownLoad()
        {
            bool stopped = false;
            try
            {
                stopped = CDownLoadFunction.StopDownload();
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.StopDownload_U3D is fail!" + e.ToString());
            }
            return stopped;
        }

        public bool PauseDownload()
        {
            try
            {
                return CDownLoadFunction.PauseDownload();
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.PauseDownload is fail!" + e.ToString());
            }
            return false;
        }

        public bool RestartDownload()
        {
            try
            {
                return CDownLoadFunction.RestartDownload();
            }
            catch (Exception e)
            {
                LogHelper.LogError("DownLoadAssetBundle.RestartDownload is fail!" + e.ToString());
            }
            return false;
        }

        /// <summary>
        ///  清除  
        /// </summary>
        public void RemoveUpdater(bool isClear = false)
        {
            // Resets every static value the update flow uses, including the cached root path, the
            // language and the address. The next check must therefore set them again, which the
            // manager's CheckUpdateAssetBundle does.
            mTotalDownSize = 0;
            mHaveDownSize = 0;
            mCurrentDownPackageSize = 0;
            mLocalVersion = string.Empty;
            mServerVersion = string.Empty;
            mLocalABRootPath = string.Empty;
            LanguagesDir = null;
            DownLoadAddress = null;
            mConfigCount = 0;

            ClearInfo();
            // With isClear set, the listeners are also dropped and the component is destroyed.
            // Once Unity completes the destroy, the manager's cached reference compares equal to
            // null, so its next access adds a new component.
            if (isClear)
            {
                UpdateErrorEvent = null;
                UpdateProgressEvent = null;
                UpdateCallBackEvent = null;
                ExtractProgressEvent = null;
                Destroy(this);
            }
        }

        /// <summary>
        /// Resets only the polling state used by Update. Sizes, versions and paths are left
        /// unchanged.
        /// </summary>
        static void ClearInfo()
        {
            isUpdateInfoEvent = false;
            mResult = 0;
            mNextPackageSize = 0;
            mEerror = 0;

            isProgressInfoEvent = false;
            mDownSpeed = 0;
            mTotalProgress = 0;
            mCurDownTotalSize = 0f;

            isExtractInfoEvent = false;
            mFProgress = 0;
            mFSinglePackageProgress = 0;
        }


        #region 事件回调相关

        /// <summary>
        /// The native callbacks write these values and Update reads them on the main thread; each
        /// bool marks that new values are waiting. If several callbacks arrive between two frames,
        /// each overwrites the last, so Update sees only the most recent values.
        /// </summary>
        static bool isUpdateInfoEvent = false;
        static uint mResult = 0;
        static uint mNextPackageSize = 0;
        static uint mEerror = 0;
        static bool isProgressInfoEvent = false;
        static bool isExtractInfoEvent = false;

        /// <summary>
        /// Unity calls this once per frame on the main thread. Progress, extraction and completion
        /// events are therefore raised here, not on the thread that ran the callback.
        /// </summary>
        void Update()
        {
            //更新下载进度
            if (isUpdateInfoEvent)
            {
                isUpdateInfoEvent = false;

                switch (mResult)
                {
                    // Result 1: completion is raised with false, 0 and false. RemoveUpdater then
                    // resets the state but keeps the listeners; the callback has already called
                    // UnInit for this result.
                    case 1:
                        try
                        {
                            if (UpdateCallBackEvent != null)
                                UpdateCallBackEvent(false, 0, false);

                            RemoveUpdater();
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("DownLoadAssetBundle.AssetBundleUpdateInfo UnInit_U3D is fail! " + e.ToString());
                        }
                        break;
                    // Errors are forwarded only while StartUpdate is running, once each.
                    case 2:
                        if (Updating)
                            SendErrorCode(mEerror);
                        // Cleared whether or not the error was forwarded, so that the check at the
                        // end of this method cannot send it again.
                        mEerror = 0;
                        break;
                    // Result 10 follows the same path as 1 but passes true as the third argument.
                    // The callback itself does nothing more for 10.
                    case 10:
                        try
                        {
                            if (UpdateCallBackEvent != null)
                                UpdateCallBackEvent(false, 0, true);
                            RemoveUpdater();
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("DownLoadAssetBundle.AssetBundleUpdateInfo is fail! " + e.ToString());
                        }
                        break;
                    case 11:
                        if (Updating)
                            SendErrorCode(mEerror);
                        mEerror = 0;
                        break;
                }

            }

            //下载进度回调
            if (isProgressInfoEvent)
            {
                isProgressInfoEvent = false;
                if (UpdateProgressEvent != null)
                    UpdateProgressEvent(mDownSpeed, mTotalProgress, mCurDownTotalSize);
            }

            //解包进度回调
            if (isExtractInfoEvent)
            {
                isExtractInfoEvent = false;
                if (ExtractProgressEvent != null)
                    ExtractProgressEvent(mFProgress, mFSinglePackageProgress);
            }

            // Forwards an error code that arrived with any other result, for example a result-0
            // progress callback that carries a nonzero code while an update runs.
            if (Updating && mEerror != 0)
            {
                SendErrorCode(mEerror);
                mEerror = 0;
            }
        }
        #endregion

        #region 更新 回调

    	//结果回调，当下载完成或出错时调用
        [AOT.MonoPInvokeCallback(typeof(CDownLoadFunction.CallBackUpdate))]
        static int AssetBundleUpdateInfo(uint result, uint haveDownSize, uint totalDownSize, uint nextPackageSize, uint error)
        {
            // This can be called off the main thread. Apart from UnInit on result 1 and the
            // main-thread error checks, it only records values. The MonoPInvokeCallback attribute
            // above is what lets AOT builds hand this static method to native code.
            mResult = result;
            mEerror = error;
            isUpdateInfoEvent = true;
            switch (result)
            {
                case 0:
                    mCurrentDownPackageSize = nextPackageSize;
                    mHaveDownSize = haveDownSize;
                    break;
                case 1:
                    try
                    {
                        CDownLoadFunction.UnInit();
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("DownLoadAssetBundle.AssetBundleUpdateInfo UnInit_U3D is fail! " + e.ToString());
                    }
                    break;
                case 2:
                    // An error is sent at once only if this callback runs on the main thread; in
                    // every other case it is left for Update.
                    if (Thread.CurrentThread.ManagedThreadId == mainThreadId)
                        SendErrorCode(error);
                    break;
                case 3:
                    mTotalDownSize = totalDownSize;
                    break;
                case 10:
                    break;
                case 11:
                    if (Thread.CurrentThread.ManagedThreadId == mainThreadId)
                        SendErrorCode(error);
                    break;
            }
            // Always returns 0, so under the CallBackUpdate contract this callback never asks the
            // native side to stop checking.
            return 0;
        }

        static float mDownSpeed = 0f;
        static float mTotalProgress = 0f;
        static float mCurDownTotalSize = 0f;

        /// <summary>
        /// 进度回调
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CDownLoadFunction.CallBackProgress))]
        static int AssetBundleProgressInfo(uint downSpeed, float progress)
        {
            isProgressInfoEvent = true;
            mDownSpeed = downSpeed;
            // The progress value is treated as a percentage of the current package. Example: with
            // 1,000,000 bytes downloaded, a 500,000-byte current package at 40 and a total of
            // 2,000,000, the done size is 1,200,000 and the progress is 60. Until a result-3
            // callback sets the total it is 0, and the float division yields infinity or NaN.
            mCurDownTotalSize = (float)mHaveDownSize + (float)mCurrentDownPackageSize * progress * 0.01f;
            mTotalProgress = (mCurDownTotalSize) / (float)mTotalDownSize * 100;

            return 0;
        }

        static float mFProgress = 0f;
        static float mFSinglePackageProgress = 0f;

        // 解包回调
        [AOT.MonoPInvokeCallback(typeof(CDownLoadFunction.CallBackExtract))]
        static int ExtractProgressInfo(float fProgress, float fSinglePackageProgress)
        {
            // The values are passed unchanged to ExtractProgressEvent on the next frame.
            isExtractInfoEvent = true;
            mFProgress = fProgress;
            mFSinglePackageProgress = fSinglePackageProgress;
            return 0;
        }
        #endregion

        #region 内部函数
        /// <summary>
        /// 获取  自己的 资源路径
        /// </summary>
        string GetCurPlateformAssetBundlePath()
        {
            // persistentDataPath is read the first time it is needed and then cached.
            // RemoveUpdater empties the cache, so the next call reads the path again.
            if (string.IsNullOrEmpty(mLocalABRootPath))
            {
                mLocalABRootPath = Application.persistentDataPath;
            }
            return mLocalABRootPath;
        }

        void CopyConfigFile(string configName, string curPlateformABPath)
        {
            // The files are read through WWW because on platforms such as Android, streaming
            // assets sit inside the package and cannot be opened with File.
            string assetBundlePathAddress = Path.Combine(Application.streamingAssetsPath, configName);
            StartCoroutine(LoadStreamingAssetsConfig(assetBundlePathAddress, curPlateformABPath));
        }

        IEnumerator LoadStreamingAssetsConfig(string streamingAssetsPath, string curPlateformABPath)
        {
            WWW www = new WWW(streamingAssetsPath);

            yield return www;

            // A load error is reported as 103 and leaves mConfigCount unchanged, so this check
            // never reaches StartUpdateAssetBundle.
            if (!string.IsNullOrEmpty(www.error))
            {
                SendErrorCode(103);
            }
            else
            {
                DeleteFile(curPlateformABPath);
                try
                {
                    System.IO.File.WriteAllBytes(curPlateformABPath, www.bytes);//拷贝
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.ToString());
                    // A write failure is reported as 201, but the file is still counted as ready
                    // just below.
                    SendErrorCode(201);
                }

                mConfigCount++;
                if (mConfigCount == mSumConfigCount)
                {
                    mConfigCount = 0;
                    StartUpdateAssetBundle();
                }
            }
            www.Dispose();
            www = null;
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="pathFile"></param>
        void DeleteFile(string pathFile)
        {
            try
            {
                if (File.Exists(pathFile))
                {
                    File.Delete(pathFile);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
                // Any failure is logged and reported as 202, and the caller carries on.
                SendErrorCode(202);
            }
        }

        /// <summary>
        /// 删除 本地 profile 文件夹下的 资源包
        /// </summary>
        void DeleteAllAB()
        {
            // Reads the bundle list from the AssetBundleManifest stored in the AssetBundles bundle
            // under persistentDataPath, then deletes each listed file. If the bundle, the manifest
            // or the list is missing, it returns without deleting anything.
            string sPath = GetCurPlateformAssetBundlePath();
            string abPath = Path.Combine(sPath, mAssetBundleName);
            if (!File.Exists(abPath))
            {
                return;
            }
            var serverAssetbundle = AssetBundle.LoadFromFile(abPath);
            if (serverAssetbundle == null)
            {
                return;
            }
            var manifest = serverAssetbundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
            // Unload(false) releases the bundle, while the manifest object already loaded stays
            // usable for the loop below.
            serverAssetbundle.Unload(false);
            serverAssetbundle = null;
            if (manifest == null)
            {
                return;
            }
            var all_assetbundles = manifest.GetAllAssetBundles();
            if (all_assetbundles == null)
            {
                return;
            }
            for (int i = 0, size = all_assetbundles.Length; i < size; i++)
            {
                if (string.IsNullOrEmpty(all_assetbundles[i])) continue;
                var path = Path.Combine(sPath, all_assetbundles[i]);
                if (!File.Exists(path)) continue;
                DeleteFile(path);
            }
        }
        #endregion
    }
}
