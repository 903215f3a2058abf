// Stand-in for Unity's engine: UnityEngine.WWW (real HTTP through HttpClient - GET, or POST when a body is given,
// with the caller's headers, to the address EngineLoop.SetHost gives a host - and file:// reads), Hash128 and
// Caching. A WWW is yielded by coroutines until done; an HTTP status of 400 or more sets error to "<code> <reason>",
// as Unity does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();
        // Host name -> base address that requests to it go to instead (EngineLoop.SetHost).
        internal static readonly Dictionary<string, string> s_Hosts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        readonly string m_Url;
        readonly Task m_Task;
        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        volatile bool m_Done;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        AssetBundle m_Bundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            var copy = headers != null ? new Dictionary<string, string>(headers) : new Dictionary<string, string>();
            Uri uri;
            string to;
            string address = Uri.TryCreate(url, UriKind.Absolute, out uri) && s_Hosts.TryGetValue(uri.Host, out to) ? to + uri.PathAndQuery : url;
            m_Task = Task.Run(() => Fetch(address, postData, copy));
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }

        async Task Fetch(string address, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (m_Url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = Uri.UnescapeDataString(m_Url.Substring(7));
                    if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
                    else m_Error = "Couldn't open file " + path;
                    return;
                }
                var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, address);
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                foreach (var h in headers)
                {
                    if (req.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        req.Content.Headers.Remove(h.Key);
                        req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                using (var resp = await s_Http.SendAsync(req, m_Cancel.Token).ConfigureAwait(false))
                {
                    m_Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if ((int)resp.StatusCode >= 400) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (OperationCanceledException) { m_Error = "Request aborted"; }
            catch (Exception e) { m_Error = e.InnerException != null ? e.InnerException.Message : e.Message; }
            finally { m_Done = true; }
        }

        void Wait() { if (!m_Done) m_Task.Wait(); }

        public override bool keepWaiting { get { return !m_Done; } }
        public bool isDone { get { return m_Done; } }
        public float progress { get { return m_Done ? 1f : 0f; } }
        public string url { get { return m_Url; } }
        public string error { get { Wait(); return m_Error; } }
        public byte[] bytes { get { Wait(); return m_Bytes; } }
        public string text { get { Wait(); return Encoding.UTF8.GetString(m_Bytes); } }
        public AssetBundle assetBundle
        {
            get
            {
                Wait();
                if (m_Bundle == null && m_Error == null) m_Bundle = AssetBundle.LoadFromMemory(m_Bytes);
                return m_Bundle;
            }
        }

        public void Dispose() { if (!m_Done) m_Cancel.Cancel(); }
    }

    [Serializable]
    public struct Hash128
    {
        readonly ulong m_Hi, m_Lo;
        public Hash128(ulong hi, ulong lo) { m_Hi = hi; m_Lo = lo; }
        public static Hash128 Parse(string hashString)
        {
            string s = (hashString ?? "").PadRight(32, '0');
            ulong hi, lo;
            ulong.TryParse(s.Substring(0, 16), System.Globalization.NumberStyles.HexNumber, null, out hi);
            ulong.TryParse(s.Substring(16, 16), System.Globalization.NumberStyles.HexNumber, null, out lo);
            return new Hash128(hi, lo);
        }
        public override string ToString() { return m_Hi.ToString("x16") + m_Lo.ToString("x16"); }
    }

    public static class Caching
    {
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static bool compressionEnabled { get; set; } = true;
    }
}
