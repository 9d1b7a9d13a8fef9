/*
 * Binds the native updatesys library through private extern declarations, and wraps each one in a
 * public static method that catches any exception from the call, logs it through LogHelper and
 * returns false or -1 where the method has a result. Init must be called before the other entry
 * points and stores the three callback delegates in static fields; UnInit is its counterpart. The
 * three delegate types describe the data the native side sends back while an update or an
 * extraction runs. DownLoadAssetBundle is the caller that reads these results and callback values.
 */
using System;
using System.Runtime.InteropServices;
using Civilization.Launch.Helpers;

namespace Civilization.Lanuch.DownLoad
{
    /// <summary>
    /// 动态库的接口
    /// </summary>
    public class CDownLoadFunction
    {
        /// <summary>
        /// Library name given to every DllImport below; the runtime maps it to the platform's file
        /// name, so no prefix or extension is written here.
        /// </summary>
        public const string DLL_PATH = "updatesys";

        /// <summary>
        /// 进度回调
        /// 此接口会被频繁调用，请在C#中使用非堵塞接口以避免影响到更新下载
        /// </summary>
        /// <param name="result">回调结果<br/>
        /// 0: haveDownSize / totalDownSize / nextPackageSize / error 有效<br/>
        /// 1: 更新成功，nextPackageSize为更新后的APP版本号
        /// 2: 更新失败, 原因码在error中<br/>
        /// 3: 开始更新，totalDownSize为需要下载的总大小，其余为无效值 </param>
        /// <param name="haveDownSize">已经更新下载大小，单位Byte</param>
        /// <param name="totalDownSize">本次需要下载的更新包总大小，单位Byte</param>
        /// <param name="nextPackageSize">当前正在更新下载的更新包大小，单位Byte</param>
        /// <param name="error">下载错误原因码<br/>
        /// 大于等于 200 表示解包失败
        /// 其它值表示从服务端请求数据失败
        /// </param>
        /// <returns>回调函数返回值，若返回非0值，停止检查更新</returns>
        public delegate int CallBackUpdate(uint result, uint haveDownSize, uint totalDownSize, uint nextPackageSize, uint error);

        /// <summary>
        /// 下载状态回调，给UI使用，每300毫秒回调一次
        /// 
        /// 请在回调函数里采用异步方式（非阻塞方式）获取下载状态状态，防止影响下载速度
        /// </summary>
        public delegate int CallBackProgress(uint downSpeed, float progress);

        /// <summary>
        /// 解包状态回调，给UI使用，每300毫秒回调一次 
        /// fProgress为解包完成进度，fSinglePackageProgress:单个分包完成进度
        /// </summary>
        public delegate int CallBackExtract(float fProgress, float fSinglePackageProgress);

        //更新成功、没有更新的回调函数
        public static CallBackUpdate callBackUpdate = null;

        //正在下载时，会回调此函数
        public static CallBackProgress callBackProgress = null;

        //解包进度回调函数
        public static CallBackExtract callBackExtract = null;



        /// <summary>
        /// 动态库版本更新检查初始化接口，初始化以UnInit_U3D对应
        /// </summary>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool Init_U3D(
                                        string pVerFilePath,
                                        CallBackUpdate callBackUpdate,
                                        CallBackProgress callBackProgress,
                                        CallBackExtract callBackExtract,
                                        string pLanguage = null,
                                        string pPatchbaseUrl = null);

        /// <summary>
        /// The caller allocates and later frees both pointer arguments as unmanaged buffers, and
        /// the native side writes into that memory. DownLoadAssetBundle decodes them as the current
        /// and latest version strings. The int result is read there as follows: 0 means no action,
        /// 1 is reported as an available update, and -1 is reported as an error.
        /// </summary>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        private static extern int IsNeedUpdate_U3D(IntPtr strCurVer, IntPtr strLatestVer, ref int iAppCurVer, ref uint nLen);

        /// <summary>
        /// 动态库版本更新开始更新，调用回调函数获取进度信息
        /// </summary>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool Update_U3D();

        /// <summary>
        /// 动态库版本反初始化，与Init_U3D对应
        /// </summary>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool UnInit_U3D();




        /// <summary>
        /// 判断是否需要更新游戏包
        /// </summary>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        private static extern int IsNeedUpdateGamePackage_U3D();

        /// <summary>
        /// 开始下载背景资源
        /// </summary>
        /// <param name="uiLimitDownloadSpeed">限制下载速度，单位byte/s</param>
        /// <returns>true成功，false失败</returns>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool UpdateGameWholePackagesOnBackground_U3D(uint uiLimitDownloadSpeed = 0);

        /// <summary>
        /// 设置限制速度，单位byte/s
        /// </summary>
        /// <param name="nSpeed">单位byte/s 0代表此次下载保持上次设置的速度，</param>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool SetLimitDownloadSpeed_U3D(uint nSpeed = 0);

        /// <summary>
        /// 暂停下载
        /// </summary>
        /// <returns>True表示成功，false表示失败</returns>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool PauseDownload_U3D();

        /// <summary>
        /// 重新开始下载
        /// </summary>
        /// <returns>True表示成功，false表示失败</returns>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool RestartDownload_U3D();

