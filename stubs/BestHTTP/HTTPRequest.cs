// Stand-in for the BestHTTP client: HTTPRequest runs on HttpClient in the background; callbacks come from the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP
{
    public enum HTTPMethods { Get }
    public enum HTTPRequestStates { Initial, Queued, Processing, Finished, Error, Aborted, ConnectionTimedOut, TimedOut }
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, long downloaded, long downloadLength);

    public class HTTPRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly Uri uri;
        readonly OnRequestFinishedDelegate callback;
        readonly CancellationTokenSource cts = new CancellationTokenSource();
        List<KeyValuePair<string, string>> fields;
        string range;
        volatile bool done, aborted;
        HTTPRequestStates endState;
        HTTPResponse response;
        long downloaded, length = -1, shownProgress;
        int announced;

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback) { }
        /// <summary>
        /// The methodType argument is ignored here: the request is a POST when AddField was used
        /// and a GET otherwise, whereas BestHTTP sends the method it is given.
        /// </summary>
        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            this.uri = uri;
            this.callback = callback;
            StreamFragmentSize = 4096;
        }

        public bool DisableCache { get; set; }   // the stand-in keeps no cache
        public bool UseStreaming { get; set; }
        public int StreamFragmentSize { get; set; }
        public OnDownloadProgressDelegate OnProgress;
        public HTTPRequestStates State { get; private set; }
        public Exception Exception { get; private set; }

        /// Makes the request a form POST.
        public void AddField(string fieldName, string value)
        {
            if (fields == null) fields = new List<KeyValuePair<string, string>>();
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        /// Asks for the inclusive byte range.
        public void SetRangeHeader(long firstBytePos, long lastBytePos) { range = "bytes=" + firstBytePos + "-" + lastBytePos; }

        public HTTPRequest Send()
        {
            State = HTTPRequestStates.Queued;
            HTTPUpdateDelegator.Add(this);
            Task.Run(Run);
            return this;
        }

        async Task Run()
        {
            try
            {
                var msg = new HttpRequestMessage(fields != null ? HttpMethod.Post : HttpMethod.Get, uri);
                if (fields != null) msg.Content = new FormUrlEncodedContent(fields);
                if (range != null) msg.Headers.TryAddWithoutValidation("Range", range);
                using (var resp = await client.SendAsync(msg, HttpCompletionOption.ResponseHeadersRead, cts.Token))
                {
                    // A status outside 200 to 299 ends here as Error with a null response, whereas
                    // BestHTTP reports such an answer as Finished with the response and its status
                    // code.
                    if (!resp.IsSuccessStatusCode) throw new HttpRequestException("HTTP " + (int)resp.StatusCode + " " + resp.ReasonPhrase);
                    var r = new HTTPResponse((int)resp.StatusCode, resp);
                    length = resp.Content.Headers.ContentLength ?? -1;
                    response = r;
                    using (var s = await resp.Content.ReadAsStreamAsync(cts.Token))
                    {
                        var ms = new MemoryStream();
                        var buf = new byte[UseStreaming ? Math.Max(1, StreamFragmentSize) : 65536];
                        int fill = 0, n;
                        while ((n = await s.ReadAsync(buf, fill, buf.Length - fill, cts.Token)) > 0)
                        {
                            Interlocked.Add(ref downloaded, n);
                            if (!UseStreaming) { ms.Write(buf, 0, n); continue; }
                            fill += n;
                            if (fill == buf.Length) { r.AddFragment(buf, fill); fill = 0; }
                        }
                        if (UseStreaming) { if (fill > 0) r.AddFragment(buf, fill); }
                        else r.Data = ms.ToArray();
                    }
                }
                endState = HTTPRequestStates.Finished;
            }
            catch (OperationCanceledException e)
            {
                endState = aborted ? HTTPRequestStates.Aborted : HTTPRequestStates.TimedOut;
                if (!aborted) Exception = e;
            }
            catch (Exception e) { Exception = e; endState = HTTPRequestStates.Error; }
            done = true;
        }

        /// Runs on the main thread each frame; true once the final callback was made.
        internal bool Dispatch()
        {
            bool finished = done;   // read first: once done, d holds every byte
            long d = Interlocked.Read(ref downloaded);
            if (d != shownProgress && OnProgress != null) { shownProgress = d; Call(() => OnProgress(this, d, length)); }
            if (!finished)
            {
                if (response == null) return false;
                State = HTTPRequestStates.Processing;
                int count = response.FragmentCount;
                if (UseStreaming && count > announced) { announced = count; Call(() => callback(this, response)); }
                return false;
            }
            State = aborted ? HTTPRequestStates.Aborted : endState;
            if (State == HTTPRequestStates.Finished) response.IsStreamingFinished = UseStreaming;
            if (callback != null) Call(() => callback(this, State == HTTPRequestStates.Finished ? response : null));
            return true;
        }

        static void Call(Action a)
        {
            try { a(); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); }
        }

        public void Abort()
        {
            if (State >= HTTPRequestStates.Finished || aborted) return;
            aborted = true;
            cts.Cancel();
        }

        public void Dispose() { if (done && State >= HTTPRequestStates.Finished) response = null; }
    }
}
