/*
 * Tests drive NativeToolsEx through the whole lifecycle of a battle: native init and teardown,
 * loading the skill and formation tables, running a battle to its result, and the callbacks and
 * queries that report actors and teams. The constructor sets up logging and the native side, and
 * Dispose undoes both, so each test starts initialized. Every battle a test creates with
 * CrateBattleWar or CreateBattleBackgroundWar is released with BattleDestroy. Some results are
 * read back from the Battle.log and System.Log files under Persistent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Civilization.GameLogic.Scene.Fight;
using Civilization.Launch.Helpers;
using Civilization.Launch.Scene.Fight;
using UnityEngine;
using Xunit;

namespace Civilization.Tests
{
    public class BattleTests : EngineTest
    {
        /// <summary>
        /// The attacker has two teams, at army positions 3 and 5, and the defender has one, at 4.
        /// The callbacks therefore see three actors: ids 1 and 2 in camp 0, then id 3 in camp 1.
        /// </summary>
        private const string Attacker = "{\"formation\":1,\"teams\":[{\"armyPos\":3},{\"armyPos\":5}]}";
        private const string Defender = "{\"formation\":2,\"teams\":[{\"armyPos\":4}]}";

        public BattleTests()
        {
            LogHelper.Init();
            NativeToolsEx.InitNative();
            // The native side keeps the callbacks as function pointers: a collection must not free them.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Teardown runs in reverse of setup, and it also turns the battle log off, because one
        /// test switches it on.
        /// </summary>
        public override void Dispose()
        {
            NativeToolsEx.UnInitNative();
            NativeToolsEx.SetBattleLogEnable(false);
            LogHelper.Clear();
            base.Dispose();
        }

        [Fact]
        public void InitSendsTheLogPathAndUnInitUnregisters()
        {
            // With the battle log enabled, CrateBattleWar writes its creation line, with the seed
            // and terrain passed here, into Battle.log.
            NativeToolsEx.SetBattleLogEnable(true);
            IntPtr battle = NativeToolsEx.CrateBattleWar(new byte[8], 1, 0, "log");
            Assert.Contains("battle log created: seed 1 terrain 0", File.ReadAllText(Persistent + "/Battle.log"));
            // After UnInitNative, running past the 60000 ms at which a battle ends writes no end
            // line to System.Log. Registering a callback then throws, because the registrations
            // are gone.
            NativeToolsEx.UnInitNative();
            NativeToolsEx.Update(battle, 60000);
            Assert.DoesNotContain("battle log ended", ReadShared(Persistent + "/System.Log"));
            Assert.Throws<NullReferenceException>(() => NativeToolsEx.RegisterNativeActorCallBack(1, (p, s) => { }));
            NativeToolsEx.BattleDestroy(battle);
            // Re-initializing leaves the native side as the other tests expect it when Dispose
            // calls UnInitNative.
            NativeToolsEx.InitNative();
        }

        [Fact]
        public void TablesLoadOnceAndUnload()
        {
            // A null load before any table is loaded fails and leaves the flag clear. The same
            // call after a real load returns true, because a loaded table is not loaded again.
            Assert.False(NativeToolsEx.LoadSkillData(null, 0));
            Assert.False(NativeToolsEx.LoadSkillDataComplete);
            Assert.True(NativeToolsEx.LoadSkillData("skills", 6));
            Assert.True(NativeToolsEx.LoadFormationData("formations", 10));
            Assert.True(NativeToolsEx.LoadSkillData(null, 0));
            // Unloading clears the completion flags of both tables.
            NativeToolsEx.UnLoadBattleData();
            Assert.False(NativeToolsEx.LoadSkillDataComplete);
            Assert.False(NativeToolsEx.LoadFormationDataComplete);
        }

        [Fact]
        public void ABattleRunsToItsResult()
        {
            // Seed 9 and terrain 2 give bounds of 56 by 28. The report id r1 comes back in the
            // result.
            IntPtr battle = NativeToolsEx.CrateBattleWar(new byte[8], 9, 2, "r1");
            Assert.Equal(new Vector3(56, 28, 0), NativeToolsEx.GetBattleBounds(battle).size);
            Assert.True(NativeToolsEx.BattleWarInit(battle, Attacker, Defender));
            NativeToolsEx.BattlePassiveSkillStage(battle);
            NativeToolsEx.BattleCommandSkillStage(battle);
            // Two steps of 30000 ms: after the first, the battle is still running and its result
            // is empty. After the second, 60000 ms in total, it has ended with winner 2 and time
            // 60000.
            NativeToolsEx.Update(battle, 30000);
            Assert.False(NativeToolsEx.IsBattleEnd(battle));
            Assert.Equal(string.Empty, NativeToolsEx.GetBattleResult(battle));
            NativeToolsEx.Update(battle, 30000);
            Assert.True(NativeToolsEx.IsBattleEnd(battle));
            Assert.Equal(2, NativeToolsEx.GetBattleResultInt(battle));
            Assert.Equal("{\"reportId\":\"r1\",\"winner\":2,\"time\":60000}", NativeToolsEx.GetBattleResult(battle));
            NativeToolsEx.BattleDestroy(battle);

            // The background battle, with terrain 3, is 64 wide, not 56.
            IntPtr background = NativeToolsEx.CreateBattleBackgroundWar(new byte[8], 7, 3, "bg");
            Assert.Equal(64f, NativeToolsEx.GetBattleBounds(background).size.x);
            NativeToolsEx.BattleDestroy(background);
            Assert.Equal("battle-standin 1.0", NativeToolsEx.Version);
        }

        [Fact]
        public void MessagesReachTheirHandlersAndQueriesAnswer()
        {
            List<IntPtr> actors = new List<IntPtr>();
            List<string> teams = new List<string>();
            // Both callbacks are registered under key 1, and they collect the actor pointers and
            // the team description strings.
            NativeToolsEx.RegisterNativeActorCallBack(1, (p, s) => actors.Add(p));
            NativeToolsEx.RegisterNativeTeamCallBack(1, (p, s) => teams.Add(s));
            NativeToolsEx.SetDebugParam(false, true, true);
            IntPtr battle = NativeToolsEx.CrateBattleWar(new byte[8], 3, 0, "q");
            NativeToolsEx.BattleWarInit(battle, Attacker, Defender);
            Assert.Equal(3, actors.Count);
            Assert.Equal(new[] { "id=1;camp=0", "id=2;camp=0", "id=3;camp=1" }, teams.ToArray());

            ActorPos pos = new ActorPos();
            // In the expected positions, the army position is the z value and the camp sets the
            // side of x: id 2 at army position 5 is at (-10, 0, 5), and the defender at army
            // position 4 is at (10, 0, 4). Velocity is still zero before any update.
            Assert.True(NativeToolsEx.GetActorPos(actors[1], ref pos));
            Assert.Equal(new Vector3(-10, 0, 5), pos.position);
            Assert.True(NativeToolsEx.GetTeamPos(actors[2], ref pos));
            Assert.Equal(new Vector3(10, 0, 4), pos.position);
            Assert.True(NativeToolsEx.GetActorVelocity(actors[0], ref pos));
            Assert.Equal(Vector3.zero, pos.position);
            Assert.Equal(2, NativeToolsEx.GetActorID(actors[1]));
            Assert.Equal(1, NativeToolsEx.GetActorCamp(actors[2]));
            Assert.Equal(4, NativeToolsEx.GetArmyPos(actors[2]));
            Assert.Equal(0.5f, NativeToolsEx.GetActorRadius(actors[0]));

            // With the team callback unregistered, the list stays at three entries through the
            // whole run.
            NativeToolsEx.UnRegisterNativeTeamCallBack(1);
            NativeToolsEx.Update(battle, 60000);
            Assert.Equal(3, teams.Count);
            Assert.Contains("battle q ended: winner 2", ReadShared(Persistent + "/System.Log"));
            // After the debug flags are flipped, the next battle adds two actors rather than
            // three, so the count goes from 3 to 5.
            NativeToolsEx.SetDebugParam(true, false, false);
            IntPtr one = NativeToolsEx.CrateBattleWar(new byte[8], 3, 0, "one");
            NativeToolsEx.BattleWarInit(one, Attacker, Defender);
            Assert.Equal(5, actors.Count);
            NativeToolsEx.BattleDestroy(one);
            NativeToolsEx.BattleDestroy(battle);
        }
    }
}
