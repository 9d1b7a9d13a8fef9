/*
 * Config tables are written as JSON asset files, loaded through
 * DelegateProxy.Instance.OnLoadAsset, and then queried, so each assertion checks how a serializer
 * looks up, filters or derives values from its rows. The constructor must run before any load: it
 * builds Resources/Config inside this test's persistent folder, points the engine host there and
 * creates the Launcher the load hook needs. Besides whole tables, the tests parse compound cell
 * strings directly, check what Destroy leaves behind, read split-file manifests and drive the user
 * queue of an army point.
 */
using System.IO;
using Civilization.Lanuch.Serializer;
using Civilization.Lanuch.Utils;
using Civilization.Launch;
using Civilization.Launch.Utils;
using UnityEngine;
using Xunit;

namespace Civilization.Tests
{
    /// <summary>
    /// Tables are assets: each test writes the JSON of a table under a fresh Assets folder and
    /// loads it through the launcher's asset hook, as the game does.
    /// </summary>
    public class ConfigTableTests : EngineTest
    {
        /// <summary>
        /// Assets root inside this test's own persistent folder, so tables written by one test are
        /// never seen by another or mixed with the repository's assets.
        /// </summary>
        private readonly string mAssets;

        public ConfigTableTests()
        {
            mAssets = Path.Combine(Persistent, "Assets");
            Directory.CreateDirectory(mAssets + "/Resources/Config");
            // Replaces the folders the base constructor set, so asset loads now resolve under
            // mAssets.
            EngineHost.SetFolders(mAssets, Persistent);
            // A DelegateProxy made without a Launcher returns null from OnLoadAsset, so Load
            // depends on this object existing.
            new GameObject("Launcher").AddComponent<Launcher>();
        }

        /// <summary>
        /// rows is the inside of a JSON object without braces; it is wrapped with a $type member
        /// naming T so the loader knows which class to create.
        /// Load&lt;EffectSerializer&gt;(EffectSerializer.FileName, rows) writes
        /// Resources/Config/&lt;FileName&gt;.asset.json and loads "Config/&lt;FileName&gt;", the
        /// path relative to Resources without extension. The cast throws if the hook returns
        /// another type.
        /// </summary>
        private T Load<T>(string fileName, string rows) where T : Object
        {
            File.WriteAllText(mAssets + "/Resources/Config/" + fileName + ".asset.json", "{\"$type\":\"" + typeof(T).FullName + "\"," + rows + "}");
            return (T)DelegateProxy.Instance.OnLoadAsset("Config/" + fileName, null);
        }

        [Fact]
        public void RowsByPositionIdAndTwoKeys()
        {
            // The rows carry a level field, but lookup is by zero-based row position: index 1 is
            // the second row with durability "250", while 2 (past the end) and -1 both give null
            // instead of throwing.
            WallDetailSerializer wall = Load<WallDetailSerializer>(WallDetailSerializer.FileName, "\"mArrays\":[{\"level\":1,\"durability\":\"100\"},{\"level\":2,\"durability\":\"250\"}]");
            Assert.Equal(2, wall.Count);
            Assert.Equal("250", wall.GetWallDetailInfo(1).Durability);
            Assert.Null(wall.GetWallDetailInfo(2));
            Assert.Null(wall.GetWallDetailInfo(-1));

            // Both rows use ID 5 and the first one wins; the nested mScale object becomes the
            // Vector3 (1, 2, 3).
            EffectSerializer effect = Load<EffectSerializer>(EffectSerializer.FileName, "\"mArrays\":[{\"mID\":5,\"mEffectName\":\"first\",\"mScale\":{\"x\":1,\"y\":2,\"z\":3}},{\"mID\":5,\"mEffectName\":\"second\"}]");
            Assert.Equal("first", effect.GetEffectInfo(5).EffectName);
            Assert.Equal(new Vector3(1, 2, 3), effect.GetEffectInfo(5).Scale);
            Assert.Null(effect.GetEffectInfo(6));

            FortConfigSerializer fort = Load<FortConfigSerializer>(FortConfigSerializer.FileName, "\"mArrays\":[{\"mID\":1,\"mType\":1,\"mLevel\":1},{\"mID\":2,\"mType\":1,\"mLevel\":3},{\"mID\":3,\"mType\":2,\"mLevel\":1}]");
            // The only row with type 1 and level 3 is ID 2, so the pair (1, 3) resolves to it; the
            // max level for type 1 is 3, from its rows at levels 1 and 3, and the type 2 row is
            // ignored.
            Assert.Equal(2, fort.GetInfoByLevelAndType(1, 3).ID);
            Assert.Equal(3, fort.GetMaxLevelbyType(1));

            RecruitingRedifSerializer redif = Load<RecruitingRedifSerializer>(RecruitingRedifSerializer.FileName, "\"mArrays\":[{\"mRedifType\":2,\"mLevel\":3},{\"mRedifType\":3,\"mLevel\":2}]");
            // The pair (3, 2) matches the type 3 row at level 2; (2, 2) gives null because the
            // type 2 row is at level 3.
            Assert.Equal(3, redif.GetRecruitingredifInfo(3, 2).RedifType);
            Assert.Null(redif.GetRecruitingredifInfo(2, 2));

            ResourcesBlockSerializer block = Load<ResourcesBlockSerializer>(ResourcesBlockSerializer.FileName, "\"mArrays\":[{\"mID\":7,\"mResType\":1,\"mResLevel\":2,\"mRemark\":\"Wood 2\",\"mOccupyCard\":\"c7\"}]");
            // A missing type and level pair gives an empty string, not null; GetRscByCard finds
            // the row by its mOccupyCard value.
            Assert.Equal("Wood 2", block.GetBlockName(1, 2));
            Assert.Equal(string.Empty, block.GetBlockName(2, 1));
            Assert.Equal(7, block.GetRscByCard("c7").ID);
        }

