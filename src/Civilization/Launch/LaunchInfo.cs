using System.Collections.Generic;
using System.Collections;
using Civilization.Lanuch.Utils;
using Civilization.Launch.Utils;
using Civilization.Launch.Helpers;
using System;


using Civilization.Lanuch.XML;

namespace Civilization.Launch
{
    public class LaunchInfo
    {
        public enum UseLibState
        {
            Dev,
            StreamingAssets,
            RemoteAssetBundle
        }

        public enum EnumVersion
        {
            None,
            Dev,
            Des,
            Qa,
            Out,
            Test,
            InnerQa,
            InnerOut
        }


        public static UseLibState useLibState { get; set; }



        public static bool bEditor
        {
            get
            {
                #if UNITY_EDITOR
                return true;
                #else
                return false;
                #endif
            }
        }

        public static bool bEditorAndroid
        {
            get
            {
                #if UNITY_EDITOR_ANDROID
                return true;
                #else
                return false;
                #endif
            }
        }

        public static bool bEditorIOS
        {
            get
            {
                #if UNITY_EDITOR_IOS
                return true;
                #else
                return false;
                #endif
            }
        }

        public static bool bAndroid
        {
            get
            {
                #if UNITY_ANDROID
                return true;
                #else
                return false;
                #endif
            }
        }
        
        public static bool bIPhone
        {
            get
            {
                #if UNITY_IPHONE
                return true;
                #else
                return false;
                #endif
            }
        }

        public static bool bWin
        {
            get
            {
                #if UNITY_STANDALONE_WIN
                return true;
                #else
                return false;
                #endif
            }
        }

         public static bool bEditorWin
        {
            get
            {
                #if (UNITY_EDITOR_WIN  && !UNITY_EDITOR_NOT_WIN_STANDALONE)
                return true;
                #else
                return false;
                #endif
            }
        }
      
        public static bool bNotEditorWin
        {
            get
            {
                #if UNITY_EDITOR && (!UNITY_EDITOR_WIN || UNITY_EDITOR_NOT_WIN_STANDALONE)
                return true;
                #else
                return false;
                #endif
            }
        }

        public static bool bMac
        {
            get
            {
                #if UNITY_STANDALONE_MAC
                return true;
                #else
                return false;
                #endif
            }  
        }

        public static string GetVersion
        {
            get
            {
                return CurVersion.ToString();
            }
        }

        public static EnumVersion CurVersion
        {
            get
            {
                #if UNITY_EDITOR && !UIGAME
                return EnumVersion.Dev;
                #else
                return EnumVersion.Out;
                #endif
            }
        }

        public static string LaunchLibVersion { get; set; }
        public static string GameLogicLibVersion { get; set; }
        public static string ResVersion { get; set; }
        public static string ResourceVersion { get; set; }
        public static string LocalAssetVersion { get; set; }

        private static Dictionary<string, string> mWordsDict = new Dictionary<string, string>();
        private static string m_strAssetBundleRootPath = string.Empty;
        private static string m_streamingAssetsPath = string.Empty;

        public static string GetStreamAssetPath(string fileName)
        {
            return LaunchUtils.StringBuilder(m_streamingAssetsPath, "/", fileName);
        }

        public static string GetAssetbundletPath(string fileName)
        {
            return LaunchUtils.StringBuilder(m_strAssetBundleRootPath, "/", fileName);
        }
        
        public static string LogPath()
        {
            string strPath = string.Empty;
            #if UNITY_EDITOR
            strPath = UnityEngine.Application.persistentDataPath;
            #else
            strPath = UnityEngine.Application.persistentDataPath;
            #endif

            if (!System.IO.Directory.Exists(strPath))
            {
                System.IO.Directory.CreateDirectory(strPath);
            }
            return strPath;
        }

        public static void ClearWords()
        {
            if (mWordsDict != null)
            {
                mWordsDict.Clear();
            }
        }

        
        public static void SetWordsInfo( string strWords)
        {
            if (string.IsNullOrEmpty(strWords))
            {
                return;
            }
            string[] words = strWords.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < words.Length; ++i)
            {
                string[] keyAndVal = words[i].Split(new[] { "=" }, 2, System.StringSplitOptions.RemoveEmptyEntries);
                if (keyAndVal.Length == 2)
                {
                    if (mWordsDict.ContainsKey(keyAndVal[0]))
                    {
                        UnityEngine.Debug.Log("the key is echo in local file!!! please check the key = " + keyAndVal[0]);
                    }
                    else
                    {
                        keyAndVal[1] = keyAndVal[1].Replace("[n]", "\n");
                        mWordsDict[keyAndVal[0]] = keyAndVal[1];
                    }
                }
            }
        }

        public static string GetUdpateLangage(string strKey)
        {
            if (mWordsDict.ContainsKey(strKey))
            {
                return mWordsDict[strKey];
            }


            #if DEBUG_MODEL
            UnityEngine.Debug.LogWarning("LogLaunch::GetUdpateLangage nosupport key = " + strKey);
            return "NoKey";
            #else
            return strKey;
            #endif
        }

