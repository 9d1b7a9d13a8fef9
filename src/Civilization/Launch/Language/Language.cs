/*
 * Chooses the launch UI language and loads its word table. Init takes a code saved in PlayerPrefs
 * or, when none is saved, asks the Android side for the system locale. That raw choice is kept in
 * sysLanguageVersion. LanguageVersion is narrowed to the supported entries in Languages and picks
 * the Resources text file that Load passes to LaunchInfo. CorrectLanguageType can later set
 * LanguageVersion back to the raw choice when the server lists it, and SetLanguageType saves a
 * user choice and passes it on to billing.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Civilization.Lanuch.Utils;
using Civilization.Launch.Utils;
using Civilization.Launch.Helpers;
namespace Civilization.Launch.Language
{
    public class Language
    {
        public enum LanguageType
        {
            China,      //中文简体
            English,    //英语
            Russia,     //俄语
            NorthAmerica, //北美
            Thailand,   //泰语
            Taiwan,     //台湾
            Korea,      //韩语
            Japan,      //日语
            Indonesia,  //印尼语
            Vietnam,    //越南语
        }

        /// <summary>
        /// Languages that have a word file. Order matters, because entry 0 is the fallback in
        /// GetLocalLanguagePath.
        /// </summary>
        private static LanguageType[] Languages = new[]
                {
                    LanguageType.China,
                    LanguageType.English
                };

        public static void u3dSetGameSysLanguage()
        {
            AndroidJavaBridge.CallStaticRegister("setSystemLanguage", "com.renveno.abroad.DalradorAbroadUpdater");
        }

        public static int u3dGetSystemLanguage()
        {
            string curLanguage = "en_US";
            // The en_US default is replaced by the bridge result. Any locale not listed in
            // GetAndroidLanguge, null included, maps to English.
            curLanguage = AndroidJavaBridge.CallStaticResult<string>("getSystemLanguage", "com.renveno.abroad.DalradorAbroadUpdater");
            return GetAndroidLanguge(curLanguage);
        }

        /// <summary>
        /// 设置内购语言
        /// </summary>
        /// <param name="language"></param>
        public static void u3dSetBillingLanguage(int language)
        {
            AndroidJavaBridge.CallStaticRegister("setBillingLanguage", "com.renveno.abroad.DalradorAbroadUpdater", language);
        }

        /// <summary>
        /// Returns -1 if the Android call throws. Init casts that to an undefined LanguageType,
        /// which GetLocalLanguagePath turns into China.
        /// </summary>
        private static int GetSystemLanguage()
        {
            try
            {
                return u3dGetSystemLanguage();
            }
            catch (Exception e)
            {
                Debug.LogError("Language::GetCurrentLanguage Exception = " + e.ToString());
                return -1;
            }

        }


        public static void SetSDKLanguage(int lan)
        {
            try
            {

            }
            catch (Exception e)
            {
                Debug.LogError("Language::SetSDKLanguage Exception = " + e.ToString());
            }
        }

        /// <summary>
        /// The language actually shown. It differs from sysLanguageVersion when the raw choice has
        /// no word file.
        /// </summary>
        public static Language.LanguageType LanguageVersion { get; private set; }
        private static Language.LanguageType sysLanguageVersion { get; set; }
        /// <summary>
        /// PlayerPrefs key for the saved choice; when it is absent, Init reads -1.
        /// </summary>
        const string LanguageKey = "wmsd_Language";

        /// <summary>
        /// Maps locale strings written with an underscore, such as "zh_CN", to LanguageType codes;
        /// anything unmatched falls to English.
        /// </summary>
        static int GetAndroidLanguge(string language)
        {
            switch (language)
            {
                case "zh_CN":
                    return (int)LanguageType.China;
                case "zh_TW":
                    return (int)LanguageType.Taiwan;
                case "ja_JP":
                    return (int)LanguageType.Japan;
                case "ko_KR":
                    return (int)LanguageType.Korea;
                case "vi_VN":
                    return (int)LanguageType.Vietnam;
                case "th_TH":
                    return (int)LanguageType.Thailand;
                case "ru_RU":
                    return (int)LanguageType.Russia;
                case "id_ID":
                    return (int)LanguageType.Indonesia;
                case "en_GB":
                case "en_US":
                default:
                    return (int)LanguageType.English;
            }
        }

        /// <summary>
        /// 默认语言
        /// </summary>
        static LanguageType defaultLanguage
        {
            get
            {
                // Unlisted areas fall back to China; Europe, Internet and SoutheastAsia all give
                // English.
                switch (Config.Area)
                {
                    case Config.EnumArea.Area_China:
                        return LanguageType.China;
                    case Config.EnumArea.Area_Europe:
                        return LanguageType.English;
                    case Config.EnumArea.Area_Internet:
                        return LanguageType.English;
                    case Config.EnumArea.Area_Japan:
                        return LanguageType.Japan;
                    case Config.EnumArea.Area_Korea:
                        return LanguageType.Korea;
                    case Config.EnumArea.Area_SoutheastAsia:
                        return LanguageType.English;
                    case Config.EnumArea.Area_Taiwan:
                        return LanguageType.Taiwan;
                    default:
                        return LanguageType.China;
                }

            }
        }


        public static void Init()
        {
            // -1 means nothing is saved; a saved value is cast with no range check.
            int languageCode = PlayerPrefs.GetInt(LanguageKey, -1);
            if (languageCode == -1)
            {
                sysLanguageVersion = (Language.LanguageType)GetSystemLanguage();
            }
            else
            {
                sysLanguageVersion = (Language.LanguageType)languageCode;
            }

            // A system locale of ja_JP gives sysLanguageVersion Japan (7) but LanguageVersion
            // China, the first supported entry.
            LanguageVersion = GetLocalLanguagePath(sysLanguageVersion);
            
            Debug.LogWarning("current language version : " + LanguageVersion + " languageCode = " + languageCode + " sysLanguageVersion = " + sysLanguageVersion);
            // Load narrows the type again itself, so passing the raw value selects the same file
            // as LanguageVersion.
            Load(sysLanguageVersion);
        }

        /// <summary>
        /// 加载对应语言的配置信息
        /// </summary>
        /// <param name="type"></param>
        private static void Load(Language.LanguageType type)
        {
            //这一行的处理看起来有些冗余，但是当配置文件补齐后，可以根据传入的不同类型来选择不同的文件
            Language.LanguageType loadType = GetLocalLanguagePath(type);
            // The path is Local/Config/ plus the enum name, so only the China and English files
            // are looked up.
            TextAsset ta = Resources.Load("Local/Config/" + loadType.ToString()) as TextAsset;
            if (ta != null)
            {
                // The word table is replaced only on success; if the asset is missing, the
                // previous words stay and an error is logged.
                LaunchInfo.ClearWords();
                LaunchInfo.SetWordsInfo(ta.text);
                // The text is already copied into LaunchInfo, so the asset can be released.
                Resources.UnloadAsset(ta);
            }
            else
            {
                Debug.LogError("Language::Load lan = " + loadType + " failed.");
            }
        }

        /// <summary>
        /// 返回语言版本的默认值
        /// </summary>
        /// <param name="sysLang"></param>
        /// <returns></returns>
        private static Language.LanguageType GetLocalLanguagePath(Language.LanguageType sysLang)
        {
            // Linear search: returns the input when it is supported, otherwise Languages[0].
            for (int i = 0; i < Languages.Length; i++)
            {
                if (sysLang == Languages[i])
                {
                    return Languages[i];
                }
            }
            return Languages[0];
        }

        public static string GetDownloadCountryName()
        {
            // Returns an empty string outside international builds and for any language other than
            // China or English.
            if (!Config.bInternational)
            {
                return string.Empty;
            }
            switch (LanguageVersion)
            {
                case Language.LanguageType.China:
                    return "china";
                case Language.LanguageType.English:
                    return "english";
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// 获取语言类型对应的简写字符串
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetShortLanguage(LanguageType type)
        {
            // NorthAmerica, Vietnam and English all give "en".
            switch (type)
            {
                case LanguageType.China:
                    return "cn";
                case LanguageType.Taiwan:
                    return "tw";
                case LanguageType.Russia:
                    return "ru";
                case LanguageType.Thailand:
                    return "th";
                case LanguageType.Korea:
                    return "ko";
                case LanguageType.Japan:
                    return "ja";
                case LanguageType.Indonesia:
                    return "id";
                default:
                    return "en";
            }
        }

        /// <summary>
        /// 只是用来与 服务器进行 语言编号比较
        /// </summary>
        /// <param name="languageDic"></param>
        public static void CorrectLanguageType(Dictionary<int, string> languageDic)
        {
            // Only the keys are compared. If sysLanguageVersion is Japan (7) and the server
            // dictionary has key 7, LanguageVersion becomes Japan even though Init had narrowed it
            // to China. With no matching key it stays unchanged.
            foreach (KeyValuePair<int, string> keyValue in languageDic)
            {
                if (keyValue.Key == (int)sysLanguageVersion)
                {
                    LanguageVersion = sysLanguageVersion;
                }
            }
        }

        public static bool SetLanguageType(int language)
        {
            Debug.LogError("SetLanguageType = " + language + " LanguageVersion = " + LanguageVersion);
            // Returns false and changes nothing when the code equals the current LanguageVersion.
            // Otherwise it saves the code to PlayerPrefs so the next Init uses it, sets
            // LanguageVersion without narrowing, and passes the code to billing through
            // DelegateProxy.
            if (language != (int)LanguageVersion)
            {
                PlayerPrefs.SetInt(LanguageKey, language);
                LanguageVersion = (Language.LanguageType)language;
                // Logs the value read back from PlayerPrefs after the write.
                LogHelper.LogWarning("SetLanguageType PlayerPrefs.GetInt = " + PlayerPrefs.GetInt(LanguageKey, 0));

                DelegateProxy.Instance.SetBillingLanguage(language);
                return true;
            }

            return false;
        }
    }
}
