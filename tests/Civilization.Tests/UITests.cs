/*
 * Supplies the shared UI test setup and runs the extended controls with it. UIFixture writes small
 * PNGs, a font stub, three atlas prefabs and an English text table, points the engine at them and
 * clears the atlas cache. It then creates the launcher, an event system and a 1280 by 720 canvas
 * centred at (640,360). Tests build objects with UI, send pointer events with Pointer and Click,
 * step time with Frames and read what a graphic drew with Drawn. UITests covers buttons, toggles,
 * atlases, images, texts, meshes and sprite animation; UIEffectTests covers curve and delay
 * effects, the touch effect, coordinate helpers and view sounds.
 */
using System.Collections.Generic;
using System.IO;
using Civilization.Launch;
using Civilization.Launch.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extends;
using Xunit;

namespace Civilization.Tests
{
    /// <summary>
    /// UI controls driven as the engine drives them: pointer events through ExecuteEvents and a
    /// rebuild after each frame. Atlases are prefabs written under a fresh Assets folder and
    /// loaded through the launcher's asset hook.
    /// </summary>
    public abstract class UIFixture : EngineTest
    {
        /// <summary>
        /// Root of the written assets, under the engine's persistent folder.
        /// </summary>
        protected readonly string Assets;
        protected readonly RectTransform Canvas;

        protected UIFixture()
        {
            Assets = Path.Combine(Persistent, "Assets");
            // Every PNG is 32 by 16, the size the sprite animation test expects an image to take.
            foreach (string n in new[] { "nor", "sel", "press", "gold_1", "gold_2", "photo" }) WritePng(Assets + "/Resources/ui/" + n + ".png", 32, 16);
            File.WriteAllText(Assets + "/Resources/ui/font.ttf", "");
            // The Common atlas maps sprite names to PNG paths, so a sprite comes back named after
            // its file: UI_Common_Button2_Nor loads as nor.
            File.WriteAllText(Assets + "/Resources/Common.prefab.json", "{\"components\":[{\"$type\":\"UnityEngine.UI.Extends.ImageAtlas\",\"spriteInfo\":["
                + "{\"spriteObj\":\"ui/nor\",\"SpriteName\":\"UI_Common_Button2_Nor\"},{\"spriteObj\":\"ui/sel\",\"SpriteName\":\"UI_Common_Button2_Sel\"},"
                + "{\"spriteObj\":\"ui/press\",\"SpriteName\":\"btn_press\"},{\"spriteObj\":\"ui/gold_1\",\"SpriteName\":\"gold_1\"},{\"spriteObj\":\"ui/gold_2\",\"SpriteName\":\"gold_2\"}]}]}");
            File.WriteAllText(Assets + "/Resources/DefaultFont.prefab.json", "{\"components\":[{\"$type\":\"UnityEngine.UI.Extends.FontAtlas\",\"FontName\":\"DefaultFont\",\"font\":\"ui/font\"}]}");
            File.WriteAllText(Assets + "/Resources/Photos.prefab.json", "{\"components\":[{\"$type\":\"UnityEngine.UI.Extends.TextureAtlas\",\"spriteInfos\":[\"ui/photo\"]}]}");
            Directory.CreateDirectory(Assets + "/Resources/Local/Config");
            // Two keys: Hello, whose text has a link to shop, and Gold, whose text has a quad tag
            // for an inline icon.
            File.WriteAllText(Assets + "/Resources/Local/Config/English.txt", "Hello=Hello <a href=shop>shop</a> now\r\nGold=Gold <quad name=gold size=20 width=1 /> here\r\n");
            EngineHost.SetFolders(Assets, Persistent);
            // Clearing the atlas cache makes each test load atlases from the files it has just
            // written.
            AtlasManager.Instance.ClearAtlasDic();
            new GameObject("Launcher").AddComponent<Launcher>();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            GameObject canvas = new GameObject("Canvas");
            Canvas = canvas.AddComponent<RectTransform>() as RectTransform;
            Canvas.sizeDelta = new Vector2(1280, 720);
            // With the canvas centred at (640,360), a child with centre anchors at anchored (x,y)
            // sits at world (640 + x, 360 + y).
            Canvas.position = new Vector3(640, 360, 0);
            canvas.AddComponent<Canvas>();
        }

