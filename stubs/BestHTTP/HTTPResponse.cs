// Stand-in for the BestHTTP client: the response, with streamed fragments handed out as they arrive.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace BestHTTP
{
    public class HTTPResponse
    {
        readonly Dictionary<string, List<string>> headers = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        readonly List<byte[]> fragments = new List<byte[]>();
        int taken;

        internal HTTPResponse(int statusCode, HttpResponseMessage resp)
        {
            StatusCode = statusCode;
            foreach (var h in resp.Headers) headers[h.Key] = new List<string>(h.Value);
            foreach (var h in resp.Content.Headers) headers[h.Key] = new List<string>(h.Value);
        }

        public int StatusCode { get; private set; }
        public byte[] Data { get; internal set; }
        public string DataAsText { get { return Data == null ? null : Encoding.UTF8.GetString(Data); } }
        public bool IsStreamingFinished { get; internal set; }

        public string GetFirstHeaderValue(string name)
        {
            List<string> v;
            return headers.TryGetValue(name, out v) && v.Count > 0 ? v[0] : null;
        }

        internal int FragmentCount { get { lock (fragments) return fragments.Count; } }

        internal void AddFragment(byte[] buf, int count)
        {
            var f = new byte[count];
            Array.Copy(buf, f, count);
            lock (fragments) fragments.Add(f);
        }

        /// The fragments received since the last call (null when none).
        public List<byte[]> GetStreamedFragments()
        {
            lock (fragments)
            {
                if (taken == fragments.Count) return null;
                var l = fragments.GetRange(taken, fragments.Count - taken);
                taken = fragments.Count;
                return l;
            }
        }
    }
}
