/*
 * Drives the list, drag and message controls through the UIFixture helpers. The controls covered
 * are a wheel-style LoopGrid that recycles its entries and centres a clicked one, and a card panel
 * that draws cells and elements from two ScrollRectPools. Drag and drop is tested through a
 * DragBaseLogic subclass and through the UGUIDalrador pair, followed by a talent node cell with
 * its line cell and a floating message item. Each test creates its objects inactive, wires their
 * references, then activates them so their components start with the wiring in place. Time only
 * moves through Frames, so every timed check depends on the step sizes passed there.
 */
using System.Collections.Generic;
using Civilization.Core.Var;
using Civilization.GameLogic.UI;
using Civilization.Lanuch.Serializer;
using Civilization.Lanuch.SystemText;
using Civilization.Launch.Binders;
using Civilization.Launch.Event;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extends;
using Xunit;

namespace Civilization.Tests
{
    public class ListTests : UIFixture
    {
        [Fact]
        public void WheelListPlacesReusesAndCentres()
        {
            // The view is a vertical-only scroll rect with Unrestricted movement, so the content
            // position set by hand later is not pulled back to the bounds.
            GameObject view = UI("view");
            ScrollRect scroll = view.AddComponent<ScrollRect>();
            scroll.horizontal = false;
            scroll.movementType = ScrollRect.MovementType.Unrestricted;
            GameObject content = UI("content", view.transform);
            scroll.content = content.GetComponent<RectTransform>();
            GameObject gridGo = UI("grid", content.transform);
            LoopGrid grid = gridGo.AddComponent<LoopGrid>();
            GameObject template = UI("item", gridGo.transform);
            // grid.mItem names the template entry; every entry in the grid's list reports the data
            // it shows through item.oData.
            grid.mItem = template.AddComponent<LoopGridItem>();
            grid.mScrollRect = scroll;
            view.SetActive(true);
            content.SetActive(true);
            gridGo.SetActive(true);
            List<object> data = new List<object>();
            for (int i = 0; i < 20; i++) data.Add(i);
            // Init comes before AddDataList; the second argument 5 is the data index placed at the
            // centre, which the next check confirms by its zero spreadPos.
            grid.Init();
            grid.AddDataList(data, 5);
            List<LoopGrid.LoopItemData> used = grid.GetCurrentTransList;
            Assert.True(used.Count > 3);
            LoopGridItem mid = used.Find(d => (int)d.item.oData == 5).item;
            Assert.Equal(Vector3.zero, used.Find(d => d.item == mid).spreadPos);
            // Neighbours sit 80 apart: index 4, one before the centre, is at y = 80, so earlier
            // indexes stack upward.
            Assert.Equal(new Vector3(0, 80, 0), used.Find(d => (int)d.item.oData == 4).spreadPos);
            // Keep the entry showing index 1 to see whether it is recycled after the scroll.
            LoopGridItem top = used.Find(d => (int)d.item.oData == 1).item;

            // 240 is three steps of 80, so the centre moves from index 5 to 8; with four entries
            // kept on each side, as index 1 at the top showed before, the shown indexes become 8 -
            // 4 to 8 + 4, that is 4 to 12.
            scroll.content.anchoredPosition = new Vector2(0, 240);
            // Two frames let the grid react to the content move before the list is read.
            Frames(2);
            Assert.Equal(new object[] { 4, 5, 6, 7, 8, 9, 10, 11, 12 }, grid.GetCurrentTransList.ConvertAll(d => d.item.oData));
            // The entry that showed index 1 has scrolled off the top and now shows 12, so entries
            // are reused rather than created.
            Assert.Equal(12, top.oData);

            List<string> events = new List<string>();
            // The last shown entry, index 12, is off centre; clicking it with bOpenClickMoveToMid
            // on should move it to the middle.
            LoopGridItem other = grid.GetCurrentTransList[grid.GetCurrentTransList.Count - 1].item;
            other.onDown = i => events.Add("down");
            other.onUp = i => events.Add("up");
            grid.bOpenClickMoveToMid = true;
            grid.ClickMoveStopCall = i => events.Add("centred " + i.oData);
            Click(other.gameObject);
            // Twenty frames of 0.02 s give the move 0.4 s to finish before ClickMoveStopCall is
            // expected.
            Frames(20, 0.02f);
            Assert.Equal("down", events[0]);
            Assert.Equal("up", events[1]);
            // Only the presence of a centred message is checked, not which index it names.
            Assert.Contains(events, e => e.StartsWith("centred"));

            // New data replaces the entries instead of adding to them.
            int shown = grid.GetCurrentTransList.Count;
            grid.AddDataList(data, 5);
            Assert.Equal(shown, grid.GetCurrentTransList.Count);
        }

