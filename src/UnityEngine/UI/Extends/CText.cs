/*
 * A uGUI text whose font and layout settings live in a serialized font data object, with the font
 * resolved by name through the atlas manager. Each hidden property writes to both that data object
 * and the base Text, while its getter reads only the data object. That keeps the stored data as
 * the source which Reconstruct copies back onto the component in Awake. Text can come from a
 * localization key: while a key is set, reads return the looked-up string, and any direct
 * assignment clears the key. Discrete drops the font references from both the component and the
 * data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extends;
using Civilization.Launch;
using Civilization.Launch.Utils;

namespace UnityEngine.UI.Extends
{
    [AddComponentMenu("UI/Extends/CText", 52)]
    public class CText : Text, IReconstruct,IDiscrete
    {
        /// <summary>
        /// Text with localization support
        /// </summary>

        [TextArea(3, 10)]
        [SerializeField]
        protected string m_UIString = string.Empty;

        /// <summary>
        /// Starts from CFontData.defaultCFontData. Reconstruct, the FontAtlas setter and
        /// AssignDefaultFontAtlas skip their work when it is null.
        /// </summary>
        [SerializeField]
        private CFontData m_CFontData = CFontData.defaultCFontData;

        public FontAtlas FontAtlas
        {
            // Looks the atlas up by the stored font name on every read, and returns null when
            // there is no data or the name is empty.
            get
            {
                if (m_CFontData != null)
                {
                    if (string.IsNullOrEmpty(m_CFontData.FontName))
                    {
                        return null;
                    }
                    return AtlasManager.Instance.GetFont(m_CFontData.FontName);
                }
                return null;
            }
            // Looks the atlas up again by the given object's name. When it is found, the setter
            // stores its font name and applies its font. A miss or a null value clears the
            // component font but keeps the stored name.
            set
            {
                if (m_CFontData != null && value != null)
                {
                    FontAtlas fontAtlas = AtlasManager.Instance.GetFont(value.gameObject.name);
                    if (fontAtlas != null)
                    {
                        m_CFontData.FontName = fontAtlas.FontName;
                        this.font = fontAtlas.font;
                    }
                    else
                    {
                        this.font = null;
                    }
                }
                else
                {
                    this.font = null;
                }
            }
        }

        public string UIString
        {
            get
            {
                return m_UIString;
            }
        }

        public override string text
        {
            // While a key is set, base.text is ignored and the localized string is returned
            // instead.
            get
            {
                if (!string.IsNullOrEmpty(m_UIString))
                {
                    return GetUIString(m_UIString);
                }
                return base.text;
            }
            set
            {
                // The key is cleared first, so later reads return the assigned value rather than
                // the localized one.
                m_UIString = string.Empty;
                base.text = value;
            }
        }

        private string GetUIString(string key)
        {
            return DelegateProxy.Instance.OnGetUIString(m_UIString);
        }

        /// <summary>
        /// Re-applies the atlas named in the font data through the FontAtlas setter, which sets the
        /// font only when the atlas is found.
        /// </summary>
        public void AssignDefaultFontAtlas()
        {
            if (m_CFontData != null)
            {
                this.FontAtlas = AtlasManager.Instance.GetFont(m_CFontData.FontName);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            Reconstruct();
        }

        /// <summary>
        /// Copies every stored setting onto the component through the hidden properties. Each one
        /// writes the same value back into the data and into the base Text. Returns false only when
        /// there is no font data.
        /// </summary>
        public bool Reconstruct()
        {
            if (m_CFontData != null)
            {
                this.FontAtlas = AtlasManager.Instance.GetFont(m_CFontData.FontName);

                if (this.FontAtlas != null)
                {
                    this.font = FontAtlas.font;
                }

                fontSize = m_CFontData.fontSize;
                fontStyle = m_CFontData.fontStyle;
                resizeTextForBestFit = m_CFontData.bestFit;
                resizeTextMinSize = m_CFontData.minSize;
                resizeTextMaxSize = m_CFontData.maxSize;
                alignment = m_CFontData.alignment;
                alignByGeometry = m_CFontData.alignByGeometry;
                supportRichText = m_CFontData.richText;
                horizontalOverflow = m_CFontData.horizontalOverflow;
                verticalOverflow = m_CFontData.verticalOverflow;
                lineSpacing = m_CFontData.lineSpacing;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears both font references and returns true only if either one was set. The stored font
        /// name is kept, so a later Reconstruct can look the font up again.
        /// </summary>
        public bool Discrete()
        {
            if(this.font != null || m_CFontData.font != null)
            {
                this.font = null ;
                m_CFontData.font = null;
                return true;
            }

            return false;
        }

        /// <summary>
        /// This and the hidden properties below shadow the base Text members. Calls through a CText
        /// reference keep the font data in sync, while calls through a Text reference reach only
        /// the base and leave the data unchanged.
        /// </summary>
        new public bool supportRichText
        {
            get
            {
                 return m_CFontData.richText;
            }
            set
            {
                m_CFontData.richText = value;
                base.supportRichText = value;
            }
        }

        new public bool resizeTextForBestFit
        {
            get
            {
                return m_CFontData.bestFit;
            }
            set
            {
                m_CFontData.bestFit = value;
                base.resizeTextForBestFit = value;
            }
        }

        new public int resizeTextMinSize
        {
            get
            {
                return  m_CFontData.minSize;
            }
            set
            {
                m_CFontData.minSize = value;
                base.resizeTextMinSize = value;
            }
        }

        new public int resizeTextMaxSize
        {
            get
            {
                return m_CFontData.maxSize;
            }
            set
            {
                m_CFontData.maxSize = value;
                base.resizeTextMaxSize = value;
            }
        }

        new public TextAnchor alignment
        {
            get
            {
                return m_CFontData.alignment;
            }
            set
            {
                m_CFontData.alignment = value;
                base.alignment = value;
            }
        }
        new public bool alignByGeometry
        {
            get
            {
                return m_CFontData.alignByGeometry;
            }
            set
            {
                m_CFontData.alignByGeometry = value;
                base.alignByGeometry = value;
            }
        }

        new public int fontSize
        {
            get
            {
                return m_CFontData.fontSize;
            }
            set
            {
                m_CFontData.fontSize = value;
                base.fontSize = value;
            }
        }

        new public HorizontalWrapMode horizontalOverflow
        {
            get
            {
                return m_CFontData.horizontalOverflow;
            }
            set
            {
                m_CFontData.horizontalOverflow =value ;
                base.horizontalOverflow = value;
            }
        }

        new public VerticalWrapMode verticalOverflow
        {
            get
            {
                return m_CFontData.verticalOverflow;
            }
            set
            {
                m_CFontData.verticalOverflow = value;
                base.verticalOverflow = value;
            }
        }

        new public float lineSpacing
        {
            get
            {
                return m_CFontData.lineSpacing;
            }
            set
            {
                m_CFontData.lineSpacing = value;
                base.lineSpacing = value;
            }
        }

        new public FontStyle fontStyle
        {
            get
            {
                return m_CFontData.fontStyle;
            }
            set
            {
                m_CFontData.fontStyle = value;
                base.fontStyle = value;
            }
        }
    }
}
