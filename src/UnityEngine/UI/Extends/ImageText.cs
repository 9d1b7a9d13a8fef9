/*
 * Text component that lays out inline images and clickable links. On each vertex-dirty pass, it
 * strips link tags from the text, keeping each link's name and vertex range. It also collects quad
 * tags whose name appears in sprite names of the child ImageGraphic's atlas. During mesh
 * population, it writes the text quads, places one image quad per tag from the generated vertices
 * and hands them to ImageGraphic to draw. It also gathers per-line rectangles for each link.
 * Clicks are tested against those rectangles to raise either the link event or the no-link event.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.UI.Extends;
using System.Text;
using System.Text.RegularExpressions;
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;
namespace UnityEngine.UI.Extends
{
    [ExecuteInEditMode]
    public class ImageText : CText, IPointerClickHandler
    {
        /// <summary>
        /// Matches tags such as &lt;quad name=star size=20 width=1.5 /&gt;. Group 1 is the
        /// sprite-name fragment, group 2 the height and group 3 the width as a multiple of the
        /// height; both numbers may carry a percent sign.
        /// </summary>
        private static readonly Regex m_spriteTagRegex =
            new Regex(@"<quad name=(.+?) size=(\d*\.?\d+%?) width=(\d*\.?\d+%?) />", RegexOptions.Singleline);

        public ImageGraphic mImageGraphic;
        /// <summary>
        /// Shared by every instance; GetOutputText resets it before each use.
        /// </summary>
        private static readonly StringBuilder s_TextBuilder = new StringBuilder();
        /// <summary>
        /// Text with link tags removed; mesh population and the preferred sizes measure this rather
        /// than the raw text.
        /// </summary>
        private string m_OutputText;
        /// <summary>
        /// Vertices from the last layout that placed at least one image, kept so UpdateSpriteInfo
        /// can reposition images without a new layout.
        /// </summary>
        private IList<UIVertex> _OldVerts;
        /// <summary>
        /// One entry per quad tag that matched at least one sprite, holding every matching sprite
        /// as an animation frame. mImageSerial holds, at the same position, the frame currently
        /// shown.
        /// </summary>
        List<ImageTextTagInfo[]> mImageMatchTable = new List<ImageTextTagInfo[]>();
        List<int> mImageSerial = new List<int>();
        /// <summary>
        /// Image quads for the current frames, rebuilt by CalcQuadTag and read by
        /// ImageGraphic.DrawImage.
        /// </summary>
        public List<ImageTextInfo> mCurrImageTable = new List<ImageTextInfo>();

        readonly UIVertex[] m_TempVerts = new UIVertex[4];

        /// <summary>
        /// Vertical shift added to every image corner while UseOffset is on.
        /// </summary>
        public float y_Offset = -5;
        bool bUseOffset = true;

        /// <summary>
        /// Vertex range of a link in the output text and the rectangles, one per line, that it
        /// covers after layout.
        /// </summary>
        private class HrefInfo
        {
            public int startIndex;

            public int endIndex;

            public string name;

            public readonly List<Rect> boxes = new List<Rect>();
        }
        /// <summary>
        /// Captures the link name, which may contain no space, newline or '&gt;', and the link text
        /// up to the first closing tag.
        /// </summary>
        private static readonly Regex s_HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);

        private readonly List<HrefInfo> m_HrefInfos = new List<HrefInfo>();

        [Serializable]
        public class HrefClickEvent : UnityEvent<string, ImageText> { }

        [Serializable]
        public class HrefClickNoneEvent : UnityEvent<ImageText> { }

        [SerializeField]
        private HrefClickEvent m_onHrefClick = new HrefClickEvent();
        [SerializeField]
        private HrefClickNoneEvent m_onHrefClickNone = new HrefClickNoneEvent();
        public ImageAtlas imageAtlas
        {
            get
            {
                if (mImageGraphic == null)
                {
                    return null;
                }
                return mImageGraphic.imageAtlas;
            }
            set
            {
                if (mImageGraphic != null)
                {
                    mImageGraphic.imageAtlas = value;
                }
            }
        }
        public override string text
        {
            get
            {
                return base.text;
            }
            set
            {
                base.text = value;
                // Geometry-based alignment is turned on only for text with non-whitespace content.
                if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(value.Trim()))
                {
                    alignByGeometry = true;
                }
                else
                {
                    alignByGeometry = false;
                }
            }
        }
        /// <summary>
        /// Report the Maximum Height.
        /// </summary>
        public override float preferredHeight
        {
            get
            {
                // Measures the output text with color tags removed, at the current rect size, and
                // converts pixels to units.
                var multiSettings = GetPixelAdjustedRect();
                var settings = GetGenerationSettings(new Vector2(multiSettings.size.x, multiSettings.size.y));
                var pattern = m_OutputText.Replace("</color>", string.Empty);
                var matches = Regex.Matches(pattern, @"<color=.+?>");
                if (matches.Count > 0)
                {
                    for (int i = 0; i < matches.Count; i++)
                    {
                        var item = matches[i].ToString();
                        pattern = pattern.Replace(item, string.Empty);
                    }
                }
                return cachedTextGeneratorForLayout.GetPreferredHeight(pattern, settings) / pixelsPerUnit;
            }
        }

        /// <summary>
        /// Report the Width.
        /// </summary>
        public override float preferredWidth
        {
            get
            {
                // Measured with zero extents after removing color tags; the result is converted
                // from pixels to units.
                var settings = GetGenerationSettings(Vector2.zero);
                var pattern = m_OutputText.Replace("</color>", string.Empty);
                var matches = Regex.Matches(pattern, @"<color=.+?>");
                if (matches.Count > 0)
                {
                    for (int i = 0; i < matches.Count; i++)
                    {
                        var item = matches[i].ToString();
                        pattern = pattern.Replace(item, string.Empty);
                    }
                }
                return cachedTextGeneratorForLayout.GetPreferredWidth(pattern, settings) / pixelsPerUnit;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // The image drawer is looked up among the children and linked back, so its Update
            // drives the animation.
            mImageGraphic = transform.GetComponentInChildren<ImageGraphic>();
            if (mImageGraphic != null)
            {
                mImageGraphic.SetImageText(this);
            }
        }
        protected override void OnEnable()
        {
            base.OnEnable();
            // Forces geometry alignment and reparses the tags each time the component is enabled.
            alignByGeometry = true;
            SetVerticesDirty();
        }
        /// <summary>
        /// Besides marking the mesh dirty, rebuilds the output text and the image table. With no
        /// atlas the table stays empty, so no images are laid out.
        /// </summary>
        public override void SetVerticesDirty()
        {
            base.SetVerticesDirty();
            m_OutputText = GetOutputText();
            List<string> imageList = new List<string>();

            mImageMatchTable.Clear();
            mImageSerial.Clear();
            ImageAtlas imageAtlas = this.imageAtlas;
            if (imageAtlas == null)
            {
                return;
            }
            MatchCollection matches = m_spriteTagRegex.Matches(m_OutputText);
            if (matches != null)
            {
                var count = matches.Count;
                for (int i = 0; i < count; i++)
                {
                    Match match = matches[i];
                    imageList.Clear();
                    var imageName = match.Groups[1].Value;
                    for (int j = 0; j < imageAtlas.spriteInfo.Length; j++)
                    {
                        // Substring match: a tag named smile collects smile_0, smile_1 and any
                        // other sprite whose name contains it, in atlas order. These become the
                        // frames that UpdateSpriteInfo cycles through.
                        if (imageAtlas.spriteInfo[j].SpriteName.Contains(imageName))
                        {
                            imageList.Add(imageAtlas.spriteInfo[j].SpriteName);
                        }
                    }

                    // Tags with no matching sprite are skipped, so positions in the table do not
                    // follow tag order in the text.
                    if (imageList.Count > 0)
                    {
                        ImageTextTagInfo[] imageItems = new ImageTextTagInfo[imageList.Count];
                        for (int j = 0; j < imageItems.Length; j++)
                        {
                            imageItems[j] = new ImageTextTagInfo();
                            imageItems[j].name = imageList[j];
                            // Character position of the tag in the output text, later multiplied
                            // by four to find its vertices.
                            imageItems[j].index = match.Index;
                            // Numbers are parsed with the invariant culture, after dropping the
                            // percent suffix that the regex allows.
                            float size = Civilization.Lanuch.Utils.LaunchUtils.FloatParse(match.Groups[2].Value.TrimEnd('%'), 0f);
                            // Height is the size value and width is size times the width value,
                            // e.g. size=20 width=1.5 gives 30 by 20. An unparsable number becomes
                            // 0.
                            imageItems[j].size = new Vector2(size * Civilization.Lanuch.Utils.LaunchUtils.FloatParse(match.Groups[3].Value.TrimEnd('%'), 0f), size);
                            imageItems[j].Length = match.Length;

                        }
                        mImageMatchTable.Add(imageItems);
                        // Each tag starts on its first frame.
                        mImageSerial.Add(0);
                    }
                }
            }
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            if (font == null)
                return;

            // We don't care if we the font Texture changes while we are doing our Update.
            // The end result of cachedTextGenerator will be valid for this instance.
            // Otherwise we can get issues like Case 619238.
            m_DisableFontTextureRebuiltCallback = true;

            Vector2 extents = rectTransform.rect.size;

            var settings = GetGenerationSettings(extents);
            // The code indexes the generated vertices as four per character, so character n maps
            // to vertices 4n to 4n+3.
            cachedTextGenerator.Populate(m_OutputText, settings);

            Rect inputRect = rectTransform.rect;

            // get the text alignment anchor point for the text in local space
            Vector2 textAnchorPivot = Text.GetTextAnchorPivot(alignment);
            Vector2 refPoint = Vector2.zero;
            refPoint.x = (textAnchorPivot.x == 1 ? inputRect.xMax : inputRect.xMin);
            refPoint.y = (textAnchorPivot.y == 0 ? inputRect.yMin : inputRect.yMax);

            // Determine fraction of pixel to offset text mesh.
            Vector2 roundingOffset = PixelAdjustPoint(refPoint) - refPoint;

            IList<UIVertex> verts = cachedTextGenerator.verts;
            float unitsPerPixel = 1 / pixelsPerUnit;
            //Last 4 verts are always a new line... (\n)
            int vertCount = verts.Count;
            // With fewer than four vertices the count is negative, and no quad is copied.
            int rectCount = vertCount - 4;
            toFill.Clear();
            for (int i = 0; i < mImageMatchTable.Count; i++)
            {
                ImageTextTagInfo[] currImageInfo = mImageMatchTable[i];
                if (currImageInfo == null || currImageInfo.Length <= 0)
                {
                    continue;
                }
                // Sets uv0 to zero on the tag's vertices from index × 4 up to (index + Length) ×
                // 4, skipping any past the generated ones. For example, a 30-character tag at
                // position 5 covers vertices 20 to 139.
                for (int mTableNum = currImageInfo[0].index * 4; mTableNum < currImageInfo[0].index * 4 + currImageInfo[0].Length * 4; mTableNum++)
                {
                    if (mTableNum >= vertCount)
                    {
                        continue;
                    }
                    UIVertex vert = verts[mTableNum];
                    vert.uv0 = Vector2.zero;
                    verts[mTableNum] = vert;




                }


            }
            // Positions are converted from pixels to units, e.g. halved when pixelsPerUnit is 2,
            // and every fourth vertex closes a quad. The rounding offset is added only when it is
            // nonzero.
            if (roundingOffset != Vector2.zero)
            {
                for (int i = 0; i < rectCount; i++)
                {
                    int tempVertsIndex = i & 3;
                    m_TempVerts[tempVertsIndex] = verts[i];
                    m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                    m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                    m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;



                    if (tempVertsIndex == 3) { toFill.AddUIVertexQuad(m_TempVerts); }

                }
            }
            else
            {
                for (int i = 0; i < rectCount; i++)
                {
                    int tempVertsIndex = i & 3;
                    m_TempVerts[tempVertsIndex] = verts[i];
                    m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                    if (tempVertsIndex == 3)
                        toFill.AddUIVertexQuad(m_TempVerts);

                }
            }
            // Reads back the vertices just added, so images are placed in the same units and
            // offset as the text quads.
            List<UIVertex> temp = new List<UIVertex>();
            for (int i = 0; i < rectCount; i++)
            {
                UIVertex vert = new UIVertex();
                toFill.PopulateUIVertex(ref vert, i);
                temp.Add(vert);
            }

            // Records this layout in _OldVerts, which the DrawImage call below uses to place the
            // next frame.
            CalcQuadTag(temp);

            m_DisableFontTextureRebuiltCallback = false;
            if (mImageGraphic != null)
            {
                mImageGraphic.DrawImage();
            }
            UIVertex vertTemp = new UIVertex();
            // For each link, grows a box over its vertices and starts a new box whenever a vertex
            // lies left of the current box, which marks a wrap to the next line. Links that start
            // past the generated vertices get no boxes.
            for (int i = 0; i < m_HrefInfos.Count; i++)
            {
                var info = m_HrefInfos[i];
                var boxes = info.boxes;
                boxes.Clear();
                if (info.startIndex >= toFill.currentVertCount)
                {
                    continue;
                }

                toFill.PopulateUIVertex(ref vertTemp, info.startIndex);
                var pos = vertTemp.position;
                var bounds = new Bounds(pos, Vector3.zero);
                for (var i1 = info.startIndex; i1 < info.endIndex; i1++)
                {
                    if (i1 >= toFill.currentVertCount)
                    {
                        break;
                    }

                    toFill.PopulateUIVertex(ref vertTemp, i1);
                    pos = vertTemp.position;
                    if (pos.x < bounds.min.x) 
                    {
                        boxes.Add(new Rect(bounds.min, bounds.size));
                        bounds = new Bounds(pos, Vector3.zero);
                    }
                    else
                    {
                        bounds.Encapsulate(pos); 
                    }
                }
                boxes.Add(new Rect(bounds.min, bounds.size));
            }
        }

        /// <summary>
        /// Builds a blue quad from start to end, raised by a fifth of the font size, and copies the
        /// other vertex attributes from the first four vertices of _VTUT.
        /// </summary>
        void AddUnderlineQuad(VertexHelper _VToFill, IList<UIVertex> _VTUT, Vector3 _VStartPos, Vector3 _VEndPos)
        {
            Vector3[] quadPos = new Vector3[4];
            quadPos[0] = _VStartPos;
            quadPos[1] = _VEndPos;
            quadPos[2] = _VEndPos + new Vector3(0, fontSize * 0.2f, 0);
            quadPos[3] = _VStartPos + new Vector3(0, fontSize * 0.2f, 0);

            for (int i = 0; i < 4; i++)
            {
                int tempVertsIndex = i & 3;
                m_TempVerts[tempVertsIndex] = _VTUT[i % 4];
                m_TempVerts[tempVertsIndex].color = Color.blue;
                m_TempVerts[tempVertsIndex].position = quadPos[i];

                if (tempVertsIndex == 3) _VToFill.AddUIVertexQuad(m_TempVerts);
            }
        }

        /// <summary>
        /// Write-only switch for whether y_Offset is applied to image corners.
        /// </summary>
        public bool UseOffset
        {
            set
            {
                bUseOffset = value;
            }
        }
        /// <summary>
        /// Places the current frame of each image at its tag's vertices. Positions are shifted by
        /// this text's world position minus the image drawer's.
        /// </summary>
        void CalcQuadTag(IList<UIVertex> verts)
        {
            mCurrImageTable.Clear();
            ImageAtlas mSpriteAsset = this.imageAtlas;
            Vector3 offset = Vector3.zero;
            if (mImageGraphic != null)
            {
                offset = transform.position - mImageGraphic.transform.position;
            }
            int vertCount = verts.Count;
            for (int i = 0; i < mImageMatchTable.Count; i++)
            {
                var tableIndex = mImageSerial[i];
                ImageTextTagInfo item = mImageMatchTable[i][tableIndex];
                ImageTextInfo info = new ImageTextInfo();

                info = new ImageTextInfo();


                // Fourth vertex of the tag's first character, e.g. 23 for a tag at position 5.
                // Tags whose vertices were not generated get no quad.
                int endIndex = (item.index + 1) * 4 - 1;
                if (endIndex >= vertCount)
                {
                    continue;
                }

                info.textpos = offset + verts[endIndex].position;
                info.vertices = new Vector3[4];
                // Corners are bottom-left, top-right, bottom-right, top-left relative to that
                // vertex. For example, 30 by 20 with y_Offset -5 gives (0,-5), (30,15), (30,-5),
                // (0,15).
                info.vertices[0] = new Vector3(0, bUseOffset ? y_Offset : 0, 0) + info.textpos;
                info.vertices[1] = new Vector3(item.size.x, bUseOffset ? item.size.y + y_Offset : item.size.y, 0) + info.textpos;
                info.vertices[2] = new Vector3(item.size.x, bUseOffset ? y_Offset : 0, 0) + info.textpos;
                info.vertices[3] = new Vector3(0, bUseOffset ? item.size.y + y_Offset : item.size.y, 0) + info.textpos;

                if (mSpriteAsset != null)
                {
                    // UVs are the sprite's pixel rectangle divided by the size of sprite 0's
                    // texture, using sprite 0's rectangle when the name is not found. For example,
                    // a 32 by 32 sprite at (32, 0) on a 128 by 128 texture spans u 0.25 to 0.5 and
                    // v 0 to 0.25.
                    Rect uvRect = mSpriteAsset.GetSpriteRect(0);
                    for (int j = 0; j < mSpriteAsset.spriteInfo.Length; j++)
                    {
                        if (item.name == mSpriteAsset.spriteInfo[j].SpriteName)
                        {
                            uvRect = mSpriteAsset.spriteInfo[j].spriteObj.rect;
                            break;
                        }
                    }
                    Texture tex = mSpriteAsset.GetSpriteTexture(0);
                    Vector2 texSize = new Vector2(tex.width, tex.height);
                    info.uv = new Vector2[4];
                    info.uv[0] = new Vector2(uvRect.x / texSize.x, uvRect.y / texSize.y);
                    info.uv[1] = new Vector2((uvRect.x + uvRect.width) / texSize.x, (uvRect.y + uvRect.height) / texSize.y);
                    info.uv[2] = new Vector2((uvRect.x + uvRect.width) / texSize.x, uvRect.y / texSize.y);
                    info.uv[3] = new Vector2(uvRect.x / texSize.x, (uvRect.y + uvRect.height) / texSize.y);
                }

                // Left as zeros; ImageGraphic.DrawImage fills in the indices.
                info.triangles = new int[6];
                mCurrImageTable.Add(info);

                // Recorded only when at least one image was placed.
                _OldVerts = verts;
            }
        }
        /// <summary>
        /// Steps every image to its next frame, wrapping to the first, e.g. 0, 1, 2, 0 for three
        /// frames. Then rebuilds the quads from the last layout; does nothing before an image has
        /// been placed.
        /// </summary>
        public void UpdateSpriteInfo()
        {
            if (_OldVerts == null)
            {
                return;
            }
            for (int i = 0; i < mImageMatchTable.Count; i++)
            {
                var tableIndex = mImageSerial[i];
                if (tableIndex + 1 >= mImageMatchTable[i].Length)
                {
                    mImageSerial[i] = 0;
                }
                else
                {
                    mImageSerial[i] = tableIndex + 1;
                }

            }
            CalcQuadTag(_OldVerts);
        }

        /// <summary>
        /// Hyperlink click event.
        /// </summary>
        public HrefClickEvent onHrefClick { get { return m_onHrefClick; } set { m_onHrefClick = value; } }

        public HrefClickNoneEvent onHrefClickNone { get { return m_onHrefClickNone; } set { m_onHrefClickNone = value; } }


        /// <summary>
        /// Removes link tags but keeps their text, and records each link's vertex range at four
        /// vertices per character. For example, with "Go " followed by a link whose text is here,
        /// startIndex is 3 × 4 = 12 and endIndex is (3 + 4 − 1) × 4 + 3 = 27. Non-breaking spaces
        /// become plain spaces.
        /// </summary>
        protected string GetOutputText()
        {
            // Works on a copy, so text set by a localisation key keeps its key.
            string source = text.Replace('\u00A0', ' ');
            s_TextBuilder.Length = 0;
            m_HrefInfos.Clear();
            int indexText = 0;
            foreach (Match match in s_HrefRegex.Matches(source))
            {
                s_TextBuilder.Append(source.Substring(indexText, match.Index - indexText));
                Group nameGroup = match.Groups[1];
                var hrefInfo = new HrefInfo
                {
                    startIndex = s_TextBuilder.Length * 4,
                    endIndex = (s_TextBuilder.Length + match.Groups[2].Length - 1) * 4 + 3,
                    name = nameGroup.Value,
                };
                m_HrefInfos.Add(hrefInfo);
                s_TextBuilder.Append(match.Groups[2].Value);
                indexText = match.Index + match.Length;
            }
            s_TextBuilder.Append(source.Substring(indexText, source.Length - indexText));
            return s_TextBuilder.ToString();
        }

        /// <summary>
        /// Converts the click to local coordinates and raises the link event for the first link
        /// whose box contains it; otherwise raises the no-link event.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            Vector2 lp;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out lp);
            foreach (var item in m_HrefInfos)
            {
                var boxes = item.boxes;
                for (var i = 0; i < boxes.Count; ++i)
                {
                    if (boxes[i].Contains(lp))
                    {
                        m_onHrefClick.Invoke(item.name, this);
                        return;
                    }
                }
            }

            m_onHrefClickNone.Invoke(this);
        }
    }

    /// <summary>
    /// One laid-out image: its anchor position and the four corners, UVs and six triangle indices
    /// that ImageGraphic copies into its mesh.
    /// </summary>
    [Serializable]//记录一个图片的信息
    public class ImageTextInfo
    {
        public Vector3 textpos;
        public Vector3[] vertices;
        public Vector2[] uv;
        public int[] triangles;
    }

    /// <summary>
    /// One sprite candidate for a quad tag: the tag's character index and length in the output
    /// text, the sprite name and the quad size.
    /// </summary>
    [Serializable]
    public class ImageTextTagInfo
    {
        public int index;

        public int Length;

        public string name = string.Empty;

        public Vector2 size = Vector2.zero;
    }
}