        [Fact]
        public void GroupedFilteredRangesAndDerivedValues()
        {
            InnerCityLevelupSerializer levelup = Load<InnerCityLevelupSerializer>(InnerCityLevelupSerializer.FileName, "\"mArrays\":[{\"mBuildType\":4,\"mLevel\":1},{\"mBuildType\":4,\"mLevel\":5},{\"mBuildType\":6,\"mLevel\":2}]");
            // The max is taken only over build type 4 rows (levels 1 and 5), so the type 6 row has
            // no effect.
            Assert.Equal(5, levelup.GetBuildMaxLevel(4));
            Assert.Equal(5, levelup.GetInnercityLevelupInfo(4, 5).Level);

            PriorityConfSerializer priority = Load<PriorityConfSerializer>(PriorityConfSerializer.FileName, "\"mArrays\":[{\"mPriorityID\":0,\"mDesc\":\"a\"},{\"mPriorityID\":1,\"mDesc\":\"b\"},{\"mPriorityID\":2,\"mDesc\":\"c\"}]");
            // The argument works as a bit mask over priority IDs: 5 is binary 101, so bits 0 and 2
            // select "a" and "c" and skip "b".
            Assert.Equal(new[] { "a", "c" }, priority.PriorityNamesByInt(5).ToArray());

            ExpLevelDiffSerializer diff = Load<ExpLevelDiffSerializer>(ExpLevelDiffSerializer.FileName, "\"mArrays\":[{\"mStartLevel\":1,\"mEndLevel\":3,\"mExpRatio\":80}]");
            // The range 1 to 3 includes its end, so level 3 gets ratio 80 as 0.8; level 4 lies
            // outside every range and gets 1.
            Assert.Equal(0.8f, diff.GetExpPercent(3));
            Assert.Equal(1f, diff.GetExpPercent(4));

            HeroLevelSerializer hero = Load<HeroLevelSerializer>(HeroLevelSerializer.FileName, "\"mArrays\":[{\"mID\":1,\"mExp\":10},{\"mID\":2,\"mExp\":20},{\"mID\":3,\"mExp\":40}]");
            // The expected 60 equals 20 + 40, the mExp of rows 2 and 3.
            Assert.Equal(60, hero.GetHeroLeveUP(3, 2));
            Assert.Equal(2, hero.GetLevelByExp(25, 1).ID);

            PrestigeLevelSerializer prestige = Load<PrestigeLevelSerializer>(PrestigeLevelSerializer.FileName, "\"mArrays\":[{\"mLevel\":1,\"mMaxPrestige\":100,\"mPropPackID\":\"p1\"},{\"mLevel\":2,\"mMaxPrestige\":300,\"mPropPackID\":\"p2\"}]");
            Assert.Equal("p2", prestige.GetPropPackID(2));
            // 0.5 matches 200 lying halfway between the level 1 cap of 100 and the level 2 cap of
            // 300; the ref outputs are not checked.
            Assert.Equal(0.5f, prestige.GetLevelPercent(200, ref Ref.i, ref Ref.j));

            VitalityTaskSerializer vitality = Load<VitalityTaskSerializer>(VitalityTaskSerializer.FileName, "\"mArrays\":[{\"mID\":1,\"mMaxCount\":2,\"mValue\":5},{\"mID\":2,\"mMaxCount\":3,\"mValue\":10}]");
            // 40 equals 2 × 5 + 3 × 10, each task's mMaxCount times its mValue.
            Assert.Equal(40f, vitality.MaxValue);
        }

