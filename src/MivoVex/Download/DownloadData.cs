/*
 * Groups one or more files that are fetched as a single HTTP request and tracks the result of that
 * request across retries. When byte ranges are set, the downloaded buffer holds those ranges back
 * to back, and each range is checked against its own MD5. CreateRequest builds the request and
 * attaches this object's progress, success and failure handlers to it. Those handlers update
 * DownloadSize, Buff, FailedReason and Status. Downloader reads those fields after each attempt to
 * decide whether to report the unit or queue it again.
 */
using System.Text;

namespace MivoVex.Download
{
    public class DownloadData
    {
        /// <summary>
        /// Parallel arrays with one entry per file: index i is the inclusive byte range of file i.
        /// The ranges are assumed to be in ascending order and to follow each other, because a
        /// single request covers m_startPos[0] through the last m_endPos.
        /// </summary>
        private uint[] m_startPos;
        private uint[] m_endPos;
        private string[] m_saveFiles;
        /// <summary>
        /// Collects the reason for every failed attempt, one per line, each prefixed with the
        /// attempt number. It is never cleared, so the final failure report shows the whole retry
        /// history.
        /// </summary>
        public StringBuilder FailedReason;

        /// <summary>
        /// Bytes received in the current attempt only. CreateRequest resets it, so Downloader can
        /// subtract it from its running total when the attempt is discarded.
        /// </summary>
        public int DownloadSize;

        public byte[] Buff;
        public DownloadStatus Status { get; private set; }

        /// <summary>
        /// m_currentRetryCount counts failed attempts. Status becomes FAILED when it reaches
        /// m_totalRetryCount exactly.
        /// </summary>
        private int m_retryCount;
        private int m_totalRetryCount;
        private int m_currentRetryCount;

        private string[] m_md5;

        private string m_cdnFileName;
        private string m_saveFileStr;

        public DownloadData(int retryCount)
        {
            Status = DownloadStatus.NONE;

            DownloadSize = 0;
            Buff = null;
            FailedReason = new StringBuilder();
            m_retryCount = retryCount;
            // Without MD5s a unit gets two rounds of m_retryCount attempts. For example,
            // retryCount 3 allows 6 failures.
            m_totalRetryCount = retryCount * 2;
            m_currentRetryCount = 0;
        }

        public uint[] StartPos
        {
            get { return m_startPos; }
        }

        public uint[] EndPos
        {
            get { return m_endPos; }
        }

        public string[] SaveFiles
        {
            get { return m_saveFiles; }
        }

        public void SetMd5(string[] md5)
        {
            m_md5 = md5;

            if (m_md5 != null)
            {
                // A unit with MD5s gets a third round. Each MD5 mismatch consumes a whole round
                // (see OnSuccess), so mismatches alone end the download after three of them.
                m_totalRetryCount = m_retryCount * 3;
            }
        }

        public void SetPos(uint[] startPos, uint[] endPos, string[] saveFiles)
        {
            m_startPos = startPos;
            m_endPos = endPos;
            m_saveFiles = saveFiles;
        }

        /// <summary>
        /// 创建下载请求
        /// </summary>
        /// <param name="host"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public Request CreateRequest(string host, string fileName)
        {
            // Returns null without touching Status; StartNextRequest counts a null request as a
            // final error for this unit.
            if (string.IsNullOrEmpty(host))
            {
                FailedReason.Append("https host is null or empty");
                return null;
            }

            // A new attempt starts counting from zero, because Downloader has already removed the
            // previous attempt's bytes from its total.
            DownloadSize = 0;
            m_cdnFileName = fileName;
            Request request = null;
            if (m_endPos != null)
            {
                // One ranged request spans every grouped file. For example, ranges 100–199 and
                // 200–249 become a single request for bytes 100 to 249.
                request = new HttpRequest(host, fileName, m_startPos[0], m_endPos[m_endPos.Length - 1], this);
            }
            else
            {
                request = new HttpRequest(host, fileName, this);
            }

            // These handlers are attached before Downloader.StartNextRequest attaches its own.
            // With ordinary multicast events, Status and DownloadSize are therefore updated before
            // Downloader reads them.
            request.OnReceiveData += OnProgress;
            request.OnSuccess += OnSuccess;
            request.OnFailed += OnFailed;
            return request;
        }

        /// <summary>
        /// 检查MD5
        /// 是否下载成功，有待验证
        /// </summary>
        /// <param name="buff"></param>
        /// <returns></returns>
        private bool CheckMD5(byte[] buff)
        {
            // Without positions the buffer is the one whole file.
            if (m_startPos == null)
            {
                // Without ranges there is exactly one MD5, and it covers the whole buffer.
                return FileCheck.CheckByMD5(buff, 0, buff.Length, m_md5[0]);
            }
            int length = m_startPos.Length;
            bool check = true;
            int offset = 0;
            for (int i = 0; i < length; i++)
            {
                // Ranges are inclusive, hence the +1. With ranges 100–199 and 200–249, the checks
                // cover 100 bytes at offset 0 and then 50 bytes at offset 100.
                int bytes = (int) (m_endPos[i] - m_startPos[i]) + 1;
                check &= FileCheck.CheckByMD5(buff, offset, bytes, m_md5[i]);
                if (!check)
                {
                    return false;
                }

                offset += bytes;
            }

            return check;
        }

        public string GetSaveFileStr()
        {
            // The result is cached on first use; SetPos does not clear the cache.
            if (m_saveFileStr != null)
            {
                return m_saveFileStr;
            }

            if (m_saveFiles == null)
            {
                m_saveFileStr = "null";
                return m_saveFileStr;
            }
            // Names are joined with no separator. The result is only used as a label in log
            // output.
            m_saveFileStr = string.Empty;
            for (int i = 0; i < m_saveFiles.Length; i++)
            {
                m_saveFileStr += m_saveFiles[i];
            }
            return m_saveFileStr;
        }

        /// <summary>
        /// 请求成功
        /// </summary>
        /// <param name="request"></param>
        /// <param name="fileName"></param>
        /// <param name="buff"></param>
        /// <param name="userData"></param>
        /// <returns></returns>
        private void OnSuccess(Request request, string fileName, byte[] buff, object userData)
        {
            Buff = buff;
            //检查下载的文件是否完整或损坏
            if (m_md5 != null && !CheckMD5(buff))
            {
                if (m_currentRetryCount < m_retryCount)
                {
                    m_currentRetryCount = m_retryCount - 1;
                }
                else if (m_currentRetryCount < m_retryCount * 2)
                {
                    m_currentRetryCount = m_retryCount * 2 - 1;
                }
                else
                {
                    m_currentRetryCount = m_retryCount * 3 - 1;
                }

                OnFailed(request, fileName, "md5 check failed", this);
            }
            else
            {
                Status = DownloadStatus.SUCCESS;
            }
        }

        private void OnFailed(Request request, string fileName, string reason, object userData)
        {
            // Status stays NONE until the counter equals the total. Downloader reads NONE as a
            // signal to queue the unit for another attempt.
            m_currentRetryCount++;

            if (FailedReason.Length > 0)
            {
                FailedReason.Append("\n");
            }
            FailedReason.Append(m_currentRetryCount + ": " + reason);
            if (m_currentRetryCount == m_totalRetryCount)
            {
                LOG.Log("{0}  Data OnFailed max", GetSaveFileStr());
                Status = DownloadStatus.FAILED;
            }
        }


        private void OnProgress(Request request, string fileName, int size, object userData)
        {
            DownloadSize += size;
        }
    }
}
