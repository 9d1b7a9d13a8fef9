/*
 * Launch-time components are exercised one by one: Java calls routed to per-class handlers on
 * AndroidJavaHost, the language popup, the safe-area offset, a click that toggles a target, a
 * timed panel under the UI camera, audio settings copied through a SoundClip, the XML form of
 * LibVersionData, and scene points read from an asset.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Civilization.Launch.Binders;
using Civilization.Launch.Guide;
using UnityEngine;
using Xunit;

namespace Civilization.Tests
{
    public class LaunchComponentTests : EngineTest
    {
        [Fact]
        public void JavaCallsGoThroughTheirClassHandler()
        {
            List<string> calls = new List<string>();
            // Calls with no class name reach this main activity handler, which records them and
            // answers "r-" plus the method name.
            AndroidJavaHost.Register(AndroidMethodRegister.ANDROID_JAVA_MAINACTIVITY, (o, method, args) => { calls.Add(method + ":" + string.Join(",", args)); return "r-" + method; });
            AndroidJavaObject activity = AndroidJavaObject.Wrap("Activity", null);
            // A static field read reaches a handler as "get:" plus the field name; this field
            // returns the wrapped activity that object calls go to.
            AndroidJavaHost.Register(AndroidMethodRegister.ANDROID_JAVA_UNITYPLAYER, (o, method, args) => method == "get:" + AndroidMethodRegister.ANDROID_UNITYPLAYER_OBJECT ? activity : null);
            AndroidJavaHost.Register("Activity", (o, method, args) => { calls.Add("activity " + method); return 7; });

            AndroidJavaBridge.CallStaticRegister("login", null, 1, "a");
            Assert.Equal("r-getId", AndroidJavaBridge.CallStaticResult<string>("getId", ""));
            Assert.Equal(7, AndroidJavaBridge.CallObjectResult<int>("count", null));
            // A null or empty class picks the default: static calls go to the main activity, and
            // the object call goes to the activity from the UnityPlayer field, whose handler
            // answers 7.
            Assert.Equal(new[] { "login:1,a", "getId:", "activity count" }, calls.ToArray());

            // A class with no handler gives null and records nothing, so the count stays 3.
            Assert.Null(AndroidJavaBridge.CallStaticResult<string>("getId", "com.example.Missing"));
            AndroidJavaBridge.CallObjectRegister("run", "com.example.Missing");
            Assert.Equal(3, calls.Count);
        }

        [Fact]
        public void LanguagePopupSetsTheLanguage()
        {
            GameObject go = new GameObject("popup");
            go.AddComponent<LanguageSelection>();
            UIPopupList list = go.GetComponent<UIPopupList>();
            // Adding LanguageSelection brings a UIPopupList filled with both languages and English
            // selected.
            Assert.Equal(new[] { "English", "Chinese" }, list.items.ToArray());
            Assert.Equal("English", list.value);
            EngineHost.RunFrame(0.02f);
            // Changing the popup's value is enough to switch Localization.language.
            list.value = "Chinese";
            Assert.Equal("Chinese", Localization.language);
        }

        [Fact]
        public void SmallLaunchComponents()
        {
            EngineHost.SetDeviceModel("Notched Phone");
            GameObject safe = new GameObject("safe");
            safe.SetActive(false);
            safe.AddComponent<RectTransform>().anchoredPosition = new Vector2(40, -40);
            safe.AddComponent<UISafeArea>();
            safe.SetActive(true);
            // On this device model the anchor moves by (-10, +5): (40, -40) becomes (30, -35).
            Assert.Equal(new Vector2(30, -35), ((RectTransform)safe.transform).anchoredPosition);

            GameObject target = new GameObject("target");
            UIButtonActivate button = new GameObject("button").AddComponent<UIButtonActivate>();
            button.target = target;
            button.state = false;
            button.SendMessage("OnClick");
            // With state false, a click deactivates the target.
            Assert.False(target.activeSelf);

            GameObject uiCamera = new GameObject("UICamera");
            uiCamera.tag = "UICamera";
            uiCamera.AddComponent<Camera>();
            FmodUI fmod = new GameObject("fmod").AddComponent<FmodUI>();
            int called = 0;
            fmod.SetCallBack(() => called++);
            Frames(1, 1f / 30);
            // After one frame the panel is a child of the camera tagged UICamera.
            Assert.Equal("FmodPanel(Clone)", uiCamera.transform.GetChild(0).name);
            Frames(27, 1f / 30);
            // 28 frames at 1/30 s, about 0.93 s, do not yet reach the callback.
            Assert.Equal(0, called);
            // The timer runs out inside a frame that runs two fixed steps; the callback still runs once.
            Frames(4, 1f / 30);
            Assert.Equal(1, called);
            // Once the callback has run, the panel is gone from the camera.
            Assert.Equal(0, uiCamera.transform.childCount);

            AudioSource source = new GameObject("audio").AddComponent<AudioSource>();
            SoundClip clip = ScriptableObject.CreateInstance<SoundClip>();
            clip.CopyFrom(source);
            // Copying from a source with no clip leaves the SoundClip's pitch at 0.
            Assert.Equal(0f, clip.pitch);
            source.clip = new AudioClip();
            source.pitch = 1.5f;
            source.rolloffMode = AudioRolloffMode.Linear;
            clip.CopyFrom(source);
            AudioSource other = new GameObject("other").AddComponent<AudioSource>();
            clip.CopyTo(other);
            Assert.Equal(1.5f, other.pitch);
            Assert.Equal(AudioRolloffMode.Linear, other.rolloffMode);
            // With a clip set, pitch, rolloff mode and the very same clip object pass through the
            // SoundClip to another source.
            Assert.Same(source.clip, other.clip);

            LibVersionData lib = (LibVersionData)new XmlSerializer(typeof(LibVersionData)).Deserialize(new StringReader("<LibVersionData id=\"gamelib\" path=\"a/b\" md5=\"ff\"/>"));
            // The XML attributes id and md5 fill idField and md5Field.
            Assert.Equal("gamelib", lib.idField);
            Assert.Equal("ff", lib.md5Field);
        }

        [Fact]
        public void ScenePointsFromTheirAsset()
        {
            string assets = Path.Combine(Persistent, "Assets");
            Directory.CreateDirectory(assets + "/Resources");
            // Written straight under Resources with the short type name, so Resources.Load finds
            // it as "Points".
            File.WriteAllText(assets + "/Resources/Points.asset.json", "{\"$type\":\"ScenePointList\",\"AreaList\":[{\"AreaID\":3,\"list\":[{\"mPointID\":1,\"mPosition\":{\"x\":1,\"y\":2,\"z\":3},\"mNextPointID\":2,\"mRandomList\":[4,5]},{\"mPointID\":2}]}]}");
            EngineHost.SetFolders(assets, Persistent);
            ScenePointList points = Resources.Load<ScenePointList>("Points");
            Assert.Equal(new Vector3(1, 2, 3), points.GetPointData(3, 1).Position);
            Assert.Equal(new[] { 4, 5 }, points.GetPointData(3, 1).RandomList.ToArray());
            Assert.Equal(2, points.GetAreaList(3).GetPointData(2).PointID);
            // Lookups take the area ID, then the point ID; an unknown point or area gives null,
            // and a point with only an ID is still found.
            Assert.Null(points.GetPointData(3, 9));
            Assert.Null(points.GetPointData(4, 1));

            ScenePoint a = new GameObject("a").AddComponent<ScenePoint>();
            a.NextPoint = new GameObject("b").AddComponent<ScenePoint>();
            a.RandomList.Add(a.NextPoint);
            a.OnDrawGizmos();
            // After drawing, the gizmo colour is left white.
            Assert.Equal(Color.white, Gizmos.color);
        }
    }
}
