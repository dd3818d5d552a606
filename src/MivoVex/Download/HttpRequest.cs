/*
 * Wraps one UnityWebRequest GET for the Request contract. Start sends it, and each Update reports
 * newly received bytes; once the request is done, Update raises exactly one success or failure.
 */
using UnityEngine.Networking;

namespace MivoVex.Download
{
    /// <summary>
    /// Fetches host/fileName whole, or its inclusive byte range [start, end].
    /// </summary>
    public class HttpRequest : Request
    {
        /// <summary>
        /// -1 marks a whole-file request; only the range constructor sets a start of 0 or more.
        /// </summary>
        private long m_start = -1;
        private long m_end = -1;
        private UnityWebRequest m_www;
        private ulong m_received;
        private bool m_done;

        public HttpRequest(string host, string fileName, object userData)
        {
            Url = host + "/" + fileName;
            m_filePath = fileName;
            m_userData = userData;
        }

        public HttpRequest(string host, string fileName, long start, long end, object userData) : this(host, fileName, userData)
        {
            m_start = start;
            m_end = end;
        }

        public override void Start(bool isRetry)
        {
            m_www = UnityWebRequest.Get(Url);
            if (m_start >= 0)
            {
                // The range is inclusive, so start 100 and end 149 asks for 50 bytes.
                m_www.SetRequestHeader("Range", "bytes=" + m_start + "-" + m_end);
            }
            m_www.SendWebRequest();
        }

        public override void Stop()
        {
            if (m_www != null) m_www.Abort();
        }

        public override void Update()
        {
            if (m_www == null || m_done) return;
            ulong received = m_www.downloadedBytes;
            if (received > m_received)
            {
                // Only the growth since the last frame is reported, so the reported sizes add up
                // to the total received.
                RaiseReceiveData((int)(received - m_received));
                m_received = received;
            }
            if (!m_www.isDone) return;
            // Set first, so a finished request raises its result once however often Update runs
            // afterwards.
            m_done = true;
            byte[] data = m_www.downloadHandler.data;
            if (m_www.isNetworkError || m_www.isHttpError)
            {
                RaiseFailed(m_www.error);
            }
            else if (m_start >= 0 && (data == null || data.Length != m_end - m_start + 1))
            {
                // A range answer of any other length fails, for example a server that ignores
                // Range and returns the whole file.
                RaiseFailed("size error: " + (data == null ? 0 : data.Length) + " != " + (m_end - m_start + 1));
            }
            else
            {
                RaiseSuccess(data);
            }
        }

        public override void Dispose()
        {
            if (m_www != null)
            {
                m_www.Dispose();
                m_www = null;
            }
        }
    }
}
