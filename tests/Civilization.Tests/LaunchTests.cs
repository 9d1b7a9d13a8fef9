/*
 * The launcher's start-up and helpers are checked end to end: a full Launcher run and its log,
 * LogHelper writing to the log file, a UDP socket and Unity's console, language taken from the
 * device and then from the saved choice, LaunchInfo paths and custom info, DelegateProxy hooks
 * with and without a Launcher, and objects kept across scenes and destroyed together.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Civilization.Lanuch.Utils;
using Civilization.Launch;
using Civilization.Launch.Helpers;
using Civilization.Launch.Utils;
using Civilization.Core.Var;
using UnityEngine;
using Xunit;
using Lang = Civilization.Launch.Language.Language;

namespace Civilization.Tests
{
    public class LaunchTests : EngineTest
    {
        [Fact]
        public void LauncherStartsLogsLanguageAndWord()
        {
            Launcher launcher = new GameObject("Launcher").AddComponent<Launcher>();
            // Frames run in real time for up to 10 seconds until the launcher reports it is done.
            Assert.True(RunUntil(() => launcher.IsDone));
            string log = ReadShared(Persistent + "/System.Log");
            Assert.Contains("Launcher language: English", log);
            Assert.Contains("Launch_Start = Starting the game", log);
            System.Threading.Thread.Sleep(400);
            Civilization.Lanuch.DownLoad.DownLoadAssetBundleManager.Instance.UnUpdate();
        }

        [Fact]
        public void LogHelperWritesSkipsRepeatsAndSendsErrorsOn()
        {
            // Port 0 lets the system pick a free loopback port, and the 5 s timeout makes Receive
            // fail instead of waiting for ever.
            UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            listener.Client.ReceiveTimeout = 5000;
            // The address takes the form host:port.
            LogSocket.Address = "127.0.0.1:" + ((IPEndPoint)listener.Client.LocalEndPoint).Port;
            List<string> console = new List<string>();
            Application.LogCallback cb = (text, stack, type) => console.Add(type + ":" + text);
            Application.logMessageReceived += cb;
            try
            {
                LogHelper.Init();
                LogHelper.LogWarning("first ", 1);
                // The repeated warning writes no second line, as the file ends with only two
                // lines.
                LogHelper.LogWarning("first ", 1);
                LogHelper.LogError("broken");
                IPEndPoint from = null;
                Assert.StartsWith("1|", Encoding.UTF8.GetString(listener.Receive(ref from)));
                // Datagrams arrive in logging order: the warning with prefix 1|, then the error
                // with prefix 2|, a yyyy/MM/dd-HH:mm:ss stamp and the text.
                Assert.Matches(@"^2\|\d{4}/\d\d/\d\d-\d\d:\d\d:\d\d\|broken$", Encoding.UTF8.GetString(listener.Receive(ref from)));
                LogHelper.Clear();
            }
            finally
            {
                // The callback and address are global, so they are restored even when an assertion
                // fails.
                Application.logMessageReceived -= cb;
                LogSocket.Address = null;
                listener.Close();
            }
            // TrimEnd drops the final newline before splitting; the patterns allow a trailing \r
            // for CRLF endings.
            string[] lines = ReadShared(Persistent + "/System.Log").TrimEnd().Split('\n');
            Assert.Equal(2, lines.Length);
            Assert.Matches(@"^\[Warn \d\d-\d\d \d\d:\d\d:\d\d\]first 1\r?$", lines[0]);
            Assert.StartsWith("[Error ", lines[1]);
            // Only the error reaches Unity's log callback; warnings do not.
            Assert.Equal(new[] { "Error:broken" }, console.ToArray());
        }

        [Fact]
        public void LanguageFollowsDeviceThenSavedChoice()
        {
            // The updater class answers getSystemLanguage with zh_CN, so with no saved choice Init
            // picks China.
            AndroidJavaHost.Register("com.renveno.abroad.DalradorAbroadUpdater", (o, method, args) => method == "getSystemLanguage" ? "zh_CN" : null);
            LaunchInfo.SetRootPath();
            Lang.Init();
            Assert.Equal(Lang.LanguageType.China, Lang.LanguageVersion);
            Assert.Equal("更新失败\n请重试", LaunchInfo.GetUdpateLangage("Launch_Update_Error"));
            // A key with no text comes back unchanged.
            Assert.Equal("No_Such_Word", LaunchInfo.GetUdpateLangage("No_Such_Word"));

            int billing = -1;
            DelegateProxy.Instance.SetBillingLanguageProxy(l => billing = l);
            Assert.True(Lang.SetLanguageType((int)Lang.LanguageType.English));
            // SetLanguageType returns true only when the language changes; a second call with
            // English returns false.
            Assert.False(Lang.SetLanguageType((int)Lang.LanguageType.English));
            // The choice is saved under "wmsd_Language" as 1, and the billing hook receives the
            // same number.
            Assert.Equal(1, PlayerPrefs.GetInt("wmsd_Language", -1));
            Assert.Equal(1, billing);
            // Init now prefers the saved English over the device's zh_CN.
            Lang.Init();
            Assert.Equal("Starting the game", LaunchInfo.GetUdpateLangage("Launch_Start"));
        }

        [Fact]
        public void PathsAndCustomInfo()
        {
            LaunchInfo.SetRootPath();
            Assert.Equal(Application.streamingAssetsPath + "/version.ini", LaunchInfo.GetStreamAssetPath("version.ini"));
            Assert.Equal(Application.persistentDataPath + "/a.ab", LaunchInfo.GetAssetbundletPath("a.ab"));
            Assert.True(System.IO.Directory.Exists(LaunchInfo.LogPath()));

            // Leading whitespace before the XML is accepted; the Resource with ID
            // updateLogCallbackUrl also sets LaunchInfo.updateLogCallbackUrl.
            LaunchInfo.SetCustomInfoList("\r\n\t<Resources><Resource ID=\"updateLogCallbackUrl\" Value=\"http://127.0.0.1/log\"/><Resource ID=\"k\" Value=\"v\"/></Resources>");
            string value = null;
            Assert.True(LaunchInfo.GetCustomInfoValue("k", ref value));
            Assert.Equal("v", value);
            Assert.Equal("http://127.0.0.1/log", LaunchInfo.updateLogCallbackUrl);
            // An unknown ID returns false.
            Assert.False(LaunchInfo.GetCustomInfoValue("missing", ref value));
        }

        [Fact]
        public void ProxyHooksReachTheEngineAndFallbacksAnswer()
        {
            // With a Launcher in the scene the proxy's hooks are wired to the engine.
            new GameObject("Launcher").AddComponent<Launcher>();
            DelegateProxy proxy = DelegateProxy.Instance;
            Assert.Equal("Starting the game", proxy.OnGetUIString("Launch_Start"));
            Assert.IsType<TextAsset>(proxy.OnLoadAsset("Local/Config/English", null));
            Assert.Equal("UI/Default", proxy.LoadShader("UI/Default").name);
            GameObject prefab = new GameObject("prefab");
            Object copy = proxy.OnInstantiateAsset(prefab, new Vector3(1, 2, 3), Quaternion.identity);
            Assert.Equal(new Vector3(1, 2, 3), ((GameObject)copy).transform.position);
            VarStore store = VarStore.CreateVarStore();
            Object loaded = null;
            proxy.OnAsyncLoadAsset("Local/Config/China", (asset, file, vs) => { loaded = asset; Assert.Same(store, vs); }, store);
            // The async load calls back before it returns, passing the same VarStore it was given.
            Assert.NotNull(loaded);

            // A proxy created directly has no hooks: strings fall back to empty, loads and
            // instantiation to null, and the async load never calls back, while LoadShader still
            // finds the shader.
            DelegateProxy bare = new DelegateProxy();
            Assert.Equal(string.Empty, bare.OnGetUIString("Launch_Start"));
            Assert.Equal(string.Empty, bare.OnGetResourcePathHead(1));
            Assert.Equal("UI/Default", bare.LoadShader("UI/Default").name);
            Assert.Null(bare.OnLoadAsset("Local/Config/English", null));
            Assert.Null(bare.OnInstantiateAsset(prefab, Vector3.zero, Quaternion.identity));
            Assert.Null(bare.OnGetSpritesAsset("x"));
            bare.OnAsyncLoadAsset("Local/Config/English", (a, f, v) => Assert.Fail("no hook, no callback"), null);

            // loadDllFileProxy is static; while it is null, LoadDllFile returns null.
            DelegateProxy.loadDllFileProxy = null;
            Assert.Null(DelegateProxy.LoadDllFile(new byte[0]));
            // The bytes of the UnityEngine assembly file give Assembly.Load a real image to load.
            byte[] image = System.IO.File.ReadAllBytes(typeof(Vector3).Assembly.Location);
            DelegateProxy.loadDllFileProxy = System.Reflection.Assembly.Load;
            Assert.Equal("UnityEngine", DelegateProxy.LoadDllFile(image).GetName().Name);
            // Reset so the static hook does not carry over into other tests.
            DelegateProxy.loadDllFileProxy = null;
        }

        [Fact]
        public void DontDestroyObjectsAreDestroyedTogether()
        {
            GameObject kept = new GameObject("kept");
            kept.AddComponent<DontDestroy>();
            GameObject other = new GameObject("other");
            GameDontDestroys.Instance.DontDestroyOnLoad(other);
            GameObject unregistered = new GameObject("unregistered");
            Frames(1);
            GameDontDestroys.Instance.DestroyAll();
            Frames(1);
            // Unity's == null reports destroyed objects as null; only the two registered objects
            // are gone after DestroyAll, and the unregistered one remains.
            Assert.True(kept == null);
            Assert.True(other == null);
            Assert.False(unregistered == null);
        }
    }
}