        protected GameObject UI(string name, Transform parent = null)
        {
            GameObject go = new GameObject(name);
            // Objects start inactive, so components added afterwards only run their setup when the
            // test activates them, with their fields already set.
            go.SetActive(false);
            go.AddComponent<RectTransform>();
            // Without a parent the object goes under the canvas; false keeps the local position
            // rather than the world one.
            go.transform.SetParent(parent != null ? parent : Canvas, false);
            return go;
        }

        protected static PointerEventData Pointer(Vector2 position)
        {
            // Left button and pointer 0 for every event.
            return new PointerEventData(EventSystem.current) { position = position, button = PointerEventData.InputButton.Left, pointerId = 0 };
        }

        protected static void Click(GameObject go)
        {
            // Down, up and click in that order, the sequence a real tap produces.
            PointerEventData data = Pointer(Vector2.zero);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
        }

        protected static Vector3[] Drawn(Graphic g)
        {
            // Vertices the graphic last sent to its canvas renderer; tests advance a frame first
            // so the rebuild has run.
            return g.canvasRenderer.mesh.vertices;
        }
    }

    public class UITests : UIFixture
    {
        [Fact]
        public void ButtonsReportClicksAndPresses()
        {
            GameObject go = UI("button");
            CImage image = go.AddComponent<CImage>();
            image.AtlasPath = "Common";
            image.SpriteName = "UI_Common_Button2_Nor";
            CButton button = go.AddComponent<CButton>();
            go.SetActive(true);
            // The sprite comes from the Common atlas and carries its file name.
            Assert.Equal("nor", image.sprite.name);
            List<CButton> clicked = new List<CButton>();
            button.OnCButtonClickEvent.AddListener(b => clicked.Add(b));
            button.transition = Selectable.Transition.ColorTint;
            ExecuteEvents.Execute(go, Pointer(Vector2.zero), ExecuteEvents.pointerDownHandler);
            // Ten frames of 0.02 s let the colour tint reach the pressed colour.
            Frames(10, 0.02f);
            Assert.Equal(button.colors.pressedColor, image.canvasRenderer.GetColor());
            Click(go);
            Assert.Equal(new[] { button }, clicked.ToArray());
            // A non-interactable button ignores clicks, so the list stays at one.
            button.interactable = false;
            Click(go);
            Assert.Single(clicked);

            CPressButton press = UI("press").AddComponent<CPressButton>();
            press.gameObject.SetActive(true);
            List<bool> pressed = new List<bool>();
            press.onPress.AddListener(pressed.Add);
            Click(press.gameObject);
            // onPress reports true on press and false on release.
            Assert.Equal(new[] { true, false }, pressed.ToArray());

            CPressTimeButton hold = UI("hold").AddComponent<CPressTimeButton>();
            hold.gameObject.SetActive(true);
            int downs = 0, holds = 0, ups = 0;
            hold.onClickDown.AddListener(() => downs++);
            hold.onPress.AddListener(() => holds++);
            hold.onCUp.AddListener(() => ups++);
            ExecuteEvents.Execute(hold.gameObject, Pointer(Vector2.zero), ExecuteEvents.pointerDownHandler);
            // Holding for 0.4 s gives one down, one press and one up; after a pointer exit the
            // same wait gives no second press.
            Frames(20, 0.02f);
            ExecuteEvents.Execute(hold.gameObject, Pointer(Vector2.zero), ExecuteEvents.pointerUpHandler);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { downs, holds, ups });
            ExecuteEvents.Execute(hold.gameObject, Pointer(Vector2.zero), ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(hold.gameObject, Pointer(Vector2.zero), ExecuteEvents.pointerExitHandler);
            Frames(20, 0.02f);
            Assert.Equal(1, holds);
        }

