/*
 * Defines the contract the Downloader drives. Subclasses implement Start, Stop, Update and Dispose
 * and report through the protected Raise helpers, which pass the subclass's file path and user
 * data to each event.
 */
namespace MivoVex.Download
{
    public enum DownloadStatus
    {
        NONE,
        SUCCESS,
        FAILED,
    }

    /// <summary>
    /// These signatures carry the request itself plus the filePath and userData given at
    /// construction, so one handler can serve many requests.
    /// </summary>
    public delegate void OnReceiveDataEvent(Request request, string filePath, int size, object userData);
    public delegate void OnSuccessEvent(Request request, string filePath, byte[] buff, object userData);
    public delegate void OnFailedEvent(Request request, string filePath, string reason, object userData);

    /// <summary>
    /// A download the Downloader drives: Update runs each frame, reports new bytes, then success or failure once.
    /// </summary>
    public abstract class Request
    {
        public string Url;
        public event OnReceiveDataEvent OnReceiveData;
        public event OnSuccessEvent OnSuccess;
        public event OnFailedEvent OnFailed;

        protected string m_filePath;
        protected object m_userData;

        public abstract void Start(bool isRetry);
        public abstract void Stop();
        public abstract void Update();
        public abstract void Dispose();

        protected void RaiseReceiveData(int size)
        {
            // Each helper does nothing when no handler is attached.
            if (OnReceiveData != null) OnReceiveData(this, m_filePath, size, m_userData);
        }

        protected void RaiseSuccess(byte[] buff)
        {
            if (OnSuccess != null) OnSuccess(this, m_filePath, buff, m_userData);
        }

        protected void RaiseFailed(string reason)
        {
            if (OnFailed != null) OnFailed(this, m_filePath, reason, m_userData);
        }
    }
}