        /// <summary>
        /// 停止更新
        /// </summary>
        /// <returns>True表示成功，false表示失败</returns>
        [DllImport(DLL_PATH, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool StopDownload_U3D();


        /// <summary>
        /// Returns false both when native initialization reports failure and when the call throws.
        /// DownLoadAssetBundle reports either case as error code 100.
        /// </summary>
        public static bool Init(
                string pVerFilePath,
                CallBackUpdate callBackUpdate,
                CallBackProgress callBackProgress,
                CallBackExtract callBackExtract,
                string pLanguage = null,
                string pPatchbaseUrl = null)
        {
            try
            {
                // The native side keeps these three delegates as function pointers after this
                // returns, so the static fields keep the instances reachable while native code
                // still calls them. A null language or URL is passed as a null pointer.
                CDownLoadFunction.callBackUpdate = callBackUpdate;
                CDownLoadFunction.callBackProgress = callBackProgress;
                CDownLoadFunction.callBackExtract = callBackExtract;
                // The string arguments are marshalled as ANSI because the import sets
                // CharSet.Ansi.
                return CDownLoadFunction.Init_U3D(pVerFilePath, callBackUpdate, callBackProgress, callBackExtract, pLanguage, pPatchbaseUrl);
            }
            catch (Exception ex)
            {
                // A missing library or entry point shows up as an exception on the first call. It
                // is logged and turned into false, so callers only need to check the result.
                LogHelper.LogError("CDownLoadFunction::Init ", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The native bool result is discarded. DownLoadAssetBundle reaches this after each update
        /// run, from every error report, on a finished update and on quit, so one Init can be
        /// followed by more than one UnInit.
        /// </summary>
        public static void UnInit()
        {
            try
            {
                CDownLoadFunction.UnInit_U3D();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CDownLoadFunction::UnInit ", ex.Message);
            }
        }

        /// <summary>
        /// The native bool result is discarded, and progress arrives only through the delegates
        /// given to Init. DownLoadAssetBundle.StartUpdate runs this on a worker thread and calls
        /// UnInit as soon as it returns.
        /// </summary>
        public static void Update()
        {
            try
            {
                CDownLoadFunction.Update_U3D();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CDownLoadFunction::Update ", ex.Message);
            }
        }

        /// <summary>
        /// The caller's buffers are passed straight through. An exception returns -1, the same
        /// value the caller already handles as a native failure.
        /// </summary>
        public static int IsNeedUpdate(IntPtr strCurVer, IntPtr strLatestVer, ref int iAppCurVer, ref uint nLen)
        {
            try
            {
                return CDownLoadFunction.IsNeedUpdate_U3D(strCurVer, strLatestVer, ref iAppCurVer, ref nLen);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CDownLoadFunction::IsNeedUpdate ", ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 判断是否需要更新游戏包
        /// </summary>
        /// <returns>返回-1表示资源下载或校验出现问题了，其他无。</returns>
        public static int IsNeedUpdateGamePackage()
        {
            try
            {
                // DownLoadAssetBundle maps 1 to true and 0 to false, and reports -1 as error 101.
                // Any other value ends up as false there.
                return CDownLoadFunction.IsNeedUpdateGamePackage_U3D();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CDownLoadFunction::IsNeedUpdateGamePackage ", ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 开始下载背景资源
        /// </summary>
        /// <param name="uiLimitDownloadSpeed">限制下载速度，单位byte/s</param>
        /// <returns>true成功，false失败</returns>
        public static bool UpdateGameWholePackagesOnBackground(uint uiLimitDownloadSpeed = 0)
        {
            try
            {
                // DownLoadAssetBundleManager starts this through a new thread, so however long the
                // native call takes, it holds only that thread.
                return CDownLoadFunction.UpdateGameWholePackagesOnBackground_U3D(uiLimitDownloadSpeed);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CDownLoadFunction::UpdateGameWholePackagesOnBackground ", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 设置限制速度，单位byte/s
        /// </summary>
        /// <param name="nSpeed">单位byte/s 0代表此次下载保持上次设置的速度，</param>
        public static bool SetLimitDownloadSpeed(uint nSpeed = 0)
        {
            try
            {
                return CDownLoadFunction.SetLimitDownloadSpeed_U3D(nSpeed);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CDownLoadFunction::SetLimitDownloadSpeed ", ex.Message);
                // Failure and exception share the same false result, so the caller cannot tell
                // them apart.
                return false;
            }
        }

        /// <summary>
        /// 暂停下载
        /// </summary>
        /// <returns>True表示成功，false表示失败</returns>
        public static bool PauseDownload()
        {
            try
            {
                // DownLoadAssetBundle calls this when the application is paused during an update,
                // and calls RestartDownload when it resumes.
                return CDownLoadFunction.PauseDownload_U3D();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CDownLoadFunction::PauseDownload ", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 重新开始下载
        /// </summary>
        /// <returns>True表示成功，false表示失败</returns>
        public static bool RestartDownload()
        {
            try
            {
                return CDownLoadFunction.RestartDownload_U3D();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CDownLoadFunction::RestartDownload ", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 停止更新
        /// </summary>
        /// <returns>True表示成功，false表示失败</returns>
        public static bool StopDownload()
        {
            try
            {
                // Called on application quit while an update runs. DownLoadAssetBundle follows it
                // with UnInit.
                return CDownLoadFunction.StopDownload_U3D();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CDownLoadFunction::StopDownload ", ex.Message);
                return false;
            }
        }
    }
}