        [Fact]
        public void TogglesGroupsAndTabs()
        {
            GameObject groupGo = UI("group");
            CToggleGroup group = groupGo.AddComponent<CToggleGroup>();
            groupGo.SetActive(true);
            List<CToggle> toggles = new List<CToggle>();
            for (int i = 0; i < 2; i++)
            {
                GameObject go = UI("toggle" + i, groupGo.transform);
                CToggle t = go.AddComponent<CToggle>();
                t.graphic = UI("check", go.transform).AddComponent<Image>();
                t.group = group;
                go.SetActive(true);
                toggles.Add(t);
            }
            List<bool> changes = new List<bool>();
            toggles[0].onValueChanged.AddListener(t => changes.Add(t.isOn));
            // Clicking turns the first toggle on and shows its check graphic at full alpha.
            Click(toggles[0].gameObject);
            Assert.True(toggles[0].isOn);
            Assert.Equal(1f, toggles[0].graphic.canvasRenderer.GetAlpha());
            // Clicking the second turns the first off, so the first reports true and then false.
            Click(toggles[1].gameObject);
            Assert.False(toggles[0].isOn);
            Assert.True(toggles[1].isOn);
            Assert.Equal(new[] { true, false }, changes.ToArray());
            // A second click on the toggle that is on leaves it on.
            Click(toggles[1].gameObject);
            Assert.True(toggles[1].isOn);
            // Moving the toggle that is on to another group takes it out of the first.
            toggles[1].group = UI("other").AddComponent<CToggleGroup>();
            Assert.False(group.AnyTogglesOn());

            GameObject bar = UI("tabs");
            for (int i = 0; i < 3; i++)
            {
                GameObject tab = UI("tab" + i, bar.transform);
                CImage img = tab.AddComponent<CImage>();
                img.AtlasPath = "Common";
                tab.AddComponent<CButton>();
                tab.SetActive(true);
            }
            CustomToggleGroup tabs = bar.AddComponent<CustomToggleGroup>();
            bar.SetActive(true);
            List<int> selected = new List<int>();
            // The callback gets the index of the clicked tab; the chosen tab shows the sel sprite
            // and the others nor.
            tabs.Register(selected.Add);
            Click(bar.transform.GetChild(2).gameObject);
            Assert.Equal(new[] { 2 }, selected.ToArray());
            Assert.Equal("sel", bar.transform.GetChild(2).GetComponent<CImage>().overrideSprite.name);
            Assert.Equal("nor", bar.transform.GetChild(0).GetComponent<CImage>().overrideSprite.name);
            tabs.UseLimt = true;
            // With UseLimt on, a limit of 5 on three tabs is refused; after a limit of 2, only the
            // SetIndex(1) call reaches the callback, after the earlier 2.
            Assert.False(tabs.SetLimtCount(5));
            tabs.SetLimtCount(2);
            tabs.SetIndex(2);
            tabs.SetIndex(1);
            Assert.Equal(new[] { 2, 1 }, selected.ToArray());
        }