        /// <summary>
        /// Minimal cell that keeps the value it is given and counts Init calls, so the test can
        /// tell whether a pooled cell is initialised again when reused.
        /// </summary>
        public class Card : ScrollCellBase
        {
            public object Value;
            public int Inits;
            public override void Init() { Inits++; }
            public override void SetData(object value) { Value = value; }
        }

        [Fact]
        public void CardCarouselFillsFromThePoolAndReturns()
        {
            GameObject viewGo = UI("viewport");
            RectTransform viewport = viewGo.GetComponent<RectTransform>();
            // A 400 by 200 viewport with 100 by 100 cells cannot show all eight values, which the
            // count check below relies on.
            viewport.sizeDelta = new Vector2(400, 200);
            CScrollRect scroll = viewGo.AddComponent<CScrollRect>();
            scroll.movementType = ScrollRect.MovementType.Unrestricted;
            GameObject cellPrefab = UI("cell");
            cellPrefab.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            GameObject elementPrefab = UI("element");
            elementPrefab.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            // Each element carries a drag child with a ScrollDrag, and the sideways drag below
            // goes through it to move the list.
            Element element = elementPrefab.AddComponent<Element>();
            element.drag = UI("drag", elementPrefab.transform);
            element.drag.AddComponent<ScrollDrag>();
            element.drag.SetActive(true);
            // Two pools: cells supplies the cell objects that carry Card, elements supplies the
            // Element objects the group lays out and names by index.
            ScrollRectPool cells = new GameObject("cells").AddComponent<ScrollRectPool>();
            cells.poolObjectPrefab = cellPrefab;
            ScrollRectPool elements = new GameObject("elements").AddComponent<ScrollRectPool>();
            elements.poolObjectPrefab = elementPrefab;

            GameObject groupGo = UI("group", viewport);
            CHorizontalCardLayoutGroup group = groupGo.AddComponent<CHorizontalCardLayoutGroup>();
            group.PrefabPool = cells;
            group.ElementPool = elements;
            group.viewPort = viewport;
            group.scrollRect = scroll;
            scroll.content = groupGo.GetComponent<RectTransform>();
            viewGo.SetActive(true);
            groupGo.SetActive(true);
            // SetCellClass picks the component the cells carry, here Card, which is what
            // GetComponentsInChildren finds below.
            group.SetCellClass<Card>();
            System.Collections.ArrayList values = new System.Collections.ArrayList { "a", "b", "c", "d", "e", "f", "g", "h" };
            // Values are given first, then RefreshCells builds the visible cells from them.
            group.SetObjectsToFill(values);
            group.RefreshCells();
            List<Card> shown = new List<Card>(groupGo.GetComponentsInChildren<Card>());
            Assert.True(shown.Count > 0 && shown.Count < values.Count);
            Assert.Equal("a", shown[0].Value);
            // Every shown card was initialised exactly once.
            Assert.All(shown, c => Assert.Equal(1, c.Inits));
            // Elements are named by their index, so Find("0") is the element holding value a.
            Element a = group.transform.Find("0").GetComponent<Element>();
            // The drag starts at x 400 and ends at 500, a move of 100 to the right, which is where
            // the content ends up.
            PointerEventData sideways = Pointer(new Vector2(400, 400));
            sideways.delta = new Vector2(10, 0);
            ExecuteEvents.Execute(a.drag, sideways, ExecuteEvents.beginDragHandler);
            sideways.position = new Vector2(500, 400);
            ExecuteEvents.Execute(a.drag, sideways, ExecuteEvents.dragHandler);
            ExecuteEvents.Execute(a.drag, sideways, ExecuteEvents.endDragHandler);
            Assert.Equal(100f, scroll.content.anchoredPosition.x);
            // The panel lays the cards out again as the list moves. The first card is now 100 right
            // of the centre: its curve value is (200 + 100) / 400 = 0.75, so the second starts at 75.
            group.CalculateLayout();
            Assert.Equal(75f, group.transform.Find("1").GetComponent<Element>().anchoredPosition.x, 3);
            Assert.Equal("c", shown[2].Value);
            // The card for c now sits under the cell pool's transform while still holding its
            // value.
            Assert.Same(cells.transform, shown[2].transform.parent);

            // ClearCells takes every card out of the group but leaves them in the pool, and the
            // next refresh reuses them without calling Init a second time.
            group.ClearCells();
            Assert.Empty(groupGo.GetComponentsInChildren<Card>());
            Assert.True(cells.transform.childCount > 0);
            group.RefreshCells();
            Assert.All(groupGo.GetComponentsInChildren<Card>(), c => Assert.Equal(1, c.Inits));
        }

