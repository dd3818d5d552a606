/*
 * Downloads a set of files over HTTP with a bounded number of requests in flight, retries, and
 * optional merging of neighbouring byte ranges into one request. The constructor turns the config
 * into DownloadData units, one per file or one per merged group, and queues them. Start launches
 * the first requests. Every finished request, successful or not, passes through OnProcess, which
 * counts it as done, reports it, or queues it for retry, and then starts the next unit. The owner
 * must call Update every frame: it moves new requests into the active list, disposes finished
 * ones, ticks the active requests and reports the byte total. The run is complete when successes
 * plus errors equal the number of units, and OnCompleteProc then receives whether there were no
 * errors.
 */
using System;
using System.Collections.Generic;
using MivoVex.Download;
using LuaFramework;
using UnityEngine;
using Object = System.Object;

namespace MivoVex
{
    public class Downloader
    {
        /// <summary>
        /// 同时下载个数
        /// </summary>
        public static int ConcurrentCount = 10;
        /// <summary>
        /// 合并文件最大字节
        /// </summary>
        public static int MaxMergeCount = 1048576;
        /// <summary>
        /// 进度 间隔时间
        /// </summary>
        private const float ProgressInterval = 0.5f;

        private DownloaderConfig m_config;
        /// <summary>
        /// 总下载大小
        /// </summary>
        private int m_downloadSize;
        /// <summary>
        /// 正在下载中
        /// </summary>
        private bool m_isDownloading;
        /// <summary>
        /// 是否下载完毕
        /// </summary>
        private bool m_isDone;
        /// <summary>
        /// 下载失败文件数
        /// </summary>
        private int m_errorCount;
        /// <summary>
        /// 下载成功文件数
        /// </summary>
        private int m_successCount;

        /// <summary>
        /// 需要下载的所有文件
        /// </summary>
        private Dictionary<object, DownloadData> m_dataDic = new Dictionary<object, DownloadData>(); 
        /// <summary>
        /// 等待下载
        /// </summary>
        private Queue<DownloadData> m_waitQueue = new Queue<DownloadData>();
        /// <summary>
        /// 等待重新下载
        /// </summary>
        private Queue<DownloadData> m_retryQueue = new Queue<DownloadData>(); 
        /// <summary>
        /// 正在下载的文件
        /// </summary>
        private List<Request> m_downloadingList = new List<Request>();
        /// <summary>
        /// 需要添加到正在下载列表的请求
        /// </summary>
        private List<Request> m_addList = new List<Request>();
        /// <summary>
        /// 需要移除的请求
        /// </summary>
        private List<Request> m_removeList = new List<Request>();

        /// <summary>
        /// Sets how many requests Start launches at once. After that, each finished request starts
        /// at most one replacement, so the number in flight never grows beyond this value.
        /// </summary>
        private int m_concurrentCount = 10;

        public Downloader(DownloaderConfig config)
        {
            m_config = config;
            // The constructor picks the grouping mode from the config, so isMergeFile and its
            // positions and MD5s must be set before the Downloader is created.
            if (config.isMergeFile)
            {
                InitInMerge(m_config);
            }
            else
            {
                Init(m_config);
            }
        }

