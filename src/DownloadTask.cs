/*
 * Downloads one URL into a file by splitting it into at most five byte ranges fetched at the same
 * time. Download sends a first request only to learn the size. It then has SubTaskDownload create
 * one DownloadSubTask per range and queues ProcessWrite as a background work item. Each subtask's
 * response callback passes its streamed fragments to Write, which counts progress and queues them,
 * and ProcessWrite drains that queue into the file at each fragment's offset. OnFinish removes
 * subtasks as they end, and after the last one the writer sets finish once the queue is empty.
 * Reset stops all of this and clears the state before a new Download.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BestHTTP;
using UnityEngine;

/// <summary>
/// 分段下载的子任务
/// </summary>
public class DownloadSubTask
{
    public string url;
    public long from;
    public long to;
    private DownloadTask task;
    /// <summary>
    /// Bytes of this range received so far. It is also the offset inside the range where the next
    /// fragments belong.
    /// </summary>
    public int current;

    public HTTPRequest request { get; private set; }
    public string error { get; private set; }

    public DownloadSubTask(DownloadTask task, string url, long from, long to)
    {
        this.task = task;
        this.url = url;
        this.from = from;
        this.to = to;
    }

    public void DoDownload()
    {
        // Streaming with caching off means OnResponse can be called in the Processing state with
        // partial data before the final Finished call.
        request = new HTTPRequest(new Uri(url), new OnRequestFinishedDelegate(OnResponse));
        request.SetRangeHeader(from, to);
        request.DisableCache = true;
        request.UseStreaming = true;
        request.StreamFragmentSize = 4096;
        request.Send();
    }

    private void OnResponse(HTTPRequest req, HTTPResponse resp)
    {
        // Only 206 answers the range: an error page or a whole body must not be written at the segment's offset.
        if (resp != null && resp.StatusCode != 206 && task != null)
        {
            error = "HTTP " + resp.StatusCode;
            // Kept in a local because Abort clears task before OnFinish is reached.
            DownloadTask owner = task;
            Abort();
            owner.OnFinish(this);
            return;
        }
        List<byte[]> fragments = null;
        switch (req.State)
        {
            case HTTPRequestStates.Initial:
                break;
            case HTTPRequestStates.Queued:
                break;
            case HTTPRequestStates.Processing:
                // Write is given current before it grows, so these fragments land right after the
                // bytes already queued for this range. Advancing current first would leave a gap.
                // Example: after 8192 bytes, a 4096-byte fragment is written at from + 8192 and
                // current becomes 12288.
                fragments = resp.GetStreamedFragments();
                if (fragments == null)
                {
                    fragments = new List<byte[]>();
                }
                if (task != null)
                {
                    task.Write(from, to, current, fragments);
                }
                for (int i = 0; i < fragments.Count; i++)
                {
                    current += fragments[i].Length;
                }
                break;
            case HTTPRequestStates.Finished:
                fragments = resp.GetStreamedFragments();
                if (fragments == null)
                {
                    fragments = new List<byte[]>();
                }
                if (task != null)
                {
                    task.Write(from, to, current, fragments);
                }
                for (int i = 0; i < fragments.Count; i++)
                {
                    current += fragments[i].Length;
                }
                // The last fragments are queued before OnFinish, so the writer still receives them
                // after the final subtask has reported.
                if (task != null)
                {
                    task.OnFinish(this);
                }
                break;
            case HTTPRequestStates.Error:
            case HTTPRequestStates.Aborted:
            case HTTPRequestStates.ConnectionTimedOut:
            case HTTPRequestStates.TimedOut:
                // Error and timeout states record a message and still report to the owner, so the
                // subtask is removed and its error joins the task's error.
                error = req.Exception == null ? req.State.ToString() : req.Exception.Message;
                if (task != null)
                {
                    task.OnFinish(this);
                }
                break;
        }
    }

    public void Abort()
    {
        // task is cleared before the request is aborted, so any later callback for this request
        // finds no owner and neither writes nor reports.
        task = null;
        if (request != null)
        {
            request.Abort();
            request = null;
        }
    }
}

/// <summary>
/// 多段并行下载文件任务
/// </summary>
public class DownloadTask
{
    /// <summary>
    /// Target bytes per range. The range count is the length divided by this, kept between 1 and
    /// MaxThreadNum.
    /// </summary>
    private const int SingleDownloadSize = 1048576;
    private const int MaxThreadNum = 5;
    /// <summary>
    /// ProcessWrite gives up with an error once failed write attempts exceed this count.
    /// </summary>
    private const int MaxWriteFailedTimes = 200;

    public string url;
    public string path;
    /// <summary>
    /// Set by OnFinish when the last subtask has ended. ProcessWrite waits for this and an empty
    /// queue before it sets finish.
    /// </summary>
    private bool subTaskFinish;
    private bool isStartSubTask;
    private HTTPRequest request;
    private bool pathExists;
    /// <summary>
    /// Set by Reset to end the ProcessWrite loop, which clears it again on exit.
    /// </summary>
    private bool abort;
    /// <summary>
    /// These collections are touched both by response callbacks and by the ProcessWrite work item,
    /// hence the synchronized wrappers.
    /// </summary>
    private ArrayList subTasks = ArrayList.Synchronized(new ArrayList());
    private object lockObject = new object();
    private Queue queue = Queue.Synchronized(new Queue());
    private List<string> subTaskErrors = new List<string>();

    public long length { get; private set; }
    /// <summary>
    /// Sum of the fragment bytes handed to Write across all ranges, to compare against length for
    /// progress.
    /// </summary>
    public long current { get; private set; }
    public bool finish { get; private set; }
    public string error { get; private set; }

    public void Download(string url, string path)
    {
        this.url = url;
        this.path = path;
        abort = false;
        request = new HTTPRequest(new Uri(url), (req, resp) =>
        {
            if (req.State == HTTPRequestStates.Processing || req.State == HTTPRequestStates.Finished)
            {
                try
                {
                    string contentLength = resp.GetFirstHeaderValue("content-length");
                    long size;
                    // A chunked answer has no content-length; the whole body is in hand then.
                    if (!long.TryParse(contentLength, out size) && resp.Data != null)
                    {
                        size = resp.Data.Length;
                    }
                    // If the header is absent and no body is held, TryParse has left size at 0,
                    // and SubTaskDownload turns that into a single range.
                    length = size;
                    // The probe's body is not used; the ranges fetch the content again.
                    req.Abort();
                    SubTaskDownload();
                    // The writer starts after the subtasks exist and keeps running until their
                    // last OnFinish and an empty queue.
                    ThreadManager.QueueUserWorkItem(new WaitCallback(ProcessWrite), null);
                }
                catch (Exception e)
                {
                    Debug.LogError("下载文件失败:" + e);
                    // Once ranges are running, their own callbacks decide the outcome, so a probe
                    // failure sets no error.
                    if (!isStartSubTask)
                    {
                        finish = true;
                        error = req.Exception == null ? req.State.ToString() : req.Exception.Message;
                    }
                }
                finally
                {
                    // Overrides the catch branch: finish stays false while any subtask is pending
                    // and becomes true if none was created.
                    finish = subTasks.Count <= 0;
                }
            }
            else
            {
                if (!isStartSubTask)
                {
                    finish = true;
                    error = req.Exception == null ? req.State.ToString() : req.Exception.Message;
                }
                Debug.LogError(string.Format("error = {0}, isStartSubTask = {1}", error, isStartSubTask));
            }
        });
        request.Send();
    }

    private void SubTaskDownload()
    {
        // Stops a second probe callback from splitting the file again.
        if (isStartSubTask)
        {
            return;
        }
        isStartSubTask = true;
        // Example: a length of 3,500,000 gives 3 ranges with blockSize 1,166,666 and remainder 2,
        // so the ranges are 0–1,166,665, 1,166,666–2,333,331 and 2,333,332–3,499,999. Below 1 MiB
        // a single range covers the file, and from 5 MiB up the count stays 5.
        int taskNum = (int)(length / SingleDownloadSize);
        if (taskNum > MaxThreadNum)
        {
            taskNum = MaxThreadNum;
        }
        if (taskNum <= 0)
        {
            taskNum = 1;
        }
        long remainder = length % taskNum;
        long blockSize = length / taskNum;
        for (int i = 0; i < taskNum; i++)
        {
            DownloadSubTask subTask;
            // Range ends are inclusive, as in the HTTP Range header, hence the - 1. The last range
            // also takes the remainder.
            if (i == taskNum - 1)
            {
                subTask = new DownloadSubTask(this, url, i * blockSize, (i + 1) * blockSize + remainder - 1);
            }
            else
            {
                subTask = new DownloadSubTask(this, url, i * blockSize, (i + 1) * blockSize - 1);
            }
            subTasks.Add(subTask);
        }
        // Any old file is removed before the ranges start, so ProcessWrite builds it afresh at the
        // full length.
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        if (File.Exists(path))
        {
            Debug.LogError("文件不应该存在了!!!!!!!!!!!!!" + path);
        }
        for (int i = 0; i < subTasks.Count; i++)
        {
            ((DownloadSubTask)subTasks[i]).DoDownload();
        }
    }

    public void Write(long from, long to, long subCurrent, List<byte[]> fragments)
    {
        for (int i = 0; i < fragments.Count; i++)
        {
            // Write only counts and queues. All file access is left to ProcessWrite.
            current += fragments[i].Length;
        }
        queue.Enqueue(new WriteData { from = from, to = to, current = subCurrent, fragments = fragments });
    }

    private void ProcessWrite(object state)
    {
        int writeFailedTimes = 0;
        while (!abort)
        {
            if (queue.Count > 0)
            {
                try
                {
                    // pathExists becomes true only when the directory had to be created here; if
                    // the directory already exists, the check simply repeats on later passes.
                    if (!pathExists)
                    {
                        string dir = Path.GetDirectoryName(path);
                        if (!Directory.Exists(dir))
                        {
                            pathExists = Directory.CreateDirectory(dir).Exists;
                        }
                    }
                    // The file is reopened for every queued item with no sharing. SetLength keeps
                    // it at the full size, so seeking past bytes not yet written still works.
                    using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    {
                        if (!fs.CanWrite || !fs.CanSeek)
                        {
                            Debug.LogError("CanWrite=" + fs.CanWrite + ",CanSeek=" + fs.CanSeek);
                            // continue jumps straight back to the loop test without sleeping and
                            // without counting a failure, and the item stays queued.
                            continue;
                        }
                        // Peek, not Dequeue: the item leaves the queue only after it is fully
                        // written and flushed, so a failed write is retried on the next pass.
                        WriteData data = (WriteData)queue.Peek();
                        long from = data.from;
                        long to = data.to;
                        long subCurrent = data.current;
                        List<byte[]> fragments = data.fragments;
                        fs.SetLength(length);
                        fs.Seek(from + subCurrent, SeekOrigin.Begin);
                        for (int i = 0; i < fragments.Count; i++)
                        {
                            fs.Write(fragments[i], 0, fragments[i].Length);
                        }
                        fs.Flush();
                        queue.Dequeue();
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError("写入失败:" + e);
                    writeFailedTimes++;
                }
            }
            Thread.Sleep(1);
            // On success, finish is set only here: after the last subtask has reported and every
            // queued write is on disk.
            if (queue.Count <= 0 && subTaskFinish)
            {
                finish = true;
                break;
            }
            // More than MaxWriteFailedTimes failed attempts, that is 201, end the loop with an
            // error even if items remain queued.
            if (writeFailedTimes > MaxWriteFailedTimes)
            {
                finish = true;
                error = "该文件无法写入,可能已经被锁定了";
                Debug.LogError(error);
                break;
            }
        }
        // Clears the stop signal that Reset set, after the loop has ended.
        abort = false;
    }

    public void OnFinish(DownloadSubTask subTask)
    {
        // Errors are collected per subtask and joined only when the last subtask ends; for
        // example, two failures give "HTTP 404\nTimedOut\n". finish is left to ProcessWrite, so
        // queued data is still written.
        if (subTask.error != null)
        {
            subTaskErrors.Add(subTask.error);
        }
        subTasks.Remove(subTask);
        if (subTasks.Count <= 0)
        {
            if (subTaskErrors.Count > 0)
            {
                for (int i = 0; i < subTaskErrors.Count; i++)
                {
                    string subError = subTaskErrors[i];
                    if (subError != null)
                    {
                        if (error == null)
                        {
                            error = string.Empty;
                        }
                        error = error + subError + "\n";
                    }
                }
            }
            subTaskFinish = true;
        }
    }

    public void Reset()
    {
        // Stops the probe, signals the writer to exit and detaches every subtask so its callbacks
        // no longer reach this task, then clears the per-download state. length is kept until the
        // next probe overwrites it.
        if (request != null)
        {
            request.Abort();
            request = null;
        }
        abort = true;
        for (int i = 0; i < subTasks.Count; i++)
        {
            ((DownloadSubTask)subTasks[i]).Abort();
        }
        subTasks.Clear();
        subTaskErrors.Clear();
        queue.Clear();
        subTaskFinish = false;
        isStartSubTask = false;
        finish = false;
        error = null;
        current = 0;
    }

    /// <summary>
    /// One queued write: the range start, plus current as the range's byte count before these
    /// fragments, so the file position is from + current.
    /// </summary>
    private class WriteData
    {
        public long from;
        public long to;
        public long current;
        public List<byte[]> fragments;
    }
}
