/*
 * Holds the settings a Downloader reads, such as host, file list, ranges, MD5s, retry count and
 * merge mode, and exposes its four notifications as events. Downloader never raises the events
 * directly: it calls the matching Proc method. Each Proc method does nothing when no handler is
 * attached and catches any exception a handler throws, logging it instead of letting it reach the
 * download loop. That protection matters because these calls happen inside request callbacks and
 * inside Update. Exceptions from progress handlers go to LOG.Log, and the others go to LOG.Error.
 */
using System;
using MivoVex.Download;
using LuaFramework;
using UnityEngine;

namespace MivoVex
{
    /// <summary>
    /// 进度回调
    /// </summary>
    /// <param name="size">下载大小: 字节(byte)</param>
    public delegate void OnProgressEvent(int size);
    /// <summary>
    /// 单个文件下载完回调
    /// </summary>
    /// <param name="fileName">文件名</param>
    /// <param name="buff">字节流</param>
    /// <param name="data">DownloadData</param>
    public delegate void OnFileCompleteEvent(string fileName, byte[] buff, DownloadData data);
    /// <summary>
    /// 单个文件下载失败回调
    /// </summary>
    /// <param name="url">下载地址</param>
    /// <param name="fileName">文件名: test.xml</param>
    /// <param name="reason">错误原因</param>
    /// <param name="data">DownloadData</param>
    public delegate void OnFileErrorEvent(string url, string fileName, string reason, DownloadData data);
    /// <summary>
    /// 下载完成回调
    /// </summary>
    /// <param name="isSuccess">装填</param>
    public delegate void OnCompleteEvent(bool isSuccess);

	public class DownloaderConfig
	{        
	    public string HttpHost;
        public string[] TcpHosts;
	    public int RetryCount;
        public string[] FileNames;
        /// <summary>
        /// Can only be set through SetMD5. The per-file Init requires the same count as FileNames,
        /// and merge mode requires it to be set at all.
        /// </summary>
        public string[] Md5s { get; private set; }
        /// <summary>
        /// In merge mode, both position arrays must also have one entry per file, in ascending
        /// order, with inclusive end positions.
        /// </summary>
        public uint[] startPositions;             //开始下载位置
        public uint[] endPositions;             //结束下载位置
        public string integrationFileName;        //TCP连接文件名
        /// <summary>
        /// Merge mode is the default, so a config without positions and MD5s must turn this off
        /// before the Downloader is created.
        /// </summary>
        public bool isMergeFile = true;           //是否合并文件后下载
        public event OnProgressEvent OnProgress;//下载进度
        public event OnFileCompleteEvent OnFileComplete;//某一个文件下载完成
        public event OnFileErrorEvent OnFileError;//某一个文件下载失败
        public event OnCompleteEvent OnComplete;//所有文件下载完成
		public DownloaderConfig(string httpHost, int retryCount, string[] fileNames)
		{
		    // The assertion runs before the fields are assigned, so how an empty host or file list
		    // is handled depends on LOG.Assert.
		    LOG.Assert(!string.IsNullOrEmpty(httpHost) && fileNames != null && fileNames.Length > 0,
                "httpurl and fileNames can not be empty or null!");
            HttpHost = httpHost;
		    RetryCount = retryCount;
		    FileNames = fileNames;
		}

		public void SetTcpHosts(string[] tcpHosts)
		{
			TcpHosts = tcpHosts;
		}

		public void SetMD5(string[] md5s)
		{
		    Md5s = md5s;
		}

	    /// <summary>
	    /// The size passed on is Downloader's cumulative byte total. It can go down when a
	    /// discarded attempt's bytes are subtracted.
	    /// </summary>
	    public void OnProgressProc(int size)
	    {
	        if (OnProgress != null)
	        {
                try
                {
                    OnProgress(size);
                }
                catch (Exception ex)
                {
                    LOG.Log(ex.ToString());
                }
            }
	    }

	    public void OnFileCompleteProc(string fileName, byte[] buff, DownloadData data)
	    {
	        if (OnFileComplete != null)
	        {
                try
                {
                    OnFileComplete(fileName, buff, data);
	            }
	            catch (Exception ex)
	            {
	                LOG.Error(ex.ToString());
	            }
	        }
	    }

	    public void OnFileErrorProc(string url, string fileName, string reason, DownloadData data)
	    {
	        if (OnFileError != null)
	        {
                try
                {
                    OnFileError(url, fileName, reason, data);
	            }
	            catch (Exception ex)
	            {
	                LOG.Error(ex.ToString());
	            }
	        }
	        
	    }

	    public void OnCompleteProc(bool isSucces)
	    {
	        if (OnComplete != null)
	        {
                try
                {
                    OnComplete(isSucces);
	            }
	            catch (Exception ex)
	            {
	                LOG.Error(ex.ToString());
	            }
	        }
        }
	}
}
