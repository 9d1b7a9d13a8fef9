// Stand-in for Unity's WWW: a request to a file path, a file:// URL or an http:// URL (the tests
// and the player reach only this machine), done in the background and yielded from a coroutine.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient s_Client = new HttpClient();
        private readonly Task m_Task;
        private byte[] m_Bytes = new byte[0];
        private string m_Error;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            m_Task = Task.Run(() => Fetch(url, postData));
        }

        private async Task Fetch(string address, byte[] postData)
        {
            try
            {
                if (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    HttpResponseMessage response = postData == null
                        ? await s_Client.GetAsync(address).ConfigureAwait(false)
                        : await s_Client.PostAsync(address, new ByteArrayContent(postData)).ConfigureAwait(false);
                    m_Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                else
                {
                    string path = address.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(address).LocalPath : address;
                    m_Bytes = File.ReadAllBytes(path);
                }
            }
            catch (Exception e)
            {
                m_Error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + address : e.Message;
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return m_Task.IsCompleted; } }
        /// <summary>
        /// Progress jumps straight from 0 to 1 when the background read ends, whereas Unity's WWW
        /// reports fractional download progress.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { m_Task.Wait(); return m_Error; } }
        public byte[] bytes { get { m_Task.Wait(); return m_Bytes; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// Dispose does nothing in this stub, while Unity's WWW releases the request.
        /// </summary>
        public void Dispose() { }
    }

    public class AssetBundleManifest : Object
    {
        internal string[] m_Bundles = new string[0];
        public string[] GetAllAssetBundles() { return (string[])m_Bundles.Clone(); }
    }

    /// <summary>Plain: a bundle file is read as the list of bundle names its manifest holds, one a line.</summary>
    public class AssetBundle : Object
    {
        private string m_Path;
        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? new AssetBundle { m_Path = path, name = Path.GetFileName(path) } : null;
        }
        public Object LoadAsset(string name)
        {
            if (name != "AssetBundleManifest") return null;
            AssetBundleManifest m = new AssetBundleManifest { name = name };
            m.m_Bundles = Array.FindAll(File.ReadAllLines(m_Path), l => l.Trim().Length > 0);
            return m;
        }
        /// <summary>
        /// Unload ignores its argument and frees nothing here, unlike Unity, which unloads the
        /// bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
