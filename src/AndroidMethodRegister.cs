/*
 * Holds the string names that C# code sends to Java or native code: method names, two fully
 * qualified Java class names and one static field name. They are grouped under comments naming the
 * receiving source file or platform. AndroidJavaBridge uses three of them directly to find its
 * default targets. The rest are values meant for the method argument of calls like the bridge's,
 * where the receiving side looks up the member by this exact text. Several different constants
 * share the same value, so they reach the same member.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Civilization.Launch.Helpers;


/// <summary>
/// Has no state or behaviour, only constants. C# copies const values into every call site at
/// compile time, so after a value changes, any assembly that uses it must be rebuilt before it
/// sends the new text.
/// </summary>
public class AndroidMethodRegister
{
    //  MainActivity.java
    public const string INIT = "init";
    /// <summary>
    /// The AnySdk* values below sit under the MainActivity heading. The string value, not the C#
    /// identifier, is what reaches the other side, so an identifier can be renamed freely but the
    /// quoted text has to stay exactly as written.
    /// </summary>
    public const string ANYSDK_LOGIN_STR = "AnySdkLoginStr";
    public const string ANYSDK_LOGOUT_STR = "AnySdkLogoutStr";
    public const string ANYSDK_SWITCHACC_STR = "AnySdkSwitchAccStr";
    public const string ANYSDK_CREATEORDER_STR = "AnySdkCreateOnderNoStr";
    public const string ANYSDK_ONPAY_STR = "AnySdkOnPayStr";
    public const string ANYSDK_ONBIND_MOBILE_STR = "AnySdkOnBindMobile";
    public const string ANYSDK_ONBIND_EMAIL_STR = "AnySdkOnBindEmail";
    public const string ANYSDK_ONBIND_ACC_STR = "AnySdkOnBindAccount";
    public const string ANYSDK_GETGCMID_STR = "AnySdkGetGcmIDStr";
    public const string ANYSDK_FACEBOOKINVITEFRIEND_STR = "AnySdkFaceBookInviteFriendStr";
    public const string ANYSDK_VKSHARE_STR = "AnySdkVKShareStr";
    public const string ANYSDK_TWITTERSHARE_STR = "AnySdkTwitterShareStr";
    public const string ANYSDK_VKAPPLYFRIENDS_STR = "AnySdkVKApplyFriendStr";
    public const string ANYSDK_VKREQUESTFRIENDSLIST_STR = "AnySdkVKRequestFriendsListStr";
    public const string ANYSDK_VKREQUESTINSTALLFRIENDSLIST_STR = "AnySdkVKRequestInstallFriendsListStr";
    public const string ANYSDK_VKREQUESTDOWNLOADFILE_STR = "AnySdkVKRequestDownLoadFileStr";
    public const string ANYSDK_QRCODE_STR = "AnySdkQrcodeStr";

    //  Android对象
    public const string ANDROID_JAVA_MAINACTIVITY = "com.renveno.anysdk.MainActivity";
    /// <summary>
    /// Same text as the literal in AndroidJavaBridge's constructor. CallObjectRegister and
    /// CallObjectResult use this constant when className is empty, so if this value is edited
    /// without the literal, the two paths point at different classes.
    /// </summary>
    public const string ANDROID_JAVA_UNITYPLAYER = "com.unity3d.player.UnityPlayer";
    /// <summary>
    /// This is a static field name, not a method name. All three places in AndroidJavaBridge read
    /// it with GetStatic&lt;AndroidJavaObject&gt; to get the object that receives instance calls.
    /// </summary>
    public const string ANDROID_UNITYPLAYER_OBJECT = "currentActivity";

    //  SDK
    public const string INIT_GAME_OBJECT = "initGameObject";
    /// <summary>
    /// These SDK-level method names, with the channel group that follows, are plain method names.
    /// They do not include a class, so a caller supplies the class through a separate argument,
    /// such as the bridge's className.
    /// </summary>
    public const string GET_CHANNEL_NAME = "getChannelUniqueName";
    public const string GET_CHANNEL_ADRESSID = "getChannelAdressId";
    public const string GET_CHANNEL_ANYSDK = "getChannelAnySDK";
    public const string SET_DEBUG_MODE = "setDebugModel";
    public const string GET_MEDIA_ID = "getMediaID";

    /// <summary>
    /// CHANNEL_* values follow. Like every constant here, each one is sent as its quoted text, so
    /// two constants with different identifiers but the same text would reach the same method.
    /// </summary>
    public const string CHANNEL_LOGIN = "login";
    public const string CHANNEL_LOGOUT = "logout";
    public const string CHANNEL_DO_PAY = "doPay";
    public const string CHANNEL_CREATE_ORDER = "createOrder";
    public const string CHANNEL_EXIT_GAME = "callExitGame";
    public const string CHANNEL_HAS_SWITCH_ACCOUNT = "hasSwitchAccount";
    public const string CHANNEL_SWITCH_ACCOUNT = "switchAccount";
    public const string CHANNEL_SUBMINT_LOGIN = "callectSubmitLogin";
    public const string CHANNEL_CREATE_ROLE = "callCreateRoleFunction";
    public const string CHANNEL_ROLE_LEVELUP = "callRoleLevelUpFunction";
    public const string CHANNEL_ENTER_USERCENTER = "enterUserCenterFunction";
    public const string CHANNEL_ROLE_SUBMIT_TASK = "roleSubmitTaskFunction";
    public const string CHANNEL_ROLE_COST = "roleCostFunction";
    public const string CHANNEL_ROLE_RANK = "roleRankFunction";
    public const string CHANNEL_FRIEND_NUMBER = "friendNumFunction";
    public const string CHANNEL_LAUNCH_SUCCESS = "launchSuccessFunction";
    public const string CHANNEL_LAUNCH_FAIL = "launchFailFunction";

    /// <summary>
    /// Each Set/Get brightness pair below has two separate method names, one for setting and one
    /// for getting. A value read back comes from whatever the get method returns, not from anything
    /// cached here.
    /// </summary>
    public const string MOVE_FILE_TO = "moveFileTo";
    public const string ON_DESTORY_SPLASH = "onDestorySplash";
    public const string SET_WINDOW_BRIGHTNESS = "setWindowBrightness";
    public const string GET_WINDOW_BRIGHTNESS = "getWindowBrightness";
    public const string SET_SCREEN_BRIGHTNESS = "setScreenBrightness";
    public const string GET_SCREEN_BRIGHTNESS = "getScreenBrightness";
    public const string SET_CLOSE_CGVIDEO = "setCloseCGVideo";
    public const string SET_TOAST_LOCATION = "setToastLocation";
    public const string SET_CGSTART = "setCGStart";
    public const string SET_CGEND = "setCGEnd";
    public const string ON_CLOSE_CGVIDEO = "onCloseCGVideo";

    public const string GET_GCMID = "getGcmID";
    public const string START_GOOGLE_GCMSERVICE = "startGoogleGCMService";
    public const string GET_OVERSEA_CHANNELID = "getOverSeaChannelId";
    public const string GET_PHONE_DEVICEID = "getPhoneDeviceID";
    /// <summary>
    /// Same text as OPEN_BROWSER under the Utility heading, so either constant targets the same
    /// method name on whichever class receives the call.
    /// </summary>
    public const string OVERSEA_OPEN_BROWSER = "openBrowser";
    public const string SHOW_NOTICE = "showNotice";
    public const string DISMISS_NOTICE = "dismissNotice";
    public const string SHARE_FBLOCALIMAGE = "shareFBLocalImage";
    public const string SHARE_FBTEXT = "shareFBText";
    public const string FACEBOOK_INVITEFRIEND = "facebookInviteFriend";
    /// <summary>
    /// UNLOCK_GOOGLEAWARD and ONSHOW_ACHIEVEMENTS hold the same text as UN_LOCK_GOOGLE_AWARD and
    /// ON_SHOW_ACHIEVEMENTS further down, so the two spellings are interchangeable.
    /// </summary>
    public const string UNLOCK_GOOGLEAWARD = "unLockGoogleAward";
    public const string ONSHOW_ACHIEVEMENTS = "onShowAchievements";
    public const string VK_SHARE = "vkShare";
    public const string TWITTER_SHARE = "twitterShare";
    /// <summary>
    /// GET_SYSTEMLANGUAGE here and SETBILLINGLANGUAGE just below hold the same text as
    /// GET_SYSTEM_LANGUAGE and SET_BILLING_LANGUAGE in the language group.
    /// </summary>
    public const string GET_SYSTEMLANGUAGE = "getSystemLanguage";
    public const string RESTART_MAINGAME = "reStartMainGame";
    public const string SETBILLINGLANGUAGE = "setBillingLanguage";

    public const string CALL_VIPLEVELUP_FUNCTION = "callVipLevelUpFunction";
    public const string CALL_ACTIONADSEVENT_FUNCTION = "callActionAdsEventFunction";
    public const string APPLY_VKFRIENDS = "applyVkFriends";
    public const string REQUEST_VKINSTALLFRIENDSLIST = "requestVkInstallFriendsList";
    public const string REQUEST_VKFRIENDSLIST = "requestVkFriendsList";           
    public const string DOWNLOAD_IMGFILE = "downLoadImgFile";
    public const string GLINK_STARTHOME = "glinkStartHome";
    public const string ENTER_BINDEMAIL_BUTTON = "enterBindEmailButton";
    public const string ENTER_MODIFYPWD_BUTTON = "enterModifyPwdButton";
    public const string ENTER_CUSTOMSERVICE_BUTTON = "enterCustomServiceButton";
    public const string CONTROL_OVERSEA_FLOATVIEW = "controlOverseaFloatView";

    /// <summary>
    /// The single name in its group. START_QRCODE ("startQrCode") and the SCAN value ("scan") are
    /// distinct strings, so they name different methods.
    /// </summary>
    public const string START_QRCODE = "startQrCode";

    //  Launch_Common
    public const string CHECK_NEW_VERSION_STR = "checkNewVersionStr";
    /// <summary>
    /// Every value in this group ends in "Str", which makes it a different string from the
    /// similarly named constant without the suffix. For example, SEND_UPDATE_INFO_STR is
    /// "sendUpdateInfoStr", while SEND_UPDATE_INFO is "sendUpdateInfo". The two cannot be swapped.
    /// </summary>
    public const string SEND_UPDATE_INFO_STR = "sendUpdateInfoStr";
    public const string SEND_KARTUN_TO_SERVER_STR = "sendkartunToServerStr";
    public const string UP_LOAD_LOG_FILE_STR = "uploadLogFileStr";
    public const string UP_LOAD_LOG_FILE_BY_ZIP_STR = "uploadLogFileByZipStr";
    public const string SYNC_UPLOAD_LOGFILE_ZIP_STR = "syncUploadLogFileByZipStr";
    /// <summary>
    /// The stem differs from its counterpart too: UNITY_TRIM_MEMORY_STR is "trimMemoryListenerStr",
    /// while UNITY_TRIM_MEMORY is "unityTrimMemoryListener". Matching by name prefix would not pair
    /// them.
    /// </summary>
    public const string UNITY_TRIM_MEMORY_STR = "trimMemoryListenerStr";
    public const string REQUEST_PERMISSION_STR = "requestPermissionStr";
    public const string CLEAR_BACKGROUND_PROCESS_STR = "clearBackgroundProcessStr";
    public const string SHOW_SELECT_LANGUAGE_DIALOG_STR = "showSelectLanguageDialogStr";
    public const string SHOW_SELECT_LANGUAGE_LAUNCH_STR = "showSelectLanguageDialogAtLaunchStr";
    public const string SHOW_SCAN_STR = "showScanStr";
    public const string GET_NET_WORK_TYPE_STR = "getNetworkTypeAsyncStr";

    //  Android

    //  AndroidSDK.java

    public const string CALL_ANDROID_CLASS = "com.renveno.mobilesdk.platform.MobileSDKUtil";
    /// <summary>
    /// CALL_ANDROID_CLASS, just above, is a dotted fully qualified class name, so it belongs in a
    /// className argument. These method names follow it under the AndroidSDK heading.
    /// </summary>
    public const string MOBILE_INIT = "initMobile";
    public const string CHECK_NEW_VERSION = "checkNewVersion";
    public const string CHECK_NEW_VERSION_NO_CALLBACK = "checkNewVersionNoCallback";
    public const string ADS_ONSTART = "adsOnStart";
    public const string ADS_ONSTOP = "adsOnStop";
    public const string ADS_ONEVENT = "adsEvent";
    public const string ACTION_INIT = "actionInit";
    public const string ACTION_ACTIVATE = "actionActivate";
    public const string ACTION_LAUNCH = "actionLaunch";
    public const string ACTION_LOAD_RESOURCE = "actionLoadResource";
    public const string ACTION_LOGIN = "actionLogin";
    public const string ACTION_CREATE_ROLE = "actionCreateRole";
    public const string ACTION_ON_STOP = "actionOnStop";
    public const string ACTION_ON_START = "actionOnStart";
    public const string ACTION_EXIT = "actionExit";
    public const string ACTION_ENTER_GAME = "enterGame";
    public const string ACTION_SEND_DEVICE_FRAME = "sendDeviceFrame";

    //  CrashCatcher.java
    public const string CRASH_INIT = "crashInitExceptionCatcher";
    /// <summary>
    /// These four setters, together with CRASH_INIT before them, are separate method names. The two
    /// test entries are distinct strings, one for a Java-side test and one for a native-side test.
    /// </summary>
    public const string CRASH_SET_ACCOUNT = "crashSetAccount";
    public const string CRASH_SET_ROLENAME = "crashSetRoleName";
    public const string CRASH_SET_SCENEID = "crashSetSceneId";
    public const string CRASH_TEST_JAVA = "crashTestJava";
    public const string CRASH_TEST_NATIVE = "crashTestNative";

    //  LaunchCommonSDK.java
    public const string SEND_UPDATE_INFO = "sendUpdateInfo";
    /// <summary>
    /// The plain versions of the *_STR names in the Launch_Common group. The values differ only by
    /// the missing suffix, which is still enough to make them different method names.
    /// </summary>
    public const string SEND_KARTUN_TO_SERVER = "sendkartunToServer";
    public const string UP_LOAD_LOG_FILE = "uploadLogFile";
    public const string UP_LOAD_LOG_FILE_BY_ZIP = "uploadLogFileByZip";
    public const string SYNC_UPLOAD_LOGFILE_ZIP = "syncUploadLogFileByZip";

    //  LocalNotification.java
    public const string SET_NOTIFICATION = "setNotification";
    /// <summary>
    /// NOTIFYAT, the daily, weekly and minutes-based entries are four different scheduling names.
    /// CANCEL_ALL_NOTIFICATION sends "cancelAllNotifications", with a trailing "s" that the
    /// identifier lacks.
    /// </summary>
    public const string NOTIFYAT = "notifyAt";
    public const string NOTIFY_EVERYDAY_AT = "notifyEverydayAt";
    public const string NOTIFY_WEEKLY_AT = "notifyWeeklyAt";
    public const string NOTIFY_AFTERMINUTES = "notifyAfterMinutes";
    public const string CANCEL_ALL_NOTIFICATION = "cancelAllNotifications";

    //  NotificationService.java
    public const string START_PUSH_SERVER = "startPushService";
    /// <summary>
    /// Paired with START_PUSH_SERVER, the unnumbered constant above. The identifiers say SERVER
    /// while the values say Service, and the value is what is sent.
    /// </summary>
    public const string STOP_PUSH_SERVER = "stopPushService";

    //  TimerTaskUtil.java
    public const string UNITY_TRIM_MEMORY = "unityTrimMemoryListener";
    /// <summary>
    /// REQUEST_PERMISSION and REQUEST_PERMISSION_NEW are separate method names. Choosing one does
    /// not fall back to the other.
    /// </summary>
    public const string REQUEST_PERMISSION = "requestPermission";
    public const string REQUEST_PERMISSION_NEW = "requestPermissionNew";

    //  Utility.java
    public const string GET_APP_PACKAGE = "getAppPackage";
    /// <summary>
    /// The Utility group is the largest block. Most entries are getters or is-checks, and each
    /// returns whatever the named method produces on the receiving side.
    /// </summary>
    public const string GET_APP_VERSION = "getAppVersion";
    public const string GET_LIFECYCLE_ID = "getLifeCycleId";
    public const string GET_MD5FINGER_PRINT = "getMD5FingerPrint";
    public const string GET_SHA1FINGER_PRINT = "getSHA1FingerPrint";
    public const string GET_IP_ADDRESS = "getIPAddress";
    public const string GET_SERIAL = "getSerial";
    public const string GET_DEVICE_ID = "getDeviceID";
    public const string GET_SCREEN_WIDTH = "getScreenWidth";
    public const string GET_SCREEN_HEIGHT = "getScreenHeight";
    public const string GET_PROVIDER_NAME = "getProviderName";
    public const string GET_AVAILABLE_MEMORYSIZE = "getAvailableMemorySize";
    public const string GET_TOTAL_MEMORYSIZE = "getTotalMemorySize";
    public const string GET_BATTERY_TEMP = "getBatteryTemp";
    public const string GET_BATTERY_LEVEL = "getBatteryLevel";
    public const string GET_RESTSD_CARDSPACE = "getRestSDCardSpace";
    public const string GET_TOTALSD_CARDSPACE = "getTotalSDCardSpace";
    public const string GET_ALL_APPS = "getAllApps";
    public const string IS_ROOT = "isRoot";
    public const string GET_NETWORK_TYPE = "getNetworkType";
    public const string IS_MOUNTED_SDCARD = "isMountedSDCard";
    public const string IS_NETWORK_AVAILABLE = "isNetworkAvailable";
    public const string IS_OBOX = "isObox";
    public const string IS_MUCH_PHONE = "isMuchPhone";
    public const string IS_INSTALLED_FIRST = "isInstalledFirst";
    public const string IS_INSTALLED_SECOND = "isInstalledSecond";
    public const string GET_OS_NAME = "getOSName";
    public const string GET_OS_VERSION = "getOSVersion";
    public const string GET_DEVICE_NAME = "getDeviceName";
    public const string GET_RESOURCE_ID = "getResourceId";
    /// <summary>
    /// Shares "openBrowser" with OVERSEA_OPEN_BROWSER above.
    /// </summary>
    public const string OPEN_BROWSER = "openBrowser";
    public const string SHOW_WEB_PAGE = "showWebPage";
    public const string DISMISS_WEBPAGE = "dismissWebPage";
    public const string CLEAR_BACKGROUND_PROCESS = "clearBackgroundProcess";
    public const string STARTILLEGAL_APP_WATCHER = "startIllegalAppWatcher";
    public const string STOP_ILLEGAL_APP_WATCHER = "stopIllegalAppWatcher";
    public const string IS_UPGRADE_INSTALL = "isUpgradeInstall";
    /// <summary>
    /// GET_SELECTD_LANGUAGE sends "getSelectedLanguage". The identifier's spelling does not affect
    /// what is sent.
    /// </summary>
    public const string GET_SELECTD_LANGUAGE = "getSelectedLanguage";
    public const string SHOW_SELECT_LANGUAGE_DIALOG = "showSelectLanguageDialog";
    public const string SHOW_SELECT_LANGUAGE_LAUNCH = "showSelectLanguageDialogAtLaunch";
    public const string CHECK_NEW_PATCH = "checkNewPatch";
    public const string GET_CPU_CORES = "getCpuCores";
    public const string INSTALL_APP = "installApp";
    public const string DATA_COLLECT_INIT = "dataCollectInit";
    public const string GET_MAC_ADDRESS = "getMacAddress";
    public const string PUT_PASTPAD_STRING = "putPastPadString";
    public const string PULL_PASTPAD_STRING = "pullPastPadString";
    public const string GET_CPU_MODEL = "getCpuModel";
    public const string GET_CPU_FRAMEWORK = "getCpuFramework";
    public const string SCAN = "scan";
    public const string GET_MUSIC_VOLUME = "getMusicVolume";
    public const string GET_SYSTEM_VOLUME = "getSystemVolume";
    public const string GET_AUDIO_MODE = "getAudioMode";

    //  iOS
    public const string INIT_CHANNEL_SDK = "initChannelSDK";
    /// <summary>
    /// Names listed under the iOS heading. GET_NETWORK_TYPE_ASYNC ("getNetworkTypeAsync") and
    /// GET_NET_WORK_TYPE_STR ("getNetworkTypeAsyncStr") differ by the suffix.
    /// </summary>
    public const string ENGINE_START = "engineStart";
    public const string UPDATE_RES_SUCCESS = "updateResSuccess";
    public const string GET_NETWORK_TYPE_ASYNC = "getNetworkTypeAsync";

    //  unity2.0check new versin 请求  unity 发送给Native
    public const string IOS_CHECK_NEW_VERSION = "CheckNewVersion";
    //  increment response and data collect  unity2.0 上传 unity发送给Native
    public const string IOS_UPDATE_NETWORK_SEND = "UpdateNetworkSend";
    //  AppStore GPS latitude and longitude  unity2.0 获取gps数据 unity发送给Native
    public const string IOS_USER_LOCATION = "UserLocation";

    /// <summary>
    /// Memory_Warning and INTERNET_CONNECTION_CHANGE start with a capital letter, like the IOS_*
    /// values around them, unlike the camelCase Android method names.
    /// </summary>
    public const string Memory_Warning = "MemoryWarning";
    public const string INTERNET_CONNECTION_CHANGE = "InternetConnectionChange";

    //  Anysdk
    public const string IOS_ANYSDK_INIT = "AnySDKInit";
    /// <summary>
    /// Each IOS_ANYSDK_* value is its own distinct string. IOS_APPSTORE_ORDERID and
    /// IOS_APPSTORE_PRODUCTSINFO, below, begin with AppStore instead of AnySDK.
    /// </summary>
    public const string IOS_ANYSDK_LOGIN = "AnySDKLogin";
    public const string IOS_ANYSDK_LOGOUT = "AnySDKLogout";
    public const string IOS_ANYSDK_LOGCANCEL = "AnySDKLogCancel";
    public const string IOS_ANYSDK_CREATEORDER = "AnySDKCreateOrder";
    public const string IOS_ANYSDK_IAPPRODUCTINFO = "AnySDKIAPProductInfo";
    public const string IOS_ANYSDK_DOPAY = "AnySDKDopay";
    public const string IOS_APPSTORE_ORDERID = "AppStoreOrderID";
    public const string IOS_APPSTORE_PRODUCTSINFO = "AppStoreProductsInfo";
    public const string IOS_ANYSDK_WECHATSHARE = "AnySDKWechatShare";
    public const string IOS_ANYSDK_WEIBOSHARE = "AnySDKWeiboShare";
    public const string IOS_ANYSDK_QRSCANRESULT = "AnySDKQRScanResult";
    public const string IOS_ANYSDK_BINDMOBILESTATUS = "AnySDKBindMobileStatus";
    public const string IOS_ANYSDK_BINDMOBILESUCCESS = "AnySdkBindMobileSuccess";
    public const string IOS_ANYSDK_FBINVITEFRIENDS = "AnySDKFBInviteFirends";

    //  CG Native is over.you need to submit
    public const string IOS_ANYSDK_CGPLAYFINISHED = "AnySDKCGPlayFinished";

    //  Glink game
    public const string START_RECORDING = "StartRecordIng";
    public const string STOP_RECORDING = "StopRecordIng";

    //  海外合作商包名声明
    public const string ANDROID_DALRADOR_ABROAD_UPDATER = "com.renveno.abroad.DalradorAbroadUpdater";

    //  change channel language
    public const string SET_SYSTEM_LANGUAGE = "setSystemLanguage";
    /// <summary>
    /// GET_SYSTEM_LANGUAGE and SET_BILLING_LANGUAGE repeat the values of GET_SYSTEMLANGUAGE and
    /// SETBILLINGLANGUAGE above.
    /// </summary>
    public const string GET_SYSTEM_LANGUAGE = "getSystemLanguage";
    public const string SET_BILLING_LANGUAGE = "setBillingLanguage";

    //  google unLockGoogleAward achievement
    public const string UN_LOCK_GOOGLE_AWARD = "unLockGoogleAward";
    /// <summary>
    /// ON_SHOW_ACHIEVEMENTS repeats ONSHOW_ACHIEVEMENTS. The three Facebook entries that follow are
    /// names not used elsewhere in this class, distinct from SHARE_FBLOCALIMAGE and SHARE_FBTEXT.
    /// </summary>
    public const string ON_SHOW_ACHIEVEMENTS = "onShowAchievements";
    public const string INIT_FACEBOOK_SHARE = "initFacebookShare";
    public const string SHARE_FACEBOOK_LOCAL_IMAGE = "shareFacebookLocalImage";
    public const string SHARE_FACEBOOK_LINK_URL = "shareFacebookLinkUrl";
 
    ////////////////////////////////////////////////////
    //  Abroad
    public const string ABROAD_CREATE_ORDER = "abroadCreateOrder";

    //  collect vipInfo
    public const string ABROAD_COLLECT_VIP_LEVEL_UP = "abroadCollectVipLevelUp";
    ////////////////////////////////////////////////////

    public const string DO_RESTART_APP = "doRestartApp";

}