        /// <summary>
        /// Static fields give the ref parameters of GetLevelPercent somewhere to write; their
        /// values are never read.
        /// </summary>
        private static class Ref
        {
            public static int i, j;
        }

        [Fact]
        public void RandomNamesFollowTheSeed()
        {
            RandomNameSerializer names = Load<RandomNameSerializer>(RandomNameSerializer.FileName, "\"mArrays\":[{\"mArea\":\"1\",\"mFirstName\":\"A,B\",\"mSecondName\":\"c,d\",\"mThirdName\":\"x,y\"}]");
            // Reseeding with the same value before each call must give the same name; the pattern
            // expects one part from each comma-separated list, the third being optional.
            Random.InitState(42);
            string first = names.GetRandomName("1", null);
            Random.InitState(42);
            Assert.Equal(first, names.GetRandomName("1", null));
            Assert.Matches("^[AB][cd][xy]?$", first);
            // Passing the previous name as the old name must produce a different one; an unknown
            // area with an old name gives an empty string.
            Assert.NotEqual(first, names.GetRandomName("1", first));
            Assert.Equal(string.Empty, names.GetRandomName("9", "x"));
            // An unknown area with no old name gives up instead of retrying for ever.
            Assert.True(System.Threading.Tasks.Task.Run(() => names.GetRandomName("9", string.Empty)).Wait(5000));
        }

        [Fact]
        public void DestroyReleasesEachVariant()
        {
            WallDetailSerializer wall = Load<WallDetailSerializer>(WallDetailSerializer.FileName, "\"mArrays\":[{\"level\":1}]");
            wall.Destroy();
            Assert.Equal(0, wall.Count);

            EffectSerializer effect = Load<EffectSerializer>(EffectSerializer.FileName, "\"mArrays\":[{\"mID\":5}]");
            Assert.NotNull(effect.GetEffectInfo(5));
            effect.Destroy();
            // After Destroy, loading the same path gives a new object rather than the destroyed
            // one, and filling the destroyed one again leaves lookups reflecting only the new
            // rows.
            Assert.NotSame(effect, DelegateProxy.Instance.OnLoadAsset("Config/" + EffectSerializer.FileName, null));
            Json.Fill(effect, "{\"mArrays\":[{\"mID\":6}]}");
            Assert.NotNull(effect.GetEffectInfo(6));
            Assert.Null(effect.GetEffectInfo(5));

            PropPackSerializer pack = Load<PropPackSerializer>(PropPackSerializer.FileName, "\"mArrays\":[{\"mID\":1}]");
            pack.Destroy();
            Assert.NotSame(pack, DelegateProxy.Instance.OnLoadAsset("Config/" + PropPackSerializer.FileName, null));
        }