        /// <summary>
        /// DragBaseLogic subclass that allows every drag and records begin, drop and end, naming
        /// the drop handler or none; Clone exposes the copy the base class makes at drag start.
        /// </summary>
        private class CopyLogic : DragBaseLogic
        {
            public readonly List<string> Events = new List<string>();
            public GameObject Clone { get { return cloneObj; } }
            protected override bool IsBeginDrag(GameObject dragObj) { return true; }
            protected override void DragBeginInit(GameObject clone) { Events.Add("begin"); }
            public override void OnDrop(DropHandler dropHandler) { Events.Add("drop " + dropHandler.name); }
            public override void OnEndDrag(DropHandler dropHandler) { Events.Add("end " + (dropHandler != null ? dropHandler.name : "none")); }
        }

        [Fact]
        public void DragAndDropToATarget()
        {
            GameObject source = UI("source");
            DragHandler drag = source.AddComponent<DragHandler>();
            CopyLogic logic = new CopyLogic();
            GameObject prefab = UI("copy");
            // Init hands the logic the prefab it copies when a drag begins.
            logic.Init(prefab);
            drag.Logic = logic;
            GameObject target = UI("target");
            target.AddComponent<GeneralDropHandler>();
            source.SetActive(true);
            target.SetActive(true);

            PointerEventData data = Pointer(new Vector2(700, 400));
            data.pointerDrag = source;
            ExecuteEvents.Execute(source, data, ExecuteEvents.beginDragHandler);
            ExecuteEvents.Execute(source, data, ExecuteEvents.dragHandler);
            // The copy follows the pointer to its screen position.
            Assert.Equal(new Vector3(700, 400, 0), logic.Clone.transform.position);
            // The copy stops blocking raycasts while dragged, so the object under the pointer can
            // receive the drop.
            Assert.False(logic.Clone.GetComponent<CanvasGroup>().blocksRaycasts);
            // pointerEnter names the target, which the drop and end events then report by name.
            data.pointerEnter = target;
            ExecuteEvents.Execute(target, data, ExecuteEvents.dropHandler);
            ExecuteEvents.Execute(source, data, ExecuteEvents.endDragHandler);
            // A completed drop gives begin, then drop, then end with the same target.
            Assert.Equal(new[] { "begin", "drop target", "end target" }, logic.Events.ToArray());

            ExecuteEvents.Execute(source, data, ExecuteEvents.beginDragHandler);
            // This drag gets no drop: the mouse is held for one frame and released, and the last
            // event is an end with no handler.
            InputHost.SetMouseButton(0, true);
            Frames(1);
            InputHost.SetMouseButton(0, false);
            Assert.Equal("end none", logic.Events[logic.Events.Count - 1]);

            DragImage image = UI("dragimage").AddComponent<DragImage>();
            image.gameObject.SetActive(true);
            Vector2 over = Vector2.zero;
            // DragImage reports the drag position through SetOnDragOverHandler; the mouse position
            // is set to match the event's.
            image.SetOnDragOverHandler = p => over = p;
            InputHost.SetMousePosition(new Vector3(5, 6, 0));
            ExecuteEvents.Execute(image.gameObject, Pointer(new Vector2(5, 6)), ExecuteEvents.dragHandler);
            Assert.Equal(new Vector2(5, 6), over);
        }

        [Fact]
        public void ListItemDragsOutOrScrollsItsList()
        {
            GameObject view = UI("view");
            // The 200-wide view over 1200-wide content leaves room to scroll either way from the
            // middle position set below.
            view.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 100);
            LoopScrollRect scroll = view.AddComponent<LoopScrollRect>();
            GameObject content = UI("content", view.transform);
            content.GetComponent<RectTransform>().sizeDelta = new Vector2(1200, 100);
            scroll.content = content.GetComponent<RectTransform>();
            GameObject item = UI("item", content.transform);
            UGUIDalradorDrag drag = item.AddComponent<UGUIDalradorDrag>();
            drag.scroll = scroll;
            GameObject icon = UI("icon");
            drag.objClone = icon;
            GameObject slot = UI("slot");
            UGUIDalradorDrop drop = slot.AddComponent<UGUIDalradorDrop>();
            Image highlight = slot.AddComponent<Image>();
            drop.containerImage = highlight;
            drop.receivingImage = highlight;
            view.SetActive(true); content.SetActive(true); item.SetActive(true); slot.SetActive(true);
            EventSystem.current.SetSelectedGameObject(item);
            scroll.horizontalNormalizedPosition = 0.5f;

