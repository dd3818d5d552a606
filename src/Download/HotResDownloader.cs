/*
 * Turns a list of FileEntity records into a DownloaderConfig whose parallel arrays give each
 * file's name, md5 and byte range in the joined file. The resulting Downloader is kept running
 * from this component's Update. Callers fetch the single instance with Get, call SetDownloadFiles,
 * then StartWithCB. Each finished download is cut into per-file zips under zipPath, and the final
 * outcome goes to IsSuccess and to the callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaFramework;
using MivoVex;
using MivoVex.Download;
using UnityEngine;

namespace Download
{
    /// <summary>
    /// Downloads hot-update files as ranges of the server's joined file and cuts them into zipPath.
    /// </summary>
    public class HotResDownloader : MonoBehaviour
    {
        /// <summary>The joined file holding every published zip, read by byte ranges.</summary>
        public const string IntegrationFileName = "hotres.bytes";
        public const int RetryCount = 3;

        private static HotResDownloader s_instance;
        private Downloader m_downloader;
        private string m_zipPath;
        private Action<bool> m_callback;

        public bool IsSuccess { get; private set; }

        /// <summary>
        /// Creates the instance lazily on a GameObject that survives scene loads; later calls
        /// return the same one.
        /// </summary>
        public static HotResDownloader Get()
        {
            if (s_instance == null)
            {
                GameObject go = new GameObject("HotResDownloader");
                DontDestroyOnLoad(go);
                s_instance = go.AddComponent<HotResDownloader>();
            }
            return s_instance;
        }

        public void SetDownloadFiles(List<FileEntity> files, string url, string zipPath)
        {
            m_zipPath = zipPath;
            // Resets the result for a new batch; a downloader made by an earlier call is replaced
            // and no longer updated.
            IsSuccess = false;
            string[] names = new string[files.Count];
            string[] md5s = new string[files.Count];
            uint[] starts = new uint[files.Count];
            uint[] ends = new uint[files.Count];
            // Index i is the same file in all four arrays, so their order follows files.
            for (int i = 0; i < files.Count; i++)
            {
                names[i] = files[i].fileName;
                md5s[i] = files[i].md5;
                starts[i] = files[i].startPos;
                ends[i] = files[i].endPos;
            }
            DownloaderConfig config = new DownloaderConfig(url, RetryCount, names);
            config.SetMD5(md5s);
            config.startPositions = starts;
            config.endPositions = ends;
            config.integrationFileName = IntegrationFileName;
            config.isMergeFile = AppConst.downloadMergeFile != 0;
            config.OnFileComplete += OnFileComplete;
            config.OnFileError += OnFileError;
            config.OnComplete += OnComplete;
            m_downloader = new Downloader(config);
        }

        /// <summary>
        /// Needs SetDownloadFiles first, since m_downloader is only created there.
        /// </summary>
        public void StartWithCB(Action<bool> callback)
        {
            m_callback = callback;
            m_downloader.Start();
        }

        private void OnFileComplete(string fileName, byte[] buff, DownloadData data)
        {
            // data.Buff holds the saved files back to back, each range inclusive; e.g. ranges 0–99
            // and 100–149 write 100 bytes from offset 0, then 50 bytes from offset 100. Existing
            // files are overwritten.
            int offset = 0;
            for (int i = 0; i < data.SaveFiles.Length; i++)
            {
                int count = (int)(data.EndPos[i] - data.StartPos[i]) + 1;
                string path = Path.Combine(m_zipPath, data.SaveFiles[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(data.Buff, offset, count);
                }
                offset += count;
            }
        }

        private void OnFileError(string url, string fileName, string reason, DownloadData data)
        {
            LOG.Error("HotResDownloader {0} {1}: {2}", url, data.GetSaveFileStr(), reason);
        }

        private void OnComplete(bool isSuccess)
        {
            // Set before the callback runs, so the callback can read IsSuccess.
            IsSuccess = isSuccess;
            if (m_callback != null)
            {
                m_callback(isSuccess);
            }
        }

        private void Update()
        {
            if (m_downloader != null)
            {
                m_downloader.Update();
            }
        }
    }
}