        [Fact]
        public void AtlasesLoadOnceAndAnswerLookups()
        {
            ImageAtlas atlas = AtlasManager.Instance.GetAtlas("Common");
            // A second request returns the cached atlas.
            Assert.Same(atlas, AtlasManager.Instance.GetAtlas("Common"));
            // Sprites are found by SpriteName and named after their file; unknown sprites and
            // atlases give null.
            Assert.Equal("press", AtlasManager.Instance.GetSprite("Common", "btn_press").name);
            Assert.Null(AtlasManager.Instance.GetSprite("Common", "missing"));
            Assert.Null(AtlasManager.Instance.GetAtlas("Missing"));
            // Each atlas has a grey and a normal material.
            Assert.True(atlas.GrayMaterial.IsGray());
            Assert.False(atlas.Material.IsGray());

            AtlasManager.Instance.ClearAtlasDic();
            ImageAtlas async = null;
            Civilization.Core.Var.VarStore mine = Civilization.Core.Var.VarStore.CreateVarStore(), back = null;
            // The async load passes the caller's store back unchanged and has finished when the
            // call returns, so it is checked at once.
            AtlasManager.Instance.GetAtlasAsync("Common", (a, vs) => { async = a; back = vs; }, mine);
            Assert.Same(mine, back);
            Assert.Equal("press", async.GetSprite("btn_press").name);

            // An unknown font name gives the DefaultFont atlas, whose font file is ui/font.
            Assert.Equal("font", AtlasManager.Instance.GetFont("Missing").font.name);
            TextureAtlas photos = null;
            // Texture atlases load the same way; the sprite is named after its file, and the async
            // result is the one GetTextureAtlas returns.
            AtlasManager.Instance.GetTextureAtlasAsync("Photos", (t, vs) => photos = t);
            Assert.Equal("photo", photos.GetSprite("photo").name);
            Assert.Same(photos, AtlasManager.Instance.GetTextureAtlas("Photos"));
        }

        [Fact]
        public void ImagesDrawTheirQuads()
        {
            GameObject go = UI("image");
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 50);
            CImage image = go.AddComponent<CImage>();
            go.SetActive(true);
            image.ChangeAtlasSprite("Common", "btn_press");
            Frames(1);
            Vector3[] quad = Drawn(image);
            // A 100 by 50 rect around a centre pivot gives corners at ±50 and ±25, listed
            // bottom-left, top-left, top-right, bottom-right.
            Assert.Equal(new[] { new Vector3(-50, -25, 0), new Vector3(-50, 25, 0), new Vector3(50, 25, 0), new Vector3(50, -25, 0) }, quad);
            // The renderer uses the sprite's texture.
            Assert.Same(image.overrideSprite.texture, image.canvasRenderer.texture);
            // SetGray swaps in the grey material.
            image.SetGray(true);
            Frames(1);
            Assert.True(image.canvasRenderer.GetMaterial().IsGray());
            Assert.True(image.Discrete());
            Assert.Null(image.overrideSprite);

            GameObject stateGo = UI("state");
            CStateImage state = stateGo.AddComponent<CStateImage>();
            // The JSON sets the atlas and a sprite for states 0 and 1; state 0 shows at start and
            // SetState(1) switches to the sel sprite.
            Civilization.Tests.Json.Fill(state, "{\"m_AtlasName\":\"Common\",\"m_States\":[{\"key\":0,\"spriteName\":\"UI_Common_Button2_Nor\"},{\"key\":1,\"spriteName\":\"UI_Common_Button2_Sel\"}]}");
            stateGo.SetActive(true);
            Assert.Equal(0, state.CurrentState);
            Assert.Equal("nor", state.overrideSprite.name);
            state.SetState(1);
            Assert.Equal("sel", state.overrideSprite.name);

            CPhotoImage photo = UI("photo").AddComponent<CPhotoImage>();
            photo.gameObject.SetActive(true);
            // Photo images take their sprite from a texture atlas by file name.
            photo.SetTexture("Photos", "photo");
            Assert.Equal("photo", photo.overrideSprite.name);

            CRawImage raw = UI("raw").AddComponent<CRawImage>();
            raw.texture = new Texture2D(4, 4);
            raw.gameObject.SetActive(true);
            Frames(1);
            // A raw image draws one quad of four vertices.
            Assert.Equal(4, Drawn(raw).Length);

            HoleImage hole = UI("hole").AddComponent<HoleImage>();
            hole.rectTransform.sizeDelta = new Vector2(1000, 500);
            hole.gameObject.SetActive(true);
            // A 200 by 100 hole at the centre of a 1000 by 500 rect spans x 400 to 600 of 1000 and
            // y 200 to 300 of 500, so _Circle is 0.4 to 0.6 on both axes.
            hole.SetHoleRect(Vector2.zero, 200, 100);
            Assert.Equal(new Vector4(0.4f, 0.4f, 0.6f, 0.6f), hole.material.GetVector("_Circle"));
            // The canvas centre (640,360) falls in the hole and is not a raycast hit; (100,100)
            // lies outside it and is.
            Assert.False(hole.IsRaycastLocationValid(new Vector2(640, 360), null));
            Assert.True(hole.IsRaycastLocationValid(new Vector2(100, 100), null));
        }