            // First gesture: the pointer goes down at x 500 and the drag begins 200 to the left at
            // the same height, a sideways move that the item hands to its list, so bMoveing is set
            // and the list scrolls.
            InputHost.SetMousePosition(new Vector3(500, 300, 0));
            ExecuteEvents.Execute(item, Pointer(new Vector2(500, 300)), ExecuteEvents.pointerDownHandler);
            InputHost.SetMousePosition(new Vector3(300, 300, 0));
            PointerEventData sideways = Pointer(new Vector2(300, 300));
            ExecuteEvents.Execute(item, sideways, ExecuteEvents.beginDragHandler);
            Assert.True(drag.bMoveing);
            // Only the direction is checked: the normalized position rises above 0.5.
            Assert.True(scroll.horizontalNormalizedPosition > 0.5f);
            ExecuteEvents.Execute(item, sideways, ExecuteEvents.endDragHandler);

            // Second gesture: a move of 200 straight up, which drags the item out instead; the
            // icon clone shows at the pointer and bMoveing stays false.
            InputHost.SetMousePosition(new Vector3(300, 300, 0));
            ExecuteEvents.Execute(item, Pointer(new Vector2(300, 300)), ExecuteEvents.pointerDownHandler);
            InputHost.SetMousePosition(new Vector3(300, 500, 0));
            PointerEventData upward = Pointer(new Vector2(300, 500));
            upward.pointerEnter = slot;
            upward.pointerDrag = item;
            ExecuteEvents.Execute(item, upward, ExecuteEvents.beginDragHandler);
            Assert.False(drag.bMoveing);
            Assert.True(icon.activeSelf);
            Assert.Equal(new Vector3(300, 500, 0), icon.transform.position);
            Color before = highlight.color;
            // Entering the slot changes the highlight colour and leaving restores it.
            ExecuteEvents.Execute(slot, upward, ExecuteEvents.pointerEnterHandler);
            Assert.NotEqual(before, highlight.color);
            GameObject dropped = null;
            // OnDropCallBack receives the slot as the target.
            drop.OnDropCallBack = (d, target) => dropped = target;
            ExecuteEvents.Execute(slot, upward, ExecuteEvents.dropHandler);
            ExecuteEvents.Execute(slot, upward, ExecuteEvents.pointerExitHandler);
            Assert.Equal(before, highlight.color);
            // Ending the drag hides the icon again.
            ExecuteEvents.Execute(item, upward, ExecuteEvents.endDragHandler);
            Assert.False(icon.activeSelf);
            Assert.Same(slot, dropped);
        }

