/*
 * Exercises frame-by-frame sprite animation, the character controllers built on it, projectile and
 * timed-effect components, and clip slots on an Animation, all driven through the engine host. The
 * constructor writes five 8x8 PNGs named a to e under a Resources folder and points the engine at
 * it, so tests can load sprites as "s/a" to "s/e". Tests that need prefabs write their JSON beside
 * those sprites first. Time always advances in fixed steps, so the frame strings, event orders and
 * timings asserted here follow from the step sizes.
 */
using System.Collections.Generic;
using System.IO;
using Civilization.GameLogic.Scene.World;
using Civilization.Lanuch.Utils;
using Civilization.Launch.Define;
using Civilization.Launch.Event;
using Civilization.Launch.Utils;
using Civilization.Launch.Utils.Character;
using Civilization.Launch.Utils.Character.Data;
using UnityEngine;
using Xunit;

namespace Civilization.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the sprite files and folder setup are redone
    /// before every test.
    /// </summary>
    public class AnimationTests : EngineTest
    {
        /// <summary>
        /// Root of the asset tree the engine reads: Persistent/Assets, whose Resources/s folder
        /// holds the five sprites.
        /// </summary>
        private readonly string mAssets;

        public AnimationTests()
        {
            mAssets = Path.Combine(Persistent, "Assets");
            // The sprite files go under Resources/s so that Resources.Load can resolve "s/a" to
            // "s/e" once SetFolders has run.
            Directory.CreateDirectory(mAssets + "/Resources/s");
            foreach (string n in new[] { "a", "b", "c", "d", "e" }) WritePng(mAssets + "/Resources/s/" + n + ".png", 8, 8);
            EngineHost.SetFolders(mAssets, Persistent);
        }

        /// <summary>
        /// Loads each named sprite from Resources/s in the given order, so Sprites("a", "b", "c")
        /// yields a three-frame clip.
        /// </summary>
        private static Sprite[] Sprites(params string[] names)
        {
            return System.Array.ConvertAll(names, n => Resources.Load<Sprite>("s/" + n));
        }

        [Fact]
        public void SpriteAnimationPlaysLoopsAndRaisesItsEvents()
        {
            GameObject go = new GameObject("anim");
            SpriteAnimation anim = go.AddComponent<SpriteAnimation>();
            SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
            anim.frames = Sprites("a", "b", "c");
            anim.framerate = 10;
            // The key event belongs to frame index 2 (c) and the sound to index 1 (b), as the
            // event trace below shows.
            anim.keyEvent = true;
            anim.keyIndex = 2;
            anim.sound = new AnimationSound { Index = 1 };
            List<int> events = new List<int>();
            // One listener records all four ids; 95002 shows up only after the Pause below.
            foreach (int id in new[] { 95001, 95002, 95003, 95004 }) anim.AddEventListener(id, e => events.Add(e.type));
            // Frames of 0.03 s against the 0.1 s period: the sprite changes every fourth frame.
            string shown = "";
            // Seventeen frames show a, b and c for four frames each, then the wrap back to a and
            // the first b of the second loop.
            for (int i = 0; i < 17; i++)
            {
                EngineHost.RunFrame(0.03f);
                shown += renderer.sprite.name;
            }
            Assert.Equal("aaaabbbbccccaaaab", shown);
            // Entering b raises the sound event 95004, entering c the key event 95003, and
            // wrapping from c to a the end event 95001; the second b raises 95004 again.
            Assert.Equal(new[] { 95004, 95003, 95001, 95004 }, events.ToArray());

            // Pause stops playback on b, the sprite shown on frame 17.
            anim.Pause();
            Assert.False(anim.isPlaying);
            Assert.Equal(95002, events[events.Count - 1]);
            anim.loop = false;
            // With a negative speed and loop off, playback runs backwards from b; a single 0.15 s
            // step, longer than the 0.1 s period, already reaches a.
            anim.speed = -1;
            anim.Play();
            Frames(3, 0.15f);
            Assert.Equal("a", renderer.sprite.name);
            // Playback cannot go below index 0, so it stops and a stays on screen.
            Frames(2, 0.15f);
            Assert.False(anim.isPlaying);
            Assert.Equal("a", renderer.sprite.name);
        }

        /// <summary>
        /// Two clips used for both facings at 10 frames a second: Stand (a, b, no loop) and Run (c,
        /// d, e, with randomIndex set and the key event "hit" on index 1).
        /// </summary>
        private const string Clips = "[{\"Name\":\"Stand\",\"Sprites\":[\"s/a\",\"s/b\"],\"framerate\":10,\"loop\":false},{\"Name\":\"Run\",\"randomIndex\":true,\"Sprites\":[\"s/c\",\"s/d\",\"s/e\"],\"framerate\":10,\"keyEvent\":true,\"keyIndex\":1,\"keyValue\":\"hit\"}]";

        [Fact]
        public void CharacterControllersPlayNamedClipsByFacing()
        {
            // Only directions 2 and 3 carry clips, mirroring is on, and Run has the sound "step"
            // on its index 2.
            File.WriteAllText(mAssets + "/Resources/Hero.prefab.json", "{\"components\":[{\"$type\":\"UnityEngine.SpriteRenderer\"},{\"$type\":\"Civilization.Launch.Utils.SpriteAnimation\"},{\"$type\":\"Civilization.Launch.Utils.Character.Data.MultidireData\",\"DireRate\":0,\"supportDirection\":4,\"mMirror\":true,"
                + "\"directions\":[{\"mDirection\":2,\"Animations\":" + Clips + "},{\"mDirection\":3,\"Animations\":" + Clips + "}],\"sounds\":[{\"AnimationName\":\"Run\",\"SoundId\":\"step\",\"Index\":2}]}]}");
            GameObject hero = Object.Instantiate(Resources.Load<GameObject>("Hero"));
            MultidireData data = hero.GetComponent<MultidireData>();
            SpriteRenderer renderer = hero.GetComponent<SpriteRenderer>();
            ActorController actor = new ActorController(data);
            List<string> events = new List<string>();
            // The casts show what each id carries: 95001 the owning object, 95003 the key value,
            // 95004 the sound entry.
            actor.AddEventListener(95001, e => events.Add("end " + ((SpriteAnimationEvent)e).character.name));
            actor.AddEventListener(95003, e => events.Add("key " + ((SpriteAnimationKeyEvent)e).param));
            actor.AddEventListener(95004, e => events.Add("sound " + ((SpriteAnimationSoundEvent)e).sound.SoundId));
            actor.Init();
            // AutoPlay starts Stand on its first frame a; three 0.15 s frames run through a and b
            // and then stop it, because Stand does not loop.
            actor.AutoPlay();
            Assert.Equal("a", renderer.sprite.name);
            Frames(3, 0.15f);
            Assert.False(actor.isPlaying);

            // The actor starts Run on its first frame c even though the clip sets randomIndex.
            actor.Play(GameDefine.Direction.Left, ActorController.CHARACTER_RUN);
            Assert.True(actor.isPlaying);
            Assert.Equal("c", renderer.sprite.name);
            actor.Play(GameDefine.Direction.Left);
            // Facing Left is shown by turning the object 180 degrees.
            Assert.True(hero.transform.rotation == GameDefine.QUATERNION_180);
            Frames(3, 0.15f);
            // The first end event comes from Stand finishing earlier; Run then raises key on d,
            // sound on e, and end when it wraps back to c.
            Assert.Equal(new[] { "end Hero(Clone)", "key hit", "sound step", "end Hero(Clone)" }, events.ToArray());
            actor.Play(Vector3.zero, Vector3.left, ActorController.CHARACTER_STAND);
            Frames(3, 0.15f);
            Assert.False(actor.isPlaying);
            actor.Play(Vector3.zero, Vector3.left, ActorController.CHARACTER_RUN);
            // Run restarts on c, so one 0.15 s frame shows d.
            Frames(1, 0.15f);
            Assert.Equal("d", renderer.sprite.name);

            // Scene NPCs start their clip at a random frame, the last one included.
            Random.InitState(3);
            // The seeded generator makes the ten start frames repeat from run to run; e in the set
            // shows a random start can land on the last of the three frames.
            HashSet<string> starts = new HashSet<string>();
            for (int i = 0; i < 10; i++)
            {
                GameObject npc = Object.Instantiate(Resources.Load<GameObject>("Hero"));
                MultiDirNpcController controller = new MultiDirNpcController(npc.GetComponent<MultidireData>());
                controller.Init();
                controller.AutoPlay();
                starts.Add(npc.GetComponent<SpriteRenderer>().sprite.name);
            }
            Assert.Contains("e", starts);

            actor.SetGrey(true);
            Assert.True(renderer.material.IsGray());
            actor.SetGrey(false);
            Assert.False(renderer.material.IsGray());
            int count = events.Count;
            // After Destroy no listener fires: three more frames leave the event count unchanged.
            actor.Destroy();
            Frames(3, 0.15f);
            Assert.Equal(count, events.Count);

            // A prefab with NonoDirData and two undirected clips: build (d, e) and Idle (a).
            File.WriteAllText(mAssets + "/Resources/Troop.prefab.json", "{\"components\":[{\"$type\":\"UnityEngine.SpriteRenderer\"},{\"$type\":\"Civilization.Launch.Utils.SpriteAnimation\"},{\"$type\":\"Civilization.Launch.Utils.Character.Data.NonoDirData\",\"Animations\":[{\"Name\":\"build\",\"Sprites\":[\"s/d\",\"s/e\"]},{\"Name\":\"Idle\",\"Sprites\":[\"s/a\"]}]}]}");
            GameObject troop = Object.Instantiate(Resources.Load<GameObject>("Troop"));
            TroopsFighting fighting = new TroopsFighting(troop.GetComponent<NonoDirData>());
            fighting.Init();
            // TroopsFighting starts on build and NoDirController starts on Idle, as their first
            // frames d and a show.
            fighting.AutoPlay();
            Assert.Equal("d", troop.GetComponent<SpriteRenderer>().sprite.name);
            GameObject idleGo = Object.Instantiate(Resources.Load<GameObject>("Troop"));
            NoDirController idle = new NoDirController(idleGo.GetComponent<NonoDirData>());
            idle.Init();
            idle.AutoPlay();
            Assert.Equal("a", idleGo.GetComponent<SpriteRenderer>().sprite.name);
            // OnDestroy removes the troop object by the next frame; the == null check relies on
            // the engine's comparison for destroyed objects.
            fighting.OnDestroy();
            EngineHost.RunFrame(0.02f);
            Assert.True(troop == null);
        }

        /// <summary>
        /// Records each pushed object and deactivates it, so the test can see what ShootStone hands
        /// back.
        /// </summary>
        private class Pool : Civilization.Launch.Interface.IObjectPools<GameObject>
        {
            public readonly List<GameObject> Items = new List<GameObject>();
            public void PushItem(GameObject item) { Items.Add(item); item.SetActive(false); }
        }

        [Fact]
        public void ProjectilesReachTheirTargets()
        {
            // The arrow has 5 units to cover at speed 10, about 0.5 s, well inside the 3 s run
            // here, and it removes itself on arrival.
            ShootArrow arrow = new GameObject("arrow").AddComponent<ShootArrow>();
            arrow.targetPos = new Vector3(0, 0, 5);
            arrow.speed = 10;
            Frames(60, 0.05f);
            Assert.True(arrow == null);

            // The gravity shot has not landed after 0.5 s; by 1.5 s it has landed exactly once and
            // been removed.
            ShootGravity shot = new GameObject("shot").AddComponent<ShootGravity>();
            shot.initPos = Vector3.zero;
            shot.targetPos = new Vector3(4, 0, 0);
            shot.speed = 4;
            int landed = 0;
            shot.AddEventListener(EffectInitEvent.EFFECT_FINISHED, e => landed++);
            Frames(10, 0.05f);
            Assert.Equal(0, landed);
            Frames(20, 0.05f);
            Assert.Equal(1, landed);
            Assert.True(shot == null);

            // The parent sits at x = 100, yet the explosion still appears within 0.5 of world x =
            // 102, the target.
            GameObject parent = new GameObject("parent");
            parent.transform.position = new Vector3(100, 0, 0);
            ShootStone stone = new GameObject("stone").AddComponent<ShootStone>();
            stone.transform.SetParent(parent.transform);
            stone.initPos = new Vector3(100, 0, 0);
            stone.targetPos = new Vector3(102, 0, 0);
            stone.speed = 4;
            GameObject explosion = new GameObject("boom");
            explosion.SetActive(false);
            stone.explosionObj = explosion;
            Pool pool = new Pool();
            stone.prefabPools = pool;
            Frames(20, 0.05f);
            GameObject spawned = GameObject.Find("boom(Clone)");
            Assert.True(Vector3.Distance(new Vector3(102, 0, 0), spawned.transform.position) < 0.5f);
            // On landing, the stone pushes its own object into the pool exactly once.
            Assert.Same(stone.gameObject, Assert.Single(pool.Items));
            pool.Items.Clear();
            // Destroy also hands the stone to the pool, and the object stays usable afterwards.
            stone.Destroy();
            Assert.Single(pool.Items);
            // A pooled stone is reused: its new listener hears the next landing.
            stone.gameObject.SetActive(true);
            // landed already holds 1 from the gravity shot, and the stone's first flight had no
            // listener, so the next landing brings it to 2.
            stone.Reset();
            stone.AddEventListener(EffectInitEvent.EFFECT_FINISHED, e => landed++);
            Frames(20, 0.05f);
            Assert.Equal(2, landed);
        }

        [Fact]
        public void TimedEffects()
        {
            GameObject go = new GameObject("fx");
            // With 0.02 s frames, 5 frames make 0.1 s into the effect and 30 more make 0.7 s.
            AutoScaleMono.StartScaleAnimation(go, AutoScaleMono.ContinueTime.HALF, 0.4f, 2f, 1f);
            Frames(5, 0.02f);
            Assert.True(go.transform.localScale.x > 1f);
            Frames(30, 0.02f);
            Assert.Equal(Vector3.one, go.transform.localScale);

            AutoRotateMono.StartRotateAnimation(go, 0.4f, 30f, 10f);
            Frames(5, 0.02f);
            Assert.NotEqual(0f, go.transform.localEulerAngles.z);
            AutoRotateMono.StopRotateAnimation(go);

            // A 1 s move checked after 1.2 s rests exactly on its target (10, 0, 0).
            AutoMoveMono.StartMoveAnimation(go, Vector3.zero, new Vector3(10, 0, 0), 1f, AutoMoveMono.ContinueTime.ONCE);
            Frames(4, 0.3f);
            Assert.True(new Vector3(10, 0, 0) == go.transform.localPosition);

            GameObject label = new GameObject("label");
            UnityEngine.UI.Image graphic = label.AddComponent<UnityEngine.UI.Image>();
            AutoAlphaMono.StartScaleAnimation(label, AutoAlphaMono.ContinueTime.HALF, 0.4f, 1f, 0.2f);
            Frames(5, 0.02f);
            // Only alpha moves: red stays at 1 while alpha falls below 1.
            Assert.True(graphic.color.a < 1f && graphic.color.r == 1f);
            Frames(30, 0.02f);
            Assert.Equal(0.2f, graphic.color.a, 3);
            AutoColor tint = label.AddComponent<AutoColor>();
            tint.FormColor = Color.red;
            tint.ToColor = Color.blue;
            // AutoColor blends from FormColor to ToColor; after 0.6 s the image is exactly blue.
            AutoColor.StartScaleAnimation(label, AutoColor.ContinueTime.QUARTER, 0.4f, 1f, 0f);
            Frames(30, 0.02f);
            Assert.True(graphic.color == Color.blue);

            GameObject glass = new GameObject("glass");
            MeshRendererHost(glass);
            FadeOutForTime fade = glass.AddComponent<FadeOutForTime>();
            fade.m_DelayTime = 0.5f;
            fade.m_Fadeout = 0.1f;
            Frames(1);
            // materials[0] still holds 20 after the first frame and falls below 20 once the 0.5 s
            // delay has passed within the next 0.8 s.
            Material m = glass.GetComponent<SpriteRenderer>().materials[0];
            Assert.Equal(20f, m.GetFloat("_BumpAmt"));
            Frames(40, 0.02f);
            Assert.True(m.GetFloat("_BumpAmt") < 20f);

            DelayDestroySelf delay = new GameObject("delay").AddComponent<DelayDestroySelf>();
            // Still alive after 0.4 s and gone after 0.6 s, which brackets the 0.5 s delay.
            delay.Delay = 0.5f;
            Frames(20, 0.02f);
            Assert.False(delay == null);
            Frames(10, 0.02f);
            Assert.True(delay == null);
        }

        /// <summary>
        /// Adds a SpriteRenderer whose shared material uses the FX/Glass shader with _BumpAmt set
        /// to 20, the value FadeOutForTime later lowers.
        /// </summary>
        private static void MeshRendererHost(GameObject go)
        {
            Material bump = new Material(Shader.Find("FX/Glass"));
            bump.SetFloat("_BumpAmt", 20f);
            go.AddComponent<SpriteRenderer>().sharedMaterial = bump;
        }

        [Fact]
        public void SetAnimationPutsAClipAtASlot()
        {
            Animation anim = new GameObject("a").AddComponent<Animation>();
            foreach (string n in new[] { "idle", "walk", "run" }) anim.AddClip(new AnimationClip { name = n }, n);
            // SetAnimation replaces the clip at slot 1: walk leaves, jump takes its place, and the
            // other states keep their order.
            NgAnimation.SetAnimation(anim, 1, new AnimationClip { name = "jump" });
            List<string> order = new List<string>();
            foreach (AnimationState s in anim) order.Add(s.clip.name);
            Assert.Equal(new[] { "idle", "jump", "run" }, order.ToArray());
            // GetAnimationByIndex counts in the same enumeration order, so index 2 is run.
            Assert.Equal("run", NgAnimation.GetAnimationByIndex(anim, 2).clip.name);
        }
    }
}
