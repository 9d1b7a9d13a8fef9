/*
 * Tests the asset bundle updater and the web text loader against a folder that stands in for the
 * update server and a local HTTP listener. Check points the shared updater singleton at a server
 * folder, and each callback is recorded as a short string in mEvents. Each test then waits with
 * RunUntil until the expected strings or files appear, and asserts on them. Dispose clears the
 * updater so the next test starts from new paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Civilization.Lanuch.DownLoad;
using Civilization.Lanuch.Utils;
using Civilization.Launch;
using UnityEngine;
using Xunit;

namespace Civilization.Tests
{
    public class UpdateTests : EngineTest
    {
        /// <summary>
        /// Each callback adds one string such as "needed 1500", "progress 100" or "error 404", so
        /// tests can assert on both the order and the content.
        /// </summary>
        private readonly List<string> mEvents = new List<string>();

        /// <summary>
        /// Lets the update thread end (the library reports its last result a tick before it
        /// returns) and clears the updater, whose paths the next test's folders replace.
        /// </summary>
        public override void Dispose()
        {
            Thread.Sleep(400);
            DownLoadAssetBundleManager.Instance.UnUpdate();
            base.Dispose();
        }

        /// <summary>
        /// Writes the given version.ini text and one file per named package into Persistent/server,
        /// then returns that folder for Check.
        /// </summary>
        private string Server(string versionFile, params string[] packages)
        {
            string dir = Path.Combine(Persistent, "server");
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "/version.ini", versionFile);
            // Each package is 1500 'x' characters, which is 1500 bytes on disk; the background
            // test relies on this size for its length and timing checks.
            foreach (string p in packages) File.WriteAllText(dir + "/" + p, new string('x', 1500));
            return dir;
        }

        /// <summary>
        /// Sets the speed limit before the check starts; the default 1u &lt;&lt; 30 is 1073741824,
        /// so it does not throttle the small test files.
        /// </summary>
        private void Check(string server, uint limit = 1u << 30)
        {
            DownLoadAssetBundleManager.Instance.SetLimitDownloadSpeed(limit);
            DownLoadAssetBundleManager.Instance.CheckUpdateAssetBundle(server,
                (isUpdate, size, extract) =>
                {
                    mEvents.Add(isUpdate ? "needed " + size : "done");
                    // When an update is needed it starts at once from inside the check callback,
                    // so one Check call runs the whole check, download and extract sequence.
                    if (isUpdate) DownLoadAssetBundleManager.Instance.StartUpdate((s, p, n) => mEvents.Add("progress " + p), (f, s) => mEvents.Add("extract " + f));
                },
                error => mEvents.Add("error " + error));
        }

        [Fact]
        public void LauncherDownloadsTheWaitingUpdate()
        {
            // The Launcher runs the full flow on its own, so this test reads only the shared
            // System.Log and the files left in Persistent.
            Launcher launcher = new GameObject("Launcher").AddComponent<Launcher>();
            Assert.True(RunUntil(() => launcher.IsDone));
            string log = ReadShared(Persistent + "/System.Log");
            Assert.Contains("Downloading the update size 92 from 1.0.0 to 1.0.1", log);
            Assert.Contains("progress 100", log);
            Assert.Contains("extract 1 1", log);
            Assert.Contains("Update complete version 1.0.1", log);
            Assert.True(File.Exists(Persistent + "/patch_1.0.1.pkg"));
            Assert.Equal("1.0.1", File.ReadAllText(Persistent + "/version.ini").Trim());
        }

        [Fact]
        public void NoUpdateWaitingAndAFailingPackage()
        {
            // The server version matches the local 1.0.0 and lists no package, so the only event
            // is "done".
            Check(Server("1.0.0\n"));
            Assert.True(RunUntil(() => mEvents.Contains("done")));
            Assert.Equal(new[] { "done" }, mEvents.ToArray());

            mEvents.Clear();
            // The version.ini lists a package file that is never written, so the download reports
            // 404 and no partial file is left behind.
            Check(Server("1.0.2\n1.0.2 missing.pkg\n"));
            Assert.True(RunUntil(() => mEvents.Exists(e => e.StartsWith("error"))));
            Assert.Equal("error 404", mEvents.Find(e => e.StartsWith("error")));
            Assert.False(File.Exists(Persistent + "/missing.pkg"));

            mEvents.Clear();
            // This folder is never created, so the check fails with 101. The local version stays
            // 1.0.0 and no server version is recorded.
            Check(Path.Combine(Persistent, "nowhere"));
            Assert.True(RunUntil(() => mEvents.Count > 0));
            Assert.Equal("error 101", mEvents[0]);
            Assert.Equal("1.0.0", DownLoadAssetBundleManager.Instance.GetLocalVersion());
            Assert.Equal("", DownLoadAssetBundleManager.Instance.GetServerVersion());
        }

        [Fact]
        public void BackgroundPackagesThrottlePauseAndStopOnQuit()
        {
            // The package is listed under the current version, so the check reports "done". Even
            // so, IsNeedUpdateGamePackage still reports that the package is waiting.
            Check(Server("1.0.0\n1.0.0 whole.pkg\n", "whole.pkg"));
            Assert.True(RunUntil(() => mEvents.Contains("done")));
            DownLoadAssetBundleManager manager = DownLoadAssetBundleManager.Instance;
            Assert.True(manager.IsNeedUpdateGamePackage());
            try
            {
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                manager.UpdateGameWholePackagesOnBackground(1000);
                // A second pause returns false because the download is already paused.
                Assert.True(manager.PauseDownload());
                Assert.False(manager.PauseDownload());
                Assert.True(manager.RestartDownload());
                Assert.True(RunUntil(() => !manager.IsNeedUpdateGamePackage()));
                // 1500 bytes at a limit of 1000 takes at least 1500 / 1000 = 1.5 seconds.
                Assert.True(watch.Elapsed.TotalSeconds >= 1500.0 / 1000);
                Assert.Equal(1500, new FileInfo(Persistent + "/whole.pkg").Length);

                mEvents.Clear();
                // At a limit of 500, 3000 bytes need about 6 seconds. Quitting 300 ms after
                // "needed" therefore stops the download midway, so version.ini keeps 1.0.0 and
                // "done" never arrives.
                File.WriteAllText(Persistent + "/server/version.ini", "1.0.1\n1.0.1 slow.pkg\n");
                File.WriteAllText(Persistent + "/server/slow.pkg", new string('y', 3000));
                Check(Persistent + "/server", 500);
                Assert.True(RunUntil(() => mEvents.Exists(e => e.StartsWith("needed"))));
                Thread.Sleep(300);
                EngineHost.Quit();
                Thread.Sleep(500);
                Assert.Equal("1.0.0", File.ReadAllText(Persistent + "/version.ini").Trim());
                Assert.DoesNotContain("done", mEvents);
            }
            finally
            {
                // Resets the singleton's limit even when an assert fails, so later tests are not
                // throttled to 500.
                manager.SetLimitDownloadSpeed(1u << 30);
            }
        }

        [Fact]
        public void TextOverHttp()
        {
            HttpListener listener = null;
            int port = 0;
            // Takes a free port by binding to port 0 and releasing it. Another process can claim
            // it before HttpListener starts, so failures on attempts 0 to 4 retry, and a failure
            // on attempt 5 is thrown.
            for (int attempt = 0; listener == null; attempt++)
            {
                System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                try
                {
                    listener = new HttpListener();
                    listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                    listener.Start();
                }
                catch (HttpListenerException) when (attempt < 5)
                {
                    listener = null;
                }
            }
            Thread server = new Thread(() =>
            {
                // Serves exactly three requests, one for each ReadStream call below. GetContext
                // blocks until each request arrives.
                for (int i = 0; i < 3; i++)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    byte[] body;
                    // POST bodies are echoed back byte for byte.
                    if (ctx.Request.HttpMethod == "POST")
                    {
                        body = new byte[ctx.Request.ContentLength64];
                        ctx.Request.InputStream.ReadExactly(body, 0, body.Length);
                    }
                    else if (ctx.Request.Url.AbsolutePath == "/ok" && ctx.Request.QueryString["p"] != null) body = Encoding.UTF8.GetBytes("hello");
                    else { ctx.Response.StatusCode = 404; body = new byte[0]; }
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            });
            server.Start();
            WebStreamLoader loader = new GameObject("web").AddComponent<WebStreamLoader>();
            string url = "http://127.0.0.1:" + port;
            loader.ReadStream(url + "/ok", (u, status, content, vs) => mEvents.Add(status + " " + content));
            Assert.True(RunUntil(() => mEvents.Count == 1));
            loader.ReadStream(url + "/missing", (u, status, content, vs) => mEvents.Add(status + " " + content));
            Assert.True(RunUntil(() => mEvents.Count == 2));
            loader.ReadStream(url + "/post", Encoding.UTF8.GetBytes("a\r\nb"), (info, status) => mEvents.Add(status + " " + info));
            Assert.True(RunUntil(() => mEvents.Count == 3));
            listener.Stop();
            Assert.Equal("WLS_SUCCESS hello", mEvents[0]);
            Assert.StartsWith("WLS_ERROR 404", mEvents[1]);
            // The posted "a\r\nb" is echoed back, yet the reported info is "ab", so the test
            // expects the line break to be dropped from the reported text.
            Assert.Equal("WLS_SUCCESS ab", mEvents[2]);
        }
    }
}