        [Fact]
        public void TalentNodeShowsPointsAndRaisesEvents()
        {
            GameObject cellGo = UI("cell");
            // The Chosen, Frame and Icon children each get a CImage from the Common atlas, and the
            // Points/CText label is added, all before TalentPointCell is added and Init is called.
            foreach (string part in new[] { "Chosen", "Frame", "Icon" })
            {
                GameObject child = UI(part, cellGo.transform);
                CImage image = child.AddComponent<CImage>();
                image.AtlasPath = "Common";
                image.SpriteName = "UI_Common_Button2_Nor";
                child.SetActive(true);
            }
            cellGo.transform.Find("Icon").gameObject.AddComponent<CButton>();
            GameObject points = UI("Points", cellGo.transform);
            GameObject label = UI("CText", points.transform);
            label.AddComponent<CText>();
            points.SetActive(true); label.SetActive(true);
            TalentPointCell cell = cellGo.AddComponent<TalentPointCell>();
            cellGo.SetActive(true);
            cell.Init();
            cell.PointID = 7;
            // Two levels with current levels 0 and 1 out of a maximum of 3 are filled from JSON.
            List<PointPropInfo> levels = new List<PointPropInfo>();
            for (int i = 0; i < 2; i++)
            {
                PointPropInfo info = new PointPropInfo();
                Json.Fill(info, "{\"mCurLevel\":" + i + ",\"mMaxLevel\":3,\"mPointIcon\":\"gold_1\"}");
                levels.Add(info);
            }
            cell.SetData(levels);
            CImage frame = cellGo.transform.Find("Frame").GetComponent<CImage>();
            CImage icon = cellGo.transform.Find("Icon").GetComponent<CImage>();
            // Before Activate the icon and frame use grey materials and the frame shows
            // HeroTalentTree015.
            Assert.True(icon.material.IsGray());
            Assert.True(frame.material.IsGray());
            Assert.Equal("HeroTalentTree015", frame.CurName);

            List<string> events = new List<string>();
            // The points event data is read twice in a row, giving the point ID and then the new
            // value, as the expected "points 7 1" shows; the click event carries the cell itself.
            cell.AddEventListener(TalentPointCell.ON_POINTS_CHANGE, e => { VarStore d = ((BubbleEvent)e).data; events.Add("points " + d.GetObject() + " " + d.GetObject()); });
            cell.AddEventListener(TalentPointCell.ON_CLICK, e => events.Add("click " + (((BubbleEvent)e).data.GetObject() == cell)));
            cell.Activate();
            // After Activate, a value of 1 of 3 removes the grey and switches the frame to
            // HeroTalentTree016; reaching 3, the maximum level, switches it to HeroTalentTree017.
            cell.SetValue(1, "1/3");
            Assert.False(frame.material.IsGray());
            Assert.False(icon.material.IsGray());
            Assert.Equal("HeroTalentTree016", frame.CurName);
            Assert.Equal("1/3", cell.CurrentPointStr);
            cell.SetValue(3, "3/3");
            Assert.Equal("HeroTalentTree017", frame.CurName);
            // Each SetValue raised one points event before the click raised its own.
            Click(icon.gameObject);
            Assert.Equal(new[] { "points 7 1", "points 7 3", "click True" }, events.ToArray());
            cell.Chosen = true;
            Assert.True(cellGo.transform.Find("Chosen").gameObject.activeSelf);

            GameObject lineGo = UI("lines");
            PrefixLineCell lines = lineGo.AddComponent<PrefixLineCell>();
            CStateImage line = UI("line", lineGo.transform).AddComponent<CStateImage>();
            Json.Fill(line, "{\"m_AtlasName\":\"Common\",\"m_States\":[{\"key\":0,\"spriteName\":\"UI_Common_Button2_Nor\"},{\"key\":1,\"spriteName\":\"UI_Common_Button2_Sel\"}]}");
            line.gameObject.SetActive(true);
            lines.lines = new List<CStateImage> { line };
            lineGo.SetActive(true);
            Frames(1);
            // Active puts every line in state 1, and clearing it returns them to state 0.
            lines.Active = true;
            Assert.Equal(1, line.CurrentState);
            lines.Active = false;
            Assert.Equal(0, line.CurrentState);
        }

        [Fact]
        public void FloatingMessagesStackFadeAndFinish()
        {
            GameObject go = UI("toast");
            SystemTextItem item = go.AddComponent<SystemTextItem>();
            // Linear curves from 0 to 1 make position and colour progress in step with elapsed
            // time; Time is 1 s and Delay 0.5 s.
            item.posCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
            item.colorCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
            item.Time = 1f;
            item.Delay = 0.5f;
            GameObject textGo = UI("Text", go.transform);
            CText text = textGo.AddComponent<CText>();
            textGo.SetActive(true);
            go.SetActive(true);
            Frames(1);
            int finished = 0;
            VarStore store = VarStore.CreateVarStore();
            store.AddString("Level up!");
            // Init takes the message from the store and sizes the item to the text's preferred
            // width plus 120, by a height of 48.
            item.Init(store);
            // OnFinish counts completions.
            item.OnFinish = vs => finished++;
            Assert.Equal("Level up!", text.text);
            Assert.Equal(new Vector2(text.preferredWidth + 120, 48), go.GetComponent<RectTransform>().sizeDelta);
            // Index 0 held for 0.3 s gives a scale of 1.2.
            item.Index = 0;
            Frames(15, 0.02f);
            Assert.True(go.transform.localScale == Vector3.one * 1.2f);
            // Index 2 then moves the item to y 102.
            item.Index = 2;
            Frames(15, 0.02f);
            Assert.True(go.transform.localPosition == new Vector3(0, 102, 0));
            // 0.6 s in: 0.1 s into the 0.5 s fade after the delay.
            Assert.Equal(0.8f, text.color.a, 2);
            // By 1.0 s the item has not finished and by 1.6 s it has; Delay plus Time is 1.5 s,
            // inside that window.
            Frames(20, 0.02f);
            Assert.Equal(0, finished);
            Frames(30, 0.02f);
            Assert.Equal(1, finished);
            // On finish the Index is reset to -1 and the text emptied.
            Assert.Equal(-1, item.Index);
            Assert.Equal(string.Empty, text.text);
        }
    }
}
