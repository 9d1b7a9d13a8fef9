/*
 * Draws the inline images of a linked ImageText as a separate mesh handed straight to the canvas
 * renderer, while OnPopulateMesh yields an empty mesh. The texture is that of the first sprite in
 * the assigned atlas, and the material is the atlas material. ImageText lays out the image quads
 * in mCurrImageTable. Update calls DrawImage about every 0.15 seconds, and DrawImage first steps
 * each image to its next sprite, so tags that match several sprites animate. ImageText also calls
 * DrawImage each time it rebuilds its own mesh.
 */
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.UI.Extends
{
    [ExecuteInEditMode]
    public class ImageGraphic : MaskableGraphic 
    {
        protected Material mMaterial;
        public override Material defaultMaterial { get { return mMaterial != null ? mMaterial : UIGraphicExtension.s_defaultMaterial; } }

        bool bHasSetCall = false;
        ImageAtlas mImageAtlas;
        public ImageAtlas imageAtlas
        {
            get { return mImageAtlas; }
            // Setting the atlas also takes its material and texture; null clears both, so
            // defaultMaterial falls back to the shared one.
            set { mImageAtlas = value; mMaterial = mImageAtlas != null ? mImageAtlas.Material : null; ;SetTexture(mImageAtlas); }
        }
        protected override void Start()
        {
            base.Start();
        }
        Texture texture;
        public override Texture mainTexture
        {
            get
            {
                return texture;
            }
        }

        /// <summary>
        /// Uses the texture of the first sprite only, so the sprites drawn here are expected to
        /// share that texture. An empty atlas or a missing first sprite gives no texture.
        /// </summary>
        private void SetTexture(ImageAtlas imageAtlas)
        {
            if (imageAtlas == null || imageAtlas.spriteInfo.Length == 0)
            {
                texture = null; return;
            }
            var info = imageAtlas.spriteInfo[0];
            if (info.spriteObj == null)
            {
                texture = null;
                return;
            }
            texture = info.spriteObj.texture;
        }
        protected override void Awake()
        {
            SetTexture(mImageAtlas);
        }
        /// <summary>
        /// Left empty so that resizing the rect skips the base class's dirtying; the mesh here is
        /// rebuilt by DrawImage instead.
        /// </summary>
        protected override void OnRectTransformDimensionsChange()
        {

        }
        [System.NonSerialized]
        ImageText imageText;
        /// <summary>
        /// Binding resets the animation timer; unbinding drops the texture.
        /// </summary>
        public void SetImageText(ImageText imageText)
        {
            this.imageText = imageText;
            if (imageText != null)
            {
                SetTexture(mImageAtlas);
            }
            else
            {
                SetTexture(null);

            }
            fDeltaTime = 0;
        }

        float fDeltaTime = 0;


        /// <summary>
        /// Accumulates frame time and redraws once it exceeds 0.15 seconds, which at 60 frames per
        /// second is roughly every ninth or tenth frame.
        /// </summary>
        public void Update()
        {
            if (imageText == null||!imageText.enabled)
            {
                return;
            }
            fDeltaTime += Time.deltaTime;
            if (fDeltaTime > 0.15f)
            {
                DrawImage();
                fDeltaTime = 0;
            }

        }
        Mesh spriteMesh;
        List<Vector3> tempVertices = new List<Vector3>();
        List<Vector2> tempUv = new List<Vector2>();
        List<int> tempTriangles = new List<int>();
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            // Canvas rebuilds always produce an empty mesh here; geometry comes only from
            // DrawImage.
            toFill.Clear();
        }
        /// <summary>
        /// 绘制图像。
        /// </summary>
        public void DrawImage()
        {
            if (spriteMesh == null)
            {
                spriteMesh = new Mesh();
            }
            else
            {
                spriteMesh.Clear(); ;
            }
            tempVertices.Clear();
            tempUv.Clear();
            tempTriangles.Clear();
            if (canvasRenderer == null || imageText == null)
            {

                canvasRenderer.SetMesh(null); return;
            }

            // Advances each image's sprite before copying, so each call shows the next frame.
            imageText.UpdateSpriteInfo();
            List<ImageTextInfo> currTable = imageText.mCurrImageTable;

            for (int i = 0; i < currTable.Count; i++)
            {
                ImageTextInfo item = currTable[i];
                for (int j = 0; j < item.vertices.Length; j++)
                {
                    tempVertices.Add(item.vertices[j]);
                }
                for (int l = 0; l < item.uv.Length; l++)
                {
                    tempUv.Add(item.uv[l]);
                }
                for (int k = 0; k < item.triangles.Length; k++)
                {
                    tempTriangles.Add(item.triangles[k]);
                }
            }

            // Each image adds four vertices and six triangle entries, so the entries are rewritten
            // in blocks of six as indices into that image's vertices. Image j gets 4j, 4j+1, 4j+2,
            // 4j+1, 4j, 4j+3, e.g. 4, 5, 6, 5, 4, 7 for the second image. With ImageText's corner
            // order (bottom-left, top-right, bottom-right, top-left), these form two triangles
            // covering the rectangle.
            for (int i = 0; i < tempTriangles.Count; i++)
            {
                if (i % 6 == 0)
                {
                    int j = i / 6;
                    tempTriangles[i] = 0 + 4 * j;
                    tempTriangles[i + 1] = 1 + 4 * j;
                    tempTriangles[i + 2] = 2 + 4 * j;
                    tempTriangles[i + 3] = 1 + 4 * j;
                    tempTriangles[i + 4] = 0 + 4 * j;
                    tempTriangles[i + 5] = 3 + 4 * j;
                }
            }
            spriteMesh.SetVertices(tempVertices);
            spriteMesh.SetUVs(0, tempUv);
            spriteMesh.SetTriangles(tempTriangles, 0);
            canvasRenderer.SetMesh(spriteMesh);
            UpdateMaterial();
        }
        protected override void UpdateMaterial()
        {
            // Skips the material update while nothing has been drawn, including after a draw with
            // no ImageText bound.
            if (tempVertices.Count>0|| tempUv.Count>0|| tempTriangles.Count>0)
            {
                base.UpdateMaterial();
            }
        }
    }
}
