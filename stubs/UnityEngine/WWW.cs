// Stand-in for the Unity engine (UnityEngine): WWW, AssetBundle, TextAsset, Resources and Caching, reading the loop's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Reads a file:// URL or a plain path at once (isDone is true right away). An http(s) URL is fetched with
    /// a GET in the background: isDone turns true when the answer is in, and a failed request or a status other
    /// than 2xx sets error ("404 Not Found", or the failure's message). A missing asset bundle under an art
    /// folder (UI/, Art/, Audio/) loads as a blank bundle without error; any other missing file gives an error
    /// and empty bytes.
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient s_http = new HttpClient();
        readonly string m_url;
        byte[] m_bytes = new byte[0];
        AssetBundle m_bundle;
        bool m_blankBundle;
        Task m_request;

        public WWW(string url)
        {
            m_url = url;
            string path = LocalPath(url);
            if (path == null) { m_request = Fetch(url); return; }
            if (File.Exists(path)) { m_bytes = File.ReadAllBytes(path); return; }
            if (IsArtBundle(path)) { m_blankBundle = true; return; }
            error = "404 Not Found: " + path;
        }

        async Task Fetch(string url)
        {
            try
            {
                using (HttpResponseMessage answer = await s_http.GetAsync(url).ConfigureAwait(false))
                {
                    byte[] body = await answer.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (answer.IsSuccessStatusCode) { m_bytes = body; }
                    else { error = (int)answer.StatusCode + " " + answer.ReasonPhrase; }
                }
            }
            catch (Exception e)
            {
                error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }

        public string error { get; private set; }
        public bool isDone { get { return m_request == null || m_request.IsCompleted; } }
        public byte[] bytes { get { return m_bytes; } }
        /// <summary>UTF-8, without a byte order mark.</summary>
        public string text { get { string s = Encoding.UTF8.GetString(m_bytes); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
        /// <summary>The data as an image; blank when it is none.</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(8, 8, TextureFormat.RGB24, false);
                tex.name = AssetName(m_url);
                tex.LoadImage(m_bytes);
                return tex;
            }
        }
        /// <summary>Nothing is played: a blank clip named after the file.</summary>
        public AudioClip audioClip { get { AudioClip clip = new AudioClip(); clip.name = AssetName(m_url); return clip; } }
        /// <summary>The bundle in the data, or null if the data is no bundle (see AssetBundle for the format).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && error == null)
                {
                    m_bundle = m_blankBundle ? AssetBundle.Blank(AssetName(m_url), m_url.Replace('\\', '/').Contains("/Art/")) : AssetBundle.CreateFromMemoryImmediate(m_bytes);
                }
                return m_bundle;
            }
        }

        public void Dispose() { m_bytes = new byte[0]; m_bundle = null; }

        /// <summary>The file path of a file:// URL or a plain path; null for a network URL.</summary>
        internal static string LocalPath(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string p = url.Substring(7);
                while (p.StartsWith("//")) { p = p.Substring(1); }
                return Uri.UnescapeDataString(p);
            }
            return url.Contains("://") ? null : url;
        }

        static bool IsArtBundle(string path)
        {
            string p = path.Replace('\\', '/');
            if (Application.dataPath != string.Empty && p.StartsWith(Application.dataPath)) { p = p.Substring(Application.dataPath.Length); }
            return p.EndsWith(".unity3d", StringComparison.OrdinalIgnoreCase) && (p.Contains("/UI/") || p.Contains("/Art/") || p.Contains("/Audio/"));
        }

        internal static string AssetName(string url)
        {
            string file = url.Replace('\\', '/');
            file = file.Substring(file.LastIndexOf('/') + 1);
            int dot = file.IndexOf('.');
            return dot < 0 ? file : file.Substring(0, dot);
        }
    }

    /// <summary>
    /// A bundle of named assets. On disk it is a zip archive: each entry is one asset, named by the entry's file
    /// name without its extension; the first entry is the main asset. ".png" and ".jpg" entries become Texture2D,
    /// ".prefab" entries blank GameObjects (no scene data is stood in), every other entry a TextAsset of its bytes.
    /// </summary>
    public class AssetBundle : Object
    {
        readonly List<Object> m_assets = new List<Object>();
        bool m_blank;
        /// <summary>A blank bundle of an art model (Art/): its blank assets hold the engine's components only.</summary>
        bool m_artModel;

        public Object mainAsset { get { return m_assets.Count > 0 ? m_assets[0] : null; } }

        /// <summary>The asset of that name and type (type may be null); a blank bundle makes a blank one.</summary>
        public Object Load(string name, Type type)
        {
            foreach (Object o in m_assets)
            {
                if (o.name == name && (type == null || type.IsInstanceOfType(o))) { return o; }
            }
            if (!m_blank) { return null; }
            Object blank = BlankAsset(name, type, m_artModel);
            if (blank != null) { m_assets.Add(blank); }
            return blank;
        }

        /// <summary>Forgets the bundle's data; assets already taken from it stay usable.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) { foreach (Object o in m_assets) { o.m_destroyed = true; } }
            m_assets.Clear();
        }

        internal static AssetBundle Blank(string name, bool artModel = false)
        {
            AssetBundle b = new AssetBundle();
            b.name = name;
            b.m_blank = true;
            b.m_artModel = artModel;
            GameObject standIn = PlayerLoop.StandInArt != null ? PlayerLoop.StandInArt(name) : null;
            b.m_assets.Add(standIn != null ? standIn : GameObject.CreatePlaceholder(name, artModel));
            return b;
        }

        internal static Object BlankAsset(string name, Type type, bool artModel = false)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject)) { return GameObject.CreatePlaceholder(name, artModel); }
            if (type == typeof(Texture) || type == typeof(Texture2D)) { Texture2D t = new Texture2D(8, 8, TextureFormat.RGB24, false); t.name = name; return t; }
            if (type == typeof(AudioClip)) { AudioClip c = new AudioClip(); c.name = name; return c; }
            return null;
        }

        /// <summary>Reads a bundle written as a zip archive; null if the data is no zip.</summary>
        internal static AssetBundle CreateFromMemoryImmediate(byte[] data)
        {
            AssetBundle b = new AssetBundle();
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) { continue; }
                        byte[] bytes;
                        using (Stream s = e.Open()) using (MemoryStream ms = new MemoryStream()) { s.CopyTo(ms); bytes = ms.ToArray(); }
                        string ext = Path.GetExtension(e.Name).ToLowerInvariant();
                        string assetName = Path.GetFileNameWithoutExtension(e.Name);
                        Object asset;
                        if (ext == ".png" || ext == ".jpg") { Texture2D t = new Texture2D(8, 8, TextureFormat.RGB24, false); t.LoadImage(bytes); asset = t; }
                        else if (ext == ".prefab") { asset = GameObject.CreatePlaceholder(assetName); }
                        else { asset = new TextAsset(bytes); }
                        asset.name = assetName;
                        b.m_assets.Add(asset);
                    }
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
            return b;
        }
    }

    /// <summary>Text or bytes from a bundle; ToString gives the text.</summary>
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public byte[] bytes { get { return m_bytes; } }
        public string text { get { string s = Encoding.UTF8.GetString(m_bytes); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        /// <summary>A player holds no built-in resources: every path loads as a blank prefab (the same one on each call).</summary>
        public static Object Load(string path)
        {
            Object o;
            if (!s_loaded.TryGetValue(path, out o) || o == null)
            {
                o = GameObject.CreatePlaceholder(path.Substring(path.LastIndexOf('/') + 1));
                s_loaded[path] = o;
            }
            return o;
        }

        /// <summary>A built-in asset (a font) loads as a blank one of its type, the same one on each call.</summary>
        public static T GetBuiltinResource<T>(string path) where T : Object
        {
            Object o;
            if (!s_loaded.TryGetValue("builtin:" + path, out o) || o == null)
            {
                o = (Object)Activator.CreateInstance(typeof(T), true);
                o.name = path;
                s_loaded["builtin:" + path] = o;
            }
            return (T)o;
        }

        public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(); op.Finish(); return op; }
    }

    public static class Caching
    {
        /// <summary>Nothing is cached: LoadFromCacheOrDownload always reads the file.</summary>
        public static bool CleanCache() { return true; }
    }
}
