/*
 * Core runtime helpers are checked without loading assets: listener order and listener changes
 * during a dispatch, animation start and complete events, direction and byte-packing math in
 * MathTools, team data parsed from army JSON, and the ordered dictionary DictionaryEx.
 */
using System.Collections.Generic;
using Civilization.Core.Var;
using Civilization.Lanuch.Utils;
using Civilization.Launch.Define;
using Civilization.Launch.Event;
using Civilization.Launch.Native;
using Civilization.Launch.Tools;
using UnityEngine;
using Xunit;

namespace Civilization.Tests
{
    public class CoreTests : EngineTest
    {
        [Fact]
        public void BubbleEventsReachHandlersInOrderWithRewoundData()
        {
            EventDispatcher dispatcher = new EventDispatcher();
            List<string> seen = new List<string>();
            Civilization.Launch.Delegate.OnBubbleEventHandler second = e => seen.Add("2:" + ((BubbleEvent)e).data.GetString());
            Civilization.Launch.Delegate.OnBubbleEventHandler first = e =>
            {
                seen.Add("1:" + ((BubbleEvent)e).data.GetString());
                dispatcher.RemoveEventListener(7, second);
            };
            dispatcher.AddEventListener(7, first);
            // Adding first twice still calls it once per dispatch, as the first dispatch records a
            // single "1:" entry.
            dispatcher.AddEventListener(7, first);
            dispatcher.AddEventListener(7, second);
            VarStore data = VarStore.CreateVarStore();
            data.AddString("payload");
            // Both handlers and both dispatches read "payload" from the same store, so every read
            // starts again from the beginning of the data.
            Assert.True(dispatcher.DispatchEvent(new BubbleEvent(7, data)));
            // first removes second while the dispatch runs, yet second still runs in that
            // dispatch; the removal takes effect on the next one, which adds one entry and brings
            // the count to 3.
            Assert.Equal(new[] { "1:payload", "2:payload" }, seen.ToArray());
            Assert.True(dispatcher.DispatchEvent(new BubbleEvent(7, data)));
            Assert.Equal(3, seen.Count);
            dispatcher.RemoveEventListener(7, first);
            // With its only listener removed, type 7 still returns true, while type 8, never
            // registered, returns false.
            Assert.True(dispatcher.DispatchEvent(new BubbleEvent(7)));
            Assert.False(dispatcher.DispatchEvent(new BubbleEvent(8)));
        }

        [Fact]
        public void AnimationDispatcherRaisesStartAndComplete()
        {
            GameObject go = new GameObject("anim");
            AnimationDispatcher dispatcher = go.AddComponent<AnimationDispatcher>();
            List<int> seen = new List<int>();
            dispatcher.AddEventListener(93001, e => { seen.Add(e.type); Assert.Same(go, ((Civilization.Launch.Event.AnimationEvent)e).target); });
            dispatcher.AddEventListener(93002, e => seen.Add(e.type));
            dispatcher.DispatchAnimatorStart();
            dispatcher.DispatchAnimatorComplete();
            // The start call raises 93001 with the GameObject as target and the complete call
            // raises 93002, in that order.
            Assert.Equal(new[] { 93001, 93002 }, seen.ToArray());
            Object.DestroyImmediate(go);
            // Destroying the GameObject also clears the dispatcher's listeners.
            Assert.False(dispatcher.HasEventListener(93001));
        }

        [Fact]
        public void DirectionsAnglesAndPacking()
        {
            // The direction from the origin picks the animation: (1, 0) is Right, (0, 1) is Up and
            // (-1, -1) is Down_Left; for Get4Direction the larger x of (-5, 1) gives Left.
            Assert.Equal(GameDefine.Direction.Right, MathTools.GetAnimationRunByPos(Vector2.zero, new Vector2(1, 0)));
            Assert.Equal(GameDefine.Direction.Up, MathTools.GetAnimationRunByPos(Vector2.zero, new Vector2(0, 1)));
            Assert.Equal(GameDefine.Direction.Down_Left, MathTools.GetAnimationRunByPos(Vector2.zero, new Vector2(-1, -1)));
            Assert.Equal(GameDefine.Direction.Left, MathTools.Get4Direction(Vector3.zero, new Vector3(-5, 1, 0)));
            Assert.Equal(5f, MathTools.Distance2D(0, 0, 3, 4), 4);
            Assert.True(MathTools.Cube2CirIntersect(0, 0, 1, new Vector3(1.5f, 0, 0), 0.6f));
            sbyte a = 0, b = 0, c = 0, d = 0;
            // SpellInt packs four signed bytes into one int and SplitByte unpacks them in the same
            // order, negative values included.
            MathTools.SplitByte(MathTools.SpellInt(1, -2, 3, -4), ref a, ref b, ref c, ref d);
            Assert.Equal(new sbyte[] { 1, -2, 3, -4 }, new[] { a, b, c, d });
            Assert.True(GameDefine.QUATERNION_180 * Vector3.forward == Vector3.back);
        }

        [Fact]
        public void ArmyDataReadsTeamsFromJson()
        {
            string team = "{\"armyPos\":2,\"atk\":\"30\",\"def\":4,\"speed\":1.5,\"hit\":1,\"dodge\":2,\"crit\":3,\"soldierCount\":100,\"soldierType\":1,\"subSoldierType\":2,\"ammoAmount\":5,\"attackSpeedRemote\":6,\"attackRangeRemote\":7.5,\"commonAtkRemote\":8,\"attackSpeedMelee\":9,\"attackRangeMelee\":1.25,\"commonAtkMelee\":11,\"config\":1001}";
            ArmyData army = new ArmyData("{\"formation\":3,\"teams\":[" + team + ",{\"armyPos\":1}]}");
            Assert.Equal(3, army.formation);
            // The atk string "30" reads as 30 and config 1001 becomes hero ID "1001". Without an
            // index, GetTeamData hands out teams one after another, then null once they are used
            // up; index 0 returns the same first object.
            TeamData t = army.GetTeamData();
            Assert.Equal(30, t.atk);
            Assert.Equal(1.25f, t.attackRangeMelee);
            Assert.Equal("1001", t.heroId);
            Assert.Equal(1, army.GetTeamData().armyPos);
            Assert.Null(army.GetTeamData());
            Assert.Same(t, army.GetTeamData(0));

            // Without a "teams" key the list stays null.
            Assert.Null(new ArmyData("{\"formation\":1}").teams);
        }

        [Fact]
        public void DictionaryExKeepsOrderAndNoStrayKeys()
        {
            DictionaryEx<string, int> dict = new DictionaryEx<string, int>();
            dict.Add("b", 2);
            dict.Add("a", 1);
            Assert.Throws<System.ArgumentException>(() => dict.Add("a", 9));
            // mList keeps keys in insertion order and a duplicate Add throws.
            Assert.Equal(new[] { "b", "a" }, dict.mList.ToArray());
            dict["c"] = 3;
            dict["b"] = 20;
            // Setting a new key appends it, while setting an existing key changes its value in
            // place, so "b" stays at index 0 with 20.
            Assert.Equal("c", dict.GetKey(2));
            Assert.Equal(20, dict.GetValue(0));
            Assert.True(dict.Remove("b"));
            Assert.False(dict.Remove("b"));
            // Removing "b" shifts "a" to index 0; out-of-range indexes give the default 0 from
            // GetValue and false from GetTryValue.
            Assert.Equal(1, dict.GetValue(0));
            Assert.Equal(0, dict.GetValue(5));
            int v;
            Assert.False(dict.GetTryValue(-1, out v));
        }
    }
}