        public static void SetRootPath()
        {
            m_streamingAssetsPath = UnityEngine.Application.streamingAssetsPath;
            m_strAssetBundleRootPath = UnityEngine.Application.persistentDataPath;
        }

        #region 从服务器上获取资源version、ip

        public class CustomInfo
        {
            public string strCustomInfoID = string.Empty;
            public string strCustomInfoVaule = string.Empty;
        }

        public static bool bANYSDK = false;
        public static bool AssetSystemSpecified = false;
        public static string strAdressId;
        public static bool bDebugModel = false;
        private static Dictionary<string, CustomInfo> mDictCustomInfoList = new Dictionary<string, CustomInfo>();
        public static void GetAdressID()
        {
            try
            {
                using (UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.renveno.anysdk.MainActivity"))
                {
                    strAdressId = jc.CallStatic<String>("getChannelAdressId");
                        LogHelper.LogWarning("GetAdressID-->", strAdressId);
                }
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        }

        public const string LibName = "gamelib";

        public const string Remote_Assetbundle = "Remote_Assetbundle";
        public const string Local_StreamAsset = "Local_StreamAsset";
        public const string MessageName = "MessageName";

        public const string UPDATELOGCALLBACK_KEY = "updateLogCallbackUrl";
        public const string UPDATELOGCALLBACK_DEBUG_KEY = "updateLogCallbackUrl_debug";
        public static string updateLogCallbackUrl
        {
            get
            {
                string strResult = string.Empty;
                GetCustomInfoValue(bDebugModel ? UPDATELOGCALLBACK_DEBUG_KEY : UPDATELOGCALLBACK_KEY, ref strResult);
                return strResult;
            }
        }

        /// <summary>
        /// 解析CustomInfoList中的自定义数据
        /// </summary>
        /// <param name="xmlString"></param>
        public static void SetCustomInfoList(string xmlString)
        {
            //解析数据
            //截取有效xml串，去掉\r\n\t
            int pos = xmlString.IndexOf('<');
            if (pos < 0)
            {
                UnityEngine.Debug.LogWarning("SetCustomInfoList xml is invalid");
                return;
            }
            xmlString = xmlString.Substring(pos);
            xmlString = xmlString.Trim();


            XMLParser parser = new XMLParser();
            XMLNode node = parser.Parse(xmlString);

            SetCustomInfo((XMLNodeList)node["Resources"]);
        }
        
        /// <summary>
        /// 设置自定义信息列表
        /// </summary>
        /// <param name="xmlNodeList"></param>
        private static void SetCustomInfo(XMLNodeList xmlNodeList)
        {
            if (xmlNodeList == null)
            {
                UnityEngine.Debug.LogWarning("SetCustomInfo is null");
                return;
            }
            for (int i = 0; i < xmlNodeList.Count; ++i)
            {
                XMLNode contentNode = xmlNodeList[i] as XMLNode;
                XMLNodeList resourceList = contentNode.GetNodeList("Resource");
                if (resourceList == null)
                {
                    continue;
                }
                for (int j = 0; j < resourceList.Count; ++j)
                {
                    XMLNode node = resourceList[j] as XMLNode;

                    CustomInfo lct = new CustomInfo();
                    foreach (DictionaryEntry item in node)
                    {
                        if (item.Value == null)
                        {
                            continue;
                        }

                        string key = item.Key as string;
                        if (key[0] != '@')
                        {
                            continue;
                        }
                        key = key.Substring(1);

                        if (key == "ID")
                        {
                            lct.strCustomInfoID = item.Value as string;
                        }
                        else if (key == "Value")
                        {
                            lct.strCustomInfoVaule = item.Value as string;
                        }

                    }

                    if (mDictCustomInfoList.ContainsKey(lct.strCustomInfoID))
                    {
                        mDictCustomInfoList[lct.strCustomInfoID] = lct;
                    }
                    else
                    {
                        mDictCustomInfoList.Add(lct.strCustomInfoID, lct);
                    }
                }
            }
        }
        /// <summary>
        /// 从自定义列表中获取值
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public static bool GetCustomInfoValue(string strKey,ref string strResult)
        {
            CustomInfo lcd = null;
            if (!mDictCustomInfoList.TryGetValue(strKey, out lcd))
            {
                UnityEngine.Debug.LogWarning("Config::not found key " + strKey);
                return false;
            }
            strResult = lcd.strCustomInfoVaule;
            return true;
        }

        public static void SetAdressID(string str)
        {
            LogHelper.LogWarning("SetAdressID: " + str);
            strAdressId = str;
        }

        public static string GetResServerPath(bool bDomainAddress)
        {
            Config.GameAddress add = Config.GetUpdaterAddress();
            if (add == null)
            {
                return string.Empty;
            }

            if (bDomainAddress)
            {
                return add.strDomainAddress;
            }
            return add.strIPAddress;
        }
        #endregion
    }
}
