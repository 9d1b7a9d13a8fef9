using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Civilization.Lanuch.Utils
{
    public static class LaunchUtils
    {
        private static readonly StringBuilder mBuilder = new StringBuilder();

        /// <summary>
        /// Joins the values with no separator.
        /// </summary>
        public static string StringBuilder(params object[] args)
        {
            lock (mBuilder)
            {
                mBuilder.Length = 0;
                for (int i = 0; i < args.Length; ++i)
                {
                    mBuilder.Append(args[i]);
                }
                return mBuilder.ToString();
            }
        }

        public static string[] Split(string str, char separator)
        {
            if (string.IsNullOrEmpty(str))
            {
                return new string[0];
            }
            return str.Split(separator);
        }

        /// <summary>
        /// Text that is not a whole number gives the default.
        /// </summary>
        public static int IntParse(string str, int defaultValue = 0)
        {
            int value;
            return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static long LongParse(string str, long defaultValue)
        {
            long value;
            return long.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static float FloatParse(string str, float defaultValue)
        {
            float value;
            return float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// One key from two: the first in the high 16 bits, the second in the low 16 bits.
        /// </summary>
        public static int Mergeint(int high, int low)
        {
            return (int)((-65536 & (high << 16)) | 0xffff & low);
        }

        /// <summary>
        /// The key of a pair of ids, such as a type and a level.
        /// </summary>
        public static int GenerateKey(this int first, int second)
        {
            return Mergeint(first, second);
        }

        /// <summary>
        /// True while the pointer is over a UI element that takes raycasts.
        /// </summary>
        public static bool IsPointerOverUIObject()
        {
            EventSystem eventSystem = EventSystem.current;
            if (eventSystem == null)
            {
                return false;
            }
            PointerEventData data = new PointerEventData(eventSystem);
            data.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            List<RaycastResult> results = new List<RaycastResult>();
            eventSystem.RaycastAll(data, results);
            return results.Count > 0;
        }

        /// <summary>
        /// A value appended to a request so that no cache answers it.
        /// </summary>
        public static string GetHttpReqPlus()
        {
            return System.DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture);
        }
    }
}
