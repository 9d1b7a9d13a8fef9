/*
 * Extends the UI font settings with a serialized font name, and offers a preset built from fixed
 * default values.
 */
using System;

namespace UnityEngine.UI.Extends
{
    [System.Serializable]
    public class CFontData : FontData
    {
        [SerializeField] private string m_FontName;

        public CFontData()
        {
        }


        public string FontName
        {
            get { return m_FontName; }
            set { m_FontName = value; }
        }

        /// <summary>
        /// Builds a new instance on every read, so a caller can change the returned settings
        /// without affecting later callers. Best fit is off, so the 10 to 40 size range has no
        /// effect until it is turned on.
        /// </summary>
        public static CFontData defaultCFontData
        {
            get
            {
                var fontData = new CFontData
                {
                    FontName = "DefaultFont",
                    fontSize = 14,
                    lineSpacing = 1,
                    fontStyle = FontStyle.Normal,
                    bestFit = false,
                    minSize = 10,
                    maxSize = 40,
                    alignment = TextAnchor.UpperLeft,
                    horizontalOverflow = HorizontalWrapMode.Wrap,
                    verticalOverflow = VerticalWrapMode.Truncate,
                    richText = true,
                    alignByGeometry = false
                };
                return fontData;
            }
        }
    }
}
