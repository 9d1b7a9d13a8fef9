/*
 * Base class for config items that build themselves from text. Each subclass implements SetValue
 * and usually passes its own fields by ref to one of the Split helpers. Each helper splits the
 * text at ':' and writes the first part to key and the second to value, converting each part to
 * the helper's parameter type.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;

    public abstract class CustomItemInfo
    {
        protected CustomItemInfo()
        {
        }

        /// <summary>
        /// Called with the raw text of one item; each subclass decides how to parse it.
        /// </summary>
        public abstract void SetValue(string strValue);

        /// <summary>
        /// Null, empty or colon-free text leaves key and value untouched. Parts after the second
        /// are ignored, so "1:2:3" gives 1 and 2.
        /// </summary>
        public void SplitFF(string strValue, ref float key, ref float value)
        {
            if (!string.IsNullOrEmpty(strValue))
            {
                string[] strArray = strValue.Split(new char[] { ':' });
                if (strArray.Length >= 2)
                {
                    // TryParse writes 0 when it fails, so a bad number overwrites the old value:
                    // "x:2.5" sets key to 0 and value to 2.5. float.TryParse reads numbers in the
                    // current culture's format.
                    float.TryParse(strArray[0], out key);
                    float.TryParse(strArray[1], out value);
                }
            }
        }

        public void SplitIS(string strValue, ref int key, ref string value)
        {
            if (!string.IsNullOrEmpty(strValue))
            {
                string[] strArray = strValue.Split(new char[] { ':' });
                if (strArray.Length >= 2)
                {
                    // Only the key is parsed, and the value part is copied as text.
                    int.TryParse(strArray[0], out key);
                    value = strArray[1];
                }
            }
        }

        public void SplitII(string strValue, ref int key, ref int value)
        {
            if (!string.IsNullOrEmpty(strValue))
            {
                string[] strArray = strValue.Split(new char[] { ':' });
                if (strArray.Length >= 2)
                {
                    int.TryParse(strArray[0], out key);
                    int.TryParse(strArray[1], out value);
                }
            }
        }

        public void SplitSF(string strValue, ref string key, ref float value)
        {
            if (!string.IsNullOrEmpty(strValue))
            {
                string[] strArray = strValue.Split(new char[] { ':' });
                if (strArray.Length >= 2)
                {
                    key = strArray[0];
                    float.TryParse(strArray[1], out value);
                }
            }
        }

        public void SplitSI(string strValue, ref string key, ref int value)
        {
            if (!string.IsNullOrEmpty(strValue))
            {
                string[] strArray = strValue.Split(new char[] { ':' });
                if (strArray.Length >= 2)
                {
                    key = strArray[0];
                    int.TryParse(strArray[1], out value);
                }
            }
        }

        public void SplitSS(string strValue, ref string key, ref string value)
        {
            if (!string.IsNullOrEmpty(strValue))
            {
                string[] strArray = strValue.Split(new char[] { ':' });
                if (strArray.Length >= 2)
                {
                    key = strArray[0];
                    value = strArray[1];
                }
            }
        }
    }
}
