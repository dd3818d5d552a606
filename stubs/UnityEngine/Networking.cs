// Stand-in for the Unity engine: WWW and UnityWebRequest over HttpClient (http) or direct file reads, in the background.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    /// One background read of a URL or file path.
    internal sealed class WebJob
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        public long code, received;
        public byte[] data;
        public string error;
        public bool networkError, aborted;
        public volatile bool done;
        readonly CancellationTokenSource cts = new CancellationTokenSource();

        public void Abort() { aborted = true; cts.Cancel(); }

        public WebJob(string url, Dictionary<string, string> headers, int timeoutSeconds)
        {
            if (timeoutSeconds > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
            Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                        await Http(url, headers);
                    else
                        ReadFile(url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url, headers);
                }
                catch (OperationCanceledException) { networkError = true; error = aborted ? "Request aborted" : "Request timeout"; }
                catch (Exception e) { networkError = true; error = e.InnerException != null ? e.InnerException.Message : e.Message; }
                finally { done = true; }
            });
        }

        async Task Http(string url, Dictionary<string, string> headers)
        {
            var req = new HttpRequestMessage(HttpMethod.Get, url);
            foreach (var h in headers) req.Headers.TryAddWithoutValidation(h.Key, h.Value);
            using (var resp = await client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cts.Token))
            {
                code = (long)resp.StatusCode;
                var ms = new MemoryStream();
                using (var s = await resp.Content.ReadAsStreamAsync(cts.Token))
                {
                    var buf = new byte[65536];
                    int n;
                    while ((n = await s.ReadAsync(buf, 0, buf.Length, cts.Token)) > 0) { ms.Write(buf, 0, n); received += n; }
                }
                data = ms.ToArray();
                if (code >= 400) error = "HTTP/1.1 " + code + " " + resp.ReasonPhrase;
            }
        }

        void ReadFile(string path, Dictionary<string, string> headers)
        {
            if (!File.Exists(path)) { networkError = true; error = "Cannot open file: " + path; return; }
            byte[] all = File.ReadAllBytes(path);
            string range;
            code = 200;
            if (headers.TryGetValue("Range", out range) && range.StartsWith("bytes="))
            {
                var p = range.Substring(6).Split('-');
                long from = long.Parse(p[0]), to = p[1].Length > 0 ? Math.Min(long.Parse(p[1]), all.Length - 1) : all.Length - 1;
                var part = new byte[Math.Max(0, to - from + 1)];
                Array.Copy(all, from, part, 0, part.Length);
                all = part;
                code = 206;
            }
            received = all.Length;
            data = all;
        }
    }

    /// The old download class: starts at construction; yield it to wait for it.
    public class WWW : CustomYieldInstruction
    {
        readonly WebJob job;
        public WWW(string url) { job = new WebJob(url, new Dictionary<string, string>(), 0); }
        public override bool keepWaiting { get { return !job.done; } }
        public byte[] bytes { get { return job.done && job.data != null ? job.data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    public class TextAsset : Object
    {
        byte[] m_Bytes;
        internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }
        public byte[] bytes { get { return m_Bytes; } }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] m_Data;
        public byte[] data { get { return m_Data; } }
        public string text { get { return m_Data == null ? null : Encoding.UTF8.GetString(m_Data); } }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        WebJob job;
        UnityWebRequestAsyncOperation op;

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri, downloadHandler = new DownloadHandlerBuffer() }; }

        public string url { get; set; }
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public void SetRequestHeader(string name, string value) { headers[name] = value; }

        /// <summary>
        /// Calling this a second time starts another job here, whereas Unity throws
        /// InvalidOperationException for a request that was already sent.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            op = new UnityWebRequestAsyncOperation();
            job = new WebJob(url, headers, timeout);
            var j = job;
            Task.Run(async () =>
            {
                while (!j.done) await Task.Delay(5);
                if (downloadHandler != null) downloadHandler.m_Data = j.data;
                op.done = true;
            });
            return op;
        }

        public bool isDone { get { return op != null && op.isDone; } }
        public bool isNetworkError { get { return isDone && job.networkError; } }
        public bool isHttpError { get { return isDone && !job.networkError && job.code >= 400; } }
        public string error { get { return isDone ? job.error : null; } }
        public ulong downloadedBytes { get { return job == null ? 0 : (ulong)job.received; } }
        public void Abort() { if (job != null) job.Abort(); }
        public void Dispose() { if (job != null && !job.done) job.Abort(); }
    }
}