        [Fact]
        public void TextsFromKeysWithIconsAndLinks()
        {
            CText text = UI("text").AddComponent<CText>();
            text.gameObject.SetActive(true);
            text.text = "abc";
            Frames(1);
            // Three letters draw three quads of four vertices each.
            Assert.Equal(12, Drawn(text).Length);
            // The text picks up the default font without one being set.
            Assert.Equal("font", text.font.name);

            GameObject go = UI("rich");
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 100);
            ImageText rich = go.AddComponent<ImageText>();
            ImageGraphic icons = UI("icons", go.transform).AddComponent<ImageGraphic>();
            icons.gameObject.SetActive(true);
            // m_UIString holds a key; the English table turns Hello into the rich line with the
            // shop link.
            Civilization.Tests.Json.Fill(rich, "{\"m_UIString\":\"Hello\"}");
            go.SetActive(true);
            Assert.Equal("font", rich.font.name);
            string clicked = null;
            rich.onHrefClick.AddListener((name, t) => clicked = name);
            Frames(1);
            Assert.Equal("Hello", rich.UIString);
            Assert.Equal("Hello <a href=shop>shop</a> now", rich.text);
            Vector3[] verts = Drawn(rich);
            // 6 * 4 is the first vertex of the seventh glyph quad; vertices 0 and 2 of a quad are
            // opposite corners, so their average is its centre, which is turned into a screen
            // point for the click.
            Vector3 shopCenter = (verts[6 * 4] + verts[6 * 4 + 2]) * 0.5f;
            rich.OnPointerClick(Pointer(RectTransformUtility.WorldToScreenPoint(null, go.transform.TransformPoint(shopCenter))));
            Assert.Equal("shop", clicked);

