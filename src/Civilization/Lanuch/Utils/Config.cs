using System.Collections.Generic;
using UnityEngine;

namespace Civilization.Lanuch.Utils
{
    /// <summary>
    /// The launcher's settings, read once from the text asset Local/Config/Launch ("key=value"
    /// lines): the release area, whether the build is international, the update address, and the
    /// UI offset of each device model that needs one ("Adaptation.model=x,y").
    /// </summary>
    public static class Config
    {
        public enum EnumArea
        {
            Area_China,
            Area_Europe,
            Area_Internet,
            Area_Japan,
            Area_Korea,
            Area_SoutheastAsia,
            Area_Taiwan,
        }

        public class GameAddress
        {
            public string strDomainAddress = string.Empty;
            public string strIPAddress = string.Empty;
        }

        private const string SettingsPath = "Local/Config/Launch";
        private static Dictionary<string, string> mSettings = new Dictionary<string, string>();
        private static TextAsset mSource;

        private static string Get(string key)
        {
            TextAsset ta = Resources.Load(SettingsPath, typeof(TextAsset)) as TextAsset;
            if (ta != mSource)
            {
                mSource = ta;
                mSettings.Clear();
                if (ta != null)
                {
                    foreach (string line in ta.text.Split('\n'))
                    {
                        string[] keyAndVal = line.Trim().Split(new[] { '=' }, 2);
                        if (keyAndVal.Length == 2)
                        {
                            mSettings[keyAndVal[0].Trim()] = keyAndVal[1].Trim();
                        }
                    }
                }
            }
            string value;
            return mSettings.TryGetValue(key, out value) ? value : null;
        }

        public static EnumArea Area
        {
            get
            {
                string area = Get("Area");
                return string.IsNullOrEmpty(area) ? EnumArea.Area_China : (EnumArea)System.Enum.Parse(typeof(EnumArea), area);
            }
        }

        public static bool bInternational
        {
            get { return Get("International") == "true"; }
        }

        /// <summary>
        /// The offset that moves the UI of the device model clear of its screen's edges; false when
        /// the model needs none.
        /// </summary>
        public static bool TryGetAdaptation(string deviceModel, ref Vector2 offset)
        {
            string value = Get("Adaptation." + deviceModel);
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            string[] xy = value.Split(',');
            offset = new Vector2(LaunchUtils.FloatParse(xy[0], 0f), LaunchUtils.FloatParse(xy[1], 0f));
            return true;
        }

        /// <summary>
        /// Null when the settings name no update address.
        /// </summary>
        public static GameAddress GetUpdaterAddress()
        {
            string domain = Get("UpdaterDomain");
            string ip = Get("UpdaterIP");
            if (string.IsNullOrEmpty(domain) && string.IsNullOrEmpty(ip))
            {
                return null;
            }
            GameAddress address = new GameAddress();
            address.strDomainAddress = domain ?? string.Empty;
            address.strIPAddress = ip ?? string.Empty;
            return address;
        }
    }
}