        [Fact]
        public void CompoundCellsParse()
        {
            ConfigResource res = new ConfigResource();
            // Each comma-separated pair is type:amount; type 1 feeds Crop and type 3 feeds Metal.
            res.SetValue("1:500,3:20");
            Assert.Equal(500L, res.Crop);
            Assert.Equal(20L, res.Metal);
            int k = 0, v = 0;
            res.SplitII("4:9", ref k, ref v);
            // Key and value are checked together: "4:9" must give k = 4 and v = 9, so 4 × 10 + 9 =
            // 49.
            Assert.Equal(4 * 10 + 9, k * 10 + v);

            // With three colon-separated fields the first becomes Type; with only two fields Type
            // stays 0.
            Assert.Equal(2, new MarketItem("2:hero7:3").Type);
            Assert.Equal(0, new MarketItem("2:hero7").Type);
            CustomSkillInfo skill = new CustomSkillInfo("101,3");
            Assert.Equal("101", skill.SkillID);
            Assert.Equal(3, skill.SkillLevel);

            // Entries are split on semicolons and the trailing semicolon adds none, so "3:2;5:4;"
            // gives two entries, the second with guild level 5 and count 4.
            UpgradeAttckGuild guild = new UpgradeAttckGuild(1, "3:2;5:4;");
            Assert.Equal(2, guild.List.Count);
            Assert.Equal(5, guild.List[1].GuildLevel);
            Assert.Equal(4, guild.List[1].EliCount);

            ItemGroupConfInfo.PrimaryItem primary = null;
            // The primary form is three colon fields ending in subtype name and amount; the
            // affiliate form adds a fourth field read as the reward percent.
            ItemGroupConfInfo.ParsePrimary("0:ResWood:500", ref primary);
            Assert.Equal(500, primary.rewardAmount);
            Assert.Equal("ResWood", primary.itemSubTypeStr);
            ItemGroupConfInfo.AffilateItem affilate = null;
            ItemGroupConfInfo.ParseAffilate("0:ResWood:500:25", ref affilate);
            Assert.Equal(25, affilate.rewardAmountPercent);

            SystemBroadCastSerializer broadcast = ScriptableObject.CreateInstance<SystemBroadCastSerializer>();
            // The table is created directly with no rows loaded; the expected counts are 4 for
            // "10,4,6" and 2 for "10,4".
            Assert.Equal(4, broadcast.GetGMCCBroadCastInfo("1", "10,4,6").Count);
            Assert.Equal(2, broadcast.GetGMCCBroadCastInfo("1", "10,4").Count);
        }

        [Fact]
        public void SplitAssetManifests()
        {
            // The Npc manifest splits IDs into inclusive ranges, so 100 falls in Npc1, 101 in
            // Npc2, and 201, beyond every range, gives an empty string; an unknown base name gives
            // null.
            RelationSerializer relation = Load<RelationSerializer>("Relation", "\"Relations\":[{\"BaseFileName\":\"Npc\",\"List\":[{\"FileName\":\"Npc1\",\"Start\":1,\"End\":100},{\"FileName\":\"Npc2\",\"Start\":101,\"End\":200}]}]");
            RelationFile npc = relation.GetRelationFile("Npc");
            Assert.Equal("Npc1", npc.GetFileName(100));
            Assert.Equal("Npc2", npc.GetFileName(101));
            Assert.Equal(string.Empty, npc.GetFileName(201));
            Assert.Null(relation.GetRelationFile("Hero"));
            // Filling the manifest again replaces its relations, so Hero appears and Npc is gone.
            Json.Fill(relation, "{\"Relations\":[{\"BaseFileName\":\"Hero\",\"List\":[]}]}");
            Assert.NotNull(relation.GetRelationFile("Hero"));
            Assert.Null(relation.GetRelationFile("Npc"));

            MultiSerializer multi = Load<MultiSerializer>("Multi", "\"List\":[{\"FileName\":\"Npc\",\"KeyWord\":\"ID\",\"Count\":2}]");
            Assert.Equal(2, multi.List[0].Count);
        }

        [Fact]
        public void ArmyPointsQueueTheirUsers()
        {
            WorldArmyPos pos = Load<WorldArmyPos>("WorldArmyPos", "\"AttackCityPos_Melee\":[{\"attackType\":2,\"Position\":{\"x\":1,\"y\":0,\"z\":2}}]");
            ArmyPoint point = pos.AttackCityPos_Melee[0];
            object popped = null;
            // The listener keeps the object carried in the pop event's data, which must be the
            // point itself.
            point.AddEventListener(ArmyPoint.POP_ARMYPOINT_EVENT, e => popped = ((Civilization.Launch.Event.BubbleEvent)e).data.GetObject());
            object a = new object(), b = new object();
            point.Push(a);
            point.Push(a);
            point.Push(b);
            // Pushing the same user twice counts once, so a, a, b gives a use count of 2; users
            // leave in arrival order, so after Pop, b is at the front.
            Assert.Equal(2, point.useCount);
            Assert.Same(a, point.Peek());
            point.Pop();
            Assert.Same(point, popped);
            Assert.Same(b, point.Peek());
            ArmyPoint clone = point.Clone(new Vector3(1, 1, 1));
            // The clone's position is the original (1, 0, 2) plus the offset (1, 1, 1), and it
            // keeps the attack type.
            Assert.Equal(new Vector3(2, 1, 3), clone.Position);
            Assert.Equal(2, clone.attackType);
        }
    }
}