            // With an atlas set, switching the key to Gold draws the quad tag's icon on the
            // ImageGraphic as one quad.
            rich.imageAtlas = AtlasManager.Instance.GetAtlas("Common");
            Civilization.Tests.Json.Fill(rich, "{\"m_UIString\":\"Gold\"}");
            rich.SetVerticesDirty();
            Frames(1);
            Assert.Equal(4, Drawn(icons).Length);
        }

        [Fact]
        public void MeshesAndLinesAsUI()
        {
            GameObject go = UI("mesh");
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            MeshFilter filter = go.AddComponent<MeshFilter>();
            Mesh mesh = new Mesh();
            mesh.vertices = new[] { new Vector3(-1, -1, 0), new Vector3(0, 1, 0), new Vector3(1, -1, 0) };
            mesh.uv = new[] { Vector2.zero, Vector2.up, Vector2.one };
            mesh.colors32 = new Color32[3];
            mesh.triangles = new[] { 0, 1, 2 };
            filter.sharedMesh = mesh;
            UIMeshRenderer ui = go.AddComponent<UIMeshRenderer>();
            go.SetActive(true);
            Frames(1);
            // The mesh spans -1 to 1 and is stretched over the 100 by 100 rect, so its points land
            // at ±50, and the plain MeshRenderer is disabled.
            Assert.Equal(new[] { new Vector3(-50, -50, 0), new Vector3(0, 50, 0), new Vector3(50, -50, 0) }, Drawn(ui));
            Assert.False(go.GetComponent<MeshRenderer>().enabled);
            // Turning Enable off draws nothing.
            ui.Enable = false;
            Frames(1);
            Assert.Empty(Drawn(ui));

            CLineRenderer line = UI("line").AddComponent<CLineRenderer>();
            line.gameObject.SetActive(true);
            line.SetSprite(AtlasManager.Instance.GetAtlas("Common"), "gold_1");
            line.Points = new[] { Vector2.zero, new Vector2(10, 0), new Vector2(10, 10) };
            Frames(1);
            // Three points make two segments of four vertices each.
            Assert.Equal(8, Drawn(line).Length);
            // The line uses the atlas's shared material.
            Assert.Same(AtlasManager.Instance.GetAtlas("Common").Material, line.material);
        }

        [Fact]
        public void SpriteAnimationOnRendererAndImage()
        {
            Sprite[] frames = { AtlasManager.Instance.GetSprite("Common", "gold_1"), AtlasManager.Instance.GetSprite("Common", "gold_2") };
            GameObject world = new GameObject("world");
            SpriteRenderer renderer = world.AddComponent<SpriteRenderer>();
            CSpriteAnimation a = world.AddComponent<CSpriteAnimation>();
            a.frames = frames;
            // A frame rate of 10 means 0.1 s per frame.
            a.framerate = 10;
            GameObject ui = UI("ui");
            Image image = ui.AddComponent<Image>();
            CSpriteAnimation b = ui.AddComponent<CSpriteAnimation>();
            b.frames = frames;
            b.framerate = 10;
            b.loop = false;
            ui.SetActive(true);
            // Two steps of 0.15 s move both animations to gold_2, and the image takes the 32 by 16
            // size of the sprite.
            Frames(1, 0.15f);
            Frames(1, 0.15f);
            Assert.Equal("gold_2", renderer.sprite.name);
            Assert.Equal("gold_2", image.sprite.name);
            Assert.Equal(new Vector2(32, 16), image.rectTransform.sizeDelta);
            // After two more steps the image still shows gold_2 and, with loop off, has stopped.
            Frames(2, 0.15f);
            Assert.Equal("gold_2", renderer.sprite.name);
            Assert.Equal("gold_2", image.sprite.name);
            Assert.False(b.isPlaying);
        }
    }
}

namespace Civilization.Tests
{
    public class UIEffectTests : UIFixture
    {
        /// <summary>
        /// Curve rising linearly from 0 to 1 over the effect's duration, scaled by the given factor
        /// and applied to the given property.
        /// </summary>
        private static NcCurveAnimation.NcInfoCurve Linear(NcCurveAnimation.NcInfoCurve.APPLY_TYPE type, float scale)
        {
            return new NcCurveAnimation.NcInfoCurve { m_ApplyType = type, m_fValueScale = scale, m_AniCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f) };
        }

        [Fact]
        public void CurveAndDelayedEffects()
        {
            GameObject go = UI("curve");
            go.AddComponent<MeshFilter>().sharedMesh = new Mesh();
            UIMeshRenderer ui = go.AddComponent<UIMeshRenderer>();
            NcUICurveAnimation curve = go.AddComponent<NcUICurveAnimation>();
            curve.m_fDelayTime = 0.2f;
            curve.m_fDurationTime = 1f;
            curve.m_CurveInfoList.Add(Linear(NcCurveAnimation.NcInfoCurve.APPLY_TYPE.POSITION, 10f));
            go.SetActive(true);
            // At 0.1 s, before the 0.2 s delay ends, the mesh is hidden; by 0.3 s it shows.
            Frames(5, 0.02f);
            Assert.False(ui.Enable);
            Frames(10, 0.02f);
            Assert.True(ui.Enable);
            // At 1.3 s the curve has finished and both x and y are about 10, the end value of 1
            // times the scale; by 1.4 s the object is deactivated.
            Frames(50, 0.02f);
            Assert.True(Mathf.Abs(go.transform.localPosition.x - 10f) < 0.5f);
            Assert.True(Mathf.Abs(go.transform.localPosition.y - 10f) < 0.5f);
            Frames(5, 0.02f);
            Assert.False(go.activeSelf);
            // ResetAnimation activates the object again and returns it to the start position.
            curve.ResetAnimation();
            Assert.True(go.activeSelf);
            Assert.Equal(Vector3.zero, go.transform.localPosition);

            GameObject holder = UI("delay");
            GameObject child = UI("child", holder.transform);
            child.SetActive(true);
            NcUIDelayActive delay = holder.AddComponent<NcUIDelayActive>();
            // The child is hidden as the holder activates and shown once 0.4 s have passed, beyond
            // the 0.3 s delay.
            delay.m_fDelayTime = 0.3f;
            holder.SetActive(true);
            Assert.False(child.activeSelf);
            Frames(20, 0.02f);
            Assert.True(child.activeSelf);
        }