        public void SetConcurrentCount(int count)
        {
            m_concurrentCount = count;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="config"></param>
        private void Init(DownloaderConfig config)
        {
            //md5配置检查
            bool checkMD5 = false;
            // Only the counts are compared. MD5 i belongs to file i.
            if (config.Md5s != null)
            {
                LOG.Assert(config.Md5s.Length == config.FileNames.Length,
                    "文件个数与md5个数不一致. file count: " + config.FileNames.Length + " md5 count: " +
                    config.Md5s.Length);
                checkMD5 = true;
            }

            //开始结束位置配置检查
            bool checkStartEndPos = false;
            // Ranges are used only when both arrays are present. Otherwise each file is fetched as
            // a whole with no range.
            if (config.startPositions != null && config.endPositions != null)
            {
                checkStartEndPos = true;
            }
            for (int i = 0; i < config.FileNames.Length; i++)
            {
                DownloadData downloadData = new DownloadData(m_config.RetryCount);
                if (checkMD5)
                {
                    downloadData.SetMd5(new string[] { config.Md5s[i] });
                }
                if (checkStartEndPos)
                {
                    downloadData.SetPos(new uint[]{config.startPositions[i]}, new uint[]{config.endPositions[i]}, new string[]{ config.FileNames[i]});
                }
                // File names are the dictionary keys, so a duplicate name makes Dictionary.Add
                // throw ArgumentException during construction.
                m_dataDic.Add(config.FileNames[i], downloadData);
                m_waitQueue.Enqueue(downloadData);
            }

            m_isDownloading = false;
        }

        /// <summary>
        /// 合并文件下载
        /// </summary>
        private void InitInMerge(DownloaderConfig config)
        {
            List<string> md5List = new List<string>();
            List<uint> startPosList = new List<uint>();
            List<uint> endPosList = new List<uint>();
            List<string> fileList = new List<string>();

            // Merge mode dereferences the position arrays and Md5s unconditionally, so all three
            // must be set. lastPos starts at the first start position, so the gap test never
            // splits off the first file.
            int lastPos = (int)m_config.startPositions[0];
            DownloadData data = null;

            bool isDebug = AppConst.Environment != "PROD";

            int mergeSize = 0;
            int mergeCount = config.FileNames.Length;
            for (int i = 0; i < mergeCount; i++)
            {
                // Inclusive size: a range of 0–99 is 100 bytes.
                int currentSize = (int)(m_config.endPositions[i] - m_config.startPositions[i]) + 1;

                // A new group starts when the file is more than one byte away from the previous
                // file's end, when the current group has already reached MaxMergeCount, or when
                // this file alone is that large. The size test runs before the file is added, so a
                // group can overshoot. With a limit of 1048576, a group holding 1000000 bytes
                // still accepts a 500000-byte file, and the next file then starts a new group.
                if ((Mathf.Abs((int)(m_config.startPositions[i] - lastPos)) > 1) ||
                    mergeSize >= MaxMergeCount || currentSize >= MaxMergeCount)
                {
                    if (data != null)
                    {
                        data.SetMd5(md5List.ToArray());
                        data.SetPos(startPosList.ToArray(),endPosList.ToArray(),fileList.ToArray());
                        m_dataDic.Add(data, data);
                        m_waitQueue.Enqueue(data);

                        if (isDebug)
                            LOG.Log("merge file count = {0}", md5List.Count);
                    }

                    md5List.Clear();
                    startPosList.Clear();
                    endPosList.Clear();
                    fileList.Clear();
                    data = new DownloadData(m_config.RetryCount);
                    mergeSize = 0;
                }

                // Reached on the first file when none of the split conditions hold.
                if (data == null)
                    data = new DownloadData(m_config.RetryCount);

                md5List.Add(config.Md5s[i]);
                startPosList.Add(config.startPositions[i]);
                endPosList.Add(config.endPositions[i]);
                fileList.Add(config.FileNames[i]);
                mergeSize += currentSize;

                lastPos = (int)m_config.endPositions[i];
            }

            // Flushes the last group, which the loop never closes itself. Every merged unit gets
            // MD5s and therefore three retry rounds.
            if (data != null)
            {
                data.SetMd5(md5List.ToArray());
                data.SetPos(startPosList.ToArray(), endPosList.ToArray(), fileList.ToArray());
                m_dataDic.Add(data, data);
                m_waitQueue.Enqueue(data);
            }

            m_isDownloading = false;
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        public void Start()
        {
            m_isDownloading = true;

            // StartNextRequest returns early when both queues are empty, so having fewer units
            // than the concurrency limit is fine.
            for (int i = 0; i < m_concurrentCount; i++)
            {
                StartNextRequest();
            }
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            // Pending requests are stopped too, because Update may not have moved them into the
            // active list yet.
            for (int i = 0; i < m_addList.Count; i++)
            {
                m_addList[i].Stop();
            }

            for (int i = 0; i < m_downloadingList.Count; i++)
            {
                m_downloadingList[i].Stop();
            }

            m_isDownloading = false;
        }

        private void CheckIsDone()
        {
            // Every unit ends as exactly one success or one error, and a unit that is retried does
            // not count. The total therefore reaches the unit count only once.
            m_isDone = m_successCount + m_errorCount == m_dataDic.Count;
            if (m_isDone)
            {
                m_config.OnCompleteProc(m_errorCount == 0);
            }
            else
            {
                // Replaces the request that just finished, which keeps the number in flight steady
                // while work remains.
                StartNextRequest();
            }
        }

        /// <summary>
        /// 开始下一个请求
        /// </summary>
        private void StartNextRequest()
        {
            DownloadData downloadData = null;
            bool isRetry = false;
            // Retries are served before new units, so a failing unit is tried again before the
            // remaining files start.
            if (m_retryQueue.Count > 0)
            {
                downloadData = m_retryQueue.Dequeue();
                isRetry = true;
            }
            else if (m_waitQueue.Count > 0)
            {
                downloadData = m_waitQueue.Dequeue();
            }

            if (downloadData == null)
            {
                return;
            }

            // Every unit requests config.integrationFileName. Units differ only by the byte range
            // stored in their DownloadData.
            Request request = downloadData.CreateRequest(m_config.HttpHost, m_config.integrationFileName);
            if (request == null)
            {
                // An empty host fails the unit at once. Because CheckIsDone then starts the next
                // unit, all queued units fail through this recursion within a single call.
                m_config.OnFileErrorProc(string.Empty, m_config.integrationFileName, downloadData.FailedReason.ToString(), downloadData);

                m_errorCount++;
                CheckIsDone();
                return;
            }

            request.OnReceiveData += OnReceiveData;
            request.OnSuccess += OnSuccess;
            request.OnFailed += OnFailed;
            request.Start(isRetry);
            // Added on the next Update instead of right away. This method also runs from request
            // callbacks fired inside Update's loop over m_downloadingList, and changing that list
            // during the foreach would throw.
            m_addList.Add(request);
        }

        /// <summary>
        /// 请求成功
        /// </summary>
        private void OnSuccess(Request request, string filePath, byte[] buff, Object userData)
        {
            OnProcess(request, filePath, userData);
        }

        private void OnProcess(Request request, string filePath, object userData)
        {
            // userData is the DownloadData that CreateRequest passed to the request's constructor.
            DownloadData downloadData = userData as DownloadData;
            if (downloadData == null)
            {
                LOG.Error("Downloader OnProcess userData is NotDownloadData");
                return;
            }

            // DownloadData's own handlers have already set Status by the time this runs, so this
            // branch reflects the outcome of the attempt that just finished.
            if (downloadData.Status == DownloadStatus.SUCCESS)
            {
                m_successCount++;
                m_config.OnFileCompleteProc(filePath, downloadData.Buff, downloadData);
            }
            else if (downloadData.Status == DownloadStatus.FAILED)
            {
                m_errorCount++;
                // The bytes of a failed attempt are taken off the total, so the reported progress
                // counts only data that is kept.
                m_downloadSize -= downloadData.DownloadSize;
                m_config.OnFileErrorProc(request.Url, filePath, downloadData.FailedReason.ToString(), downloadData);
            }
            else
            {
                // The unit still has attempts left. Its partial bytes are removed so the progress
                // total does not count them twice when the unit is downloaded again.
                m_downloadSize -= downloadData.DownloadSize;
                m_retryQueue.Enqueue(downloadData);
            }

            // Disposal is deferred to Update for the same reason that additions are.
            m_removeList.Add(request);
            CheckIsDone();
        }

        private void OnFailed(Request request, string filePath, string reason, Object userData)
        {
            OnProcess(request, filePath, userData);
        }

        private void OnReceiveData(Request request, string filePath, int size, Object userData)
        {
            m_downloadSize += size;
        }

        public void Update()
        {
            // Nothing happens before Start or after completion, so requests queued for removal
            // during the final callback stay in the list.
            if (m_isDownloading && !m_isDone)
            {
                foreach (var request in m_addList)
                {
                    m_downloadingList.Add(request);
                }
                m_addList.Clear();

                // Finished requests are disposed and dropped before the remaining requests are
                // ticked, so a completed request is never updated again.
                foreach (var request in m_removeList)
                {
                    request.Dispose();
                    m_downloadingList.Remove(request);
                }
                m_removeList.Clear();

                // Callbacks fired by request.Update can queue additions and removals; those are
                // applied on the next frame. The cumulative byte total is then reported once per
                // frame.
                foreach (var request in m_downloadingList)
                {
                    if (request != null)
                    {
                        request.Update();
                    }
                }

                //进度
                m_config.OnProgressProc(m_downloadSize);
            }
        }

    }
}