        [Fact]
        public void TouchEffectReplaysAtTheTouch()
        {
            Directory.CreateDirectory(Assets + "/Resources/Local/Prefabs/UI");
            // The touch effect prefab is copied from the project's resources into the test folder.
            File.Copy(Root + "/Assets/Resources/Local/Prefabs/UI/ui_dianji.prefab.json", Assets + "/Resources/Local/Prefabs/UI/ui_dianji.prefab.json");
            GameObject cam = new GameObject("UICamera");
            cam.tag = "UICamera";
            new GameObject("touch").AddComponent<CameraTouchEffect>();
            // Two frames let the effect build its TouchEffect object, whose first child starts
            // inactive.
            Frames(2);
            Transform effect = GameObject.Find("TouchEffect").transform.GetChild(0);
            Assert.False(effect.gameObject.activeSelf);
            // A touch at (100,50) shows the effect at that anchored position and starts its
            // particles.
            InputHost.SetTouches(new Touch { position = new Vector2(100, 50) });
            Frames(1);
            InputHost.SetTouches();
            Assert.True(effect.gameObject.activeSelf);
            Assert.Equal(new Vector3(100, 50, 0), ((RectTransform)effect).anchoredPosition3D);
            Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);
            // After 0.4 s the effect's own child is active; a new touch restarts the effect and
            // that child turns inactive again.
            Frames(20, 0.02f);
            Assert.True(effect.GetChild(0).gameObject.activeSelf);
            InputHost.SetTouches(new Touch { position = new Vector2(100, 50) });
            Frames(1);
            InputHost.SetTouches();
            Assert.False(effect.GetChild(0).gameObject.activeSelf);
        }

        [Fact]
        public void CoordinatesAndViews()
        {
            Canvas overlay = Canvas.GetComponent<Canvas>();
            RectTransform panel = UI("panel").GetComponent<RectTransform>();
            panel.gameObject.SetActive(true);
            panel.anchoredPosition = new Vector2(100, 0);
            // The panel sits at world (740,360), so screen (100,0) is at (100 - 740, 0 - 360) =
            // (-640,-360) in its space.
            Assert.Equal(new Vector2(-640, -360), CoordinateHelp.ScreenPointToLocalPointInRectangle(panel, overlay, new Vector3(100, 0, 0)));
            // On this overlay canvas a UI position maps to the same screen point.
            Assert.Equal(new Vector2(5, 6), CoordinateHelp.UIPostionToScreenPoint(overlay, new Vector3(5, 6, 0)));
            // With no camera the helper returns zero.
            Assert.Equal(Vector2.zero, CoordinateHelp.ScreenPointToLocalPointInRectangle(panel, (Camera)null, Vector3.zero));

            GameObject main = new GameObject("Main Camera");
            main.tag = "MainCamera";
            Camera camera = main.AddComponent<Camera>();
            main.transform.position = new Vector3(0, 0, -10);
            // With the main camera at z -10 facing along +z, the world origin maps to about the
            // canvas origin.
            Vector2 center = CoordinateHelp.WorldToCanvasPoint(overlay, Vector3.zero);
            Assert.True((center - Vector2.zero).magnitude < 0.01f);

            string played = null;
            // PlaySound goes through the proxy's play hook with the given id.
            DelegateProxy.Instance.SetPlayUISound(id => played = id);
            UI("view").AddComponent<CView>().PlaySound("click");
            Assert.Equal("click", played);
        }
    }
}
