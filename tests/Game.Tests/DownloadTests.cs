/*
 * Exercises the download layer against a local UpdateServer.Server or ad hoc HttpListener servers.
 * DownloadTask is tested for errors, reset, ranged answers and chunked answers. HotResDownloader
 * is tested with merging on and off, and Downloader for MD5 retries, whole-file fetches and merged
 * groups. Tests publish seeded random files under a temp directory and read the published
 * version.txt back into FileEntity records. Asynchronous work is driven by pumping PlayerLoop
 * until a result appears. Dispose restores the static Downloader.MaxMergeCount, stops the server
 * and deletes the directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Download;
using LuaFramework;
using MivoVex;
using MivoVex.Download;
using UnityEngine;
using Xunit;

public class DownloadTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "dltest-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Captured so Dispose can restore the static after a test changes it.
    /// </summary>
    readonly int maxMerge = Downloader.MaxMergeCount;
    UpdateServer.Server server;

    public DownloadTests() { PlayerLoop.Reset(); }

    public void Dispose()
    {
        Downloader.MaxMergeCount = maxMerge;
        if (server != null) server.Stop();
        Directory.Delete(dir, true);
    }

    // Publishes the named files (random content of the given sizes) and starts the server.
    void Serve(params (string name, int size)[] files)
    {
        // The fixed seed keeps the published bytes, and therefore their MD5s, identical on every
        // run.
        var rnd = new System.Random(1);
        foreach (var f in files)
        {
            string p = Path.Combine(dir, "pub", f.name);
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            var b = new byte[f.size];
            rnd.NextBytes(b);
            File.WriteAllBytes(p, b);
        }
        server = UpdateServer.Server.Start(0, Path.Combine(dir, "pub"), "1.0.0");
    }

    string Published(string name) { return Path.Combine(server.Root, "hotres", name); }

    /// <summary>
    /// Reads version.txt in the order Server.Publish writes it: a count, then per file the zip
    /// name, zip MD5, size, content MD5, module, and start and inclusive end offsets in the joined
    /// file. For example, a first zip of 150 bytes has start 0 and end 149.
    /// </summary>
    List<FileEntity> Entities()
    {
        var r = new BinaryReader(new MemoryStream(File.ReadAllBytes(Published("version.txt"))));
        var l = new List<FileEntity>();
        for (int n = r.ReadInt32(); n > 0; n--)
            l.Add(new FileEntity { fileName = r.ReadString(), md5 = r.ReadString(), size = r.ReadInt64(), check = r.ReadString(),
                module = r.ReadInt32(), startPos = r.ReadUInt32(), endPos = r.ReadUInt32() });
        return l;
    }

    /// <summary>
    /// Pumps PlayerLoop in 20 ms steps, plus the optional tick, with a 5 ms sleep between rounds,
    /// for at most 30 seconds. The closing assertion turns a timeout into a test failure.
    /// </summary>
    static void RunUntil(Func<bool> done, Action tick = null)
    {
        var end = DateTime.Now.AddSeconds(30);
        while (!done() && DateTime.Now < end)
        {
            PlayerLoop.Run(0.02f);
            if (tick != null) tick();
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    [Fact]
    public void DownloadTask_JoinsParts_FailsOnMissingFile_AndResets()
    {
        // 3 MiB plus 123 bytes, so the length is not a whole number of MiB.
        Serve(("big.bin", 3 * 1048576 + 123));
        var task = new DownloadTask();
        string path = Path.Combine(dir, "out", "big.zip");
        // The server answers a path that does not exist with 404, and the task must finish with an
        // error.
        task.Download(server.PublishUrl + "/missing.bin", path);
        RunUntil(() => task.finish);
        Assert.NotNull(task.error);

        // Reset must clear finish and the progress count so the same task can run again.
        task.Reset();
        Assert.False(task.finish);
        Assert.Equal(0, task.current);
        task.Download(server.PublishUrl + "/big.bin.zip", path);
        RunUntil(() => task.finish);
        Assert.Null(task.error);
        Assert.Equal(new FileInfo(Published("big.bin.zip")).Length, task.length);
        Assert.Equal(task.length, task.current);
        // Comparing MD5s of the saved file and the published zip proves the parts were joined in
        // order.
        Assert.Equal(Util.md5file(Published("big.bin.zip")), Util.md5file(path));
    }

    // Serves body chunked (no content-length) at any path; a range gets 206 only when honourRange.
    static HttpListener ChunkedServer(byte[] body, bool honourRange, out string url)
    {
        // Starting and stopping a TcpListener on port 0 yields a free port number for the
        // HttpListener.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/f";
        probe.Stop();
        var listener = new HttpListener();
        // Drops the trailing "f" so the prefix ends in a slash, as HttpListener requires, and
        // every path under the root is served.
        listener.Prefixes.Add(url.Substring(0, url.Length - 1));
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() =>
                {
                    try
                    {
                        int from = 0, to = body.Length - 1;
                        string range = c.Request.Headers["Range"];
                        if (honourRange && range != null)
                        {
                            // Skips the six-character "bytes=" prefix and needs both ends;
                            // anything else throws, and the catch aborts the response.
                            string[] p = range.Substring(6).Split('-');
                            from = int.Parse(p[0]);
                            to = int.Parse(p[1]);
                            c.Response.StatusCode = 206;
                        }
                        // Chunked encoding sends no Content-Length, so the client cannot learn the
                        // size from a header.
                        c.Response.SendChunked = true;
                        c.Response.OutputStream.Write(body, from, to - from + 1);
                        c.Response.Close();
                    }
                    catch (Exception) { c.Response.Abort(); }
                });
            }
        });
        return listener;
    }

    [Fact]
    public void DownloadTask_IgnoredRangeFails_ResetClearsIt_ChunkedAnswerJoins()
    {
        // 2 MiB plus 77 bytes of seeded random data.
        var body = new byte[2 * 1048576 + 77];
        new System.Random(2).NextBytes(body);
        string ignoring, honouring;
        using (var a = ChunkedServer(body, false, out ignoring))
        using (var b = ChunkedServer(body, true, out honouring))
        {
            var task = new DownloadTask();
            string path = Path.Combine(dir, "out", "chunked.bin");
            task.Download(ignoring, path);
            RunUntil(() => task.finish);
            // A server that ignores Range answers 200, and the task must report this as an error
            // naming the status.
            Assert.Contains("HTTP 200", task.error);

            task.Reset();
            task.Download(honouring, path);
            RunUntil(() => task.finish);
            Assert.Null(task.error);
            // The 206 chunked parts must join into exactly the original body.
            Assert.Equal(body, File.ReadAllBytes(path));
        }
    }

    [Fact]
    public void HotResDownloader_PutsEveryFileInPlace_MergedAndUnmerged()
    {
        // fish.ab sits under the numeric folder 8, which Publish turns into module 8 and strips
        // from the name.
        Serve(("a.txt", 100), ("lua/Main.lua", 2000), ("8/fish.ab", 70000), ("b.bin", 1));
        var files = Entities();
        Assert.Contains(files, e => e.fileName == "fish.ab.zip" && e.module == 8);
        Downloader.MaxMergeCount = 4096;
        // One pass with merged download (1) and one unmerged (0), both against the same published
        // files.
        foreach (int merge in new[] { 1, 0 })
        {
            AppConst.downloadMergeFile = merge;
            string zipPath = Path.Combine(dir, "zip" + merge);
            bool? result = null;
            var d = HotResDownloader.Get();
            d.SetDownloadFiles(files, server.PublishUrl, zipPath);
            d.StartWithCB(ok => result = ok);
            RunUntil(() => result != null);
            Assert.True(result.Value && d.IsSuccess);
            foreach (var e in files)
                Assert.Equal(e.md5, Util.md5file(Path.Combine(zipPath, e.fileName)));
        }
    }

    // Runs a Downloader over the entities; returns OnComplete's value.
    bool RunDownloader(List<FileEntity> files, bool merge, OnFileCompleteEvent onFile, OnFileErrorEvent onError, string[] md5s = null)
    {
        var config = new DownloaderConfig(server.PublishUrl, 2, files.Select(e => e.fileName).ToArray());
        // md5s overrides the published MD5s so a test can inject a wrong one; the start and end
        // positions locate each zip in the joined file.
        config.SetMD5(md5s ?? files.Select(e => e.md5).ToArray());
        config.startPositions = files.Select(e => e.startPos).ToArray();
        config.endPositions = files.Select(e => e.endPos).ToArray();
        config.integrationFileName = HotResDownloader.IntegrationFileName;
        config.isMergeFile = merge;
        if (onFile != null) config.OnFileComplete += onFile;
        if (onError != null) config.OnFileError += onError;
        bool? result = null;
        config.OnComplete += ok => result = ok;
        var downloader = new Downloader(config);
        downloader.Start();
        // Downloader.Update is passed as the tick because this test drives the downloader directly
        // rather than through HotResDownloader.
        RunUntil(() => result != null, downloader.Update);
        return result.Value;
    }

    [Fact]
    public void Downloader_WrongMd5_RetriesThenFails()
    {
        Serve(("a.txt", 500), ("b.txt", 600));
        var files = Entities();
        var errors = new List<string>();
        DownloadData bad = null;
        int good = 0;
        bool ok = RunDownloader(files, false, (f, b, d) => good++, (url, f, reason, d) => { errors.Add(reason); bad = d; },
            new[] { files[0].md5, "0123456789abcdef0123456789abcdef" });
        Assert.False(ok);
        Assert.Equal(1, good);
        // A single error event despite retries: only the final failure raises OnFileError, and its
        // reason matches the data's FailedReason.
        Assert.Single(errors);
        Assert.Equal(DownloadStatus.FAILED, bad.Status);
        Assert.Equal(bad.FailedReason.ToString(), errors[0]);
        // The reason holds three md5 failure lines, one per attempt, before the download gives up.
        Assert.Equal(3, errors[0].Split('\n').Count(l => l.EndsWith("md5 check failed")));
    }

    [Fact]
    public void Downloader_WithoutPositions_FetchesTheWholeFile_WithoutHostCompletesFailed()
    {
        Serve(("a.txt", 500));
        var e = Entities()[0];
        foreach (string host in new[] { server.PublishUrl, "" })
        {
            // With no start or end positions and integrationFileName naming the file itself, the
            // whole zip is fetched as is.
            var config = new DownloaderConfig(server.PublishUrl, 2, new[] { e.fileName });
            config.HttpHost = host;
            config.SetMD5(new[] { e.md5 });
            config.integrationFileName = e.fileName;
            config.isMergeFile = false;
            byte[] got = null;
            bool? result = null;
            config.OnFileComplete += (f, buff, d) => got = buff;
            config.OnComplete += ok => result = ok;
            var downloader = new Downloader(config);
            downloader.Start();
            RunUntil(() => result != null, downloader.Update);
            Assert.Equal(host != "", result.Value);
            // With an empty HttpHost the run completes with false and delivers no bytes; with a
            // host it delivers the exact published zip.
            Assert.Equal(host != "" ? File.ReadAllBytes(Published(e.fileName)) : null, got);
        }
    }

    [Fact]
    public void Downloader_InitInMerge_SplitsAtGapAndMaxMergeCount()
    {
        Serve(("f0.bin", 1000), ("f1.bin", 1000), ("f2.bin", 1000), ("f3.bin", 1000), ("f4.bin", 1000), ("f5.bin", 1000));
        var files = Entities();
        // Removing f3 leaves a gap between the end of f2 and the start of f4, which no merged
        // range may cross.
        files.RemoveAt(3);
        // With the limit one byte above a single zip's size, the expected groups are f0+f1, f2
        // alone before the gap, and f4+f5.
        Downloader.MaxMergeCount = (int)files[0].size + 1;
        var groups = new List<string>();
        var cut = new List<bool>();
        Assert.True(RunDownloader(files, true, (f, b, d) =>
        {
            // A merged buffer holds its zips back to back, so each zip is checked against its own
            // MD5 at a running offset.
            groups.Add(string.Join(",", d.SaveFiles));
            int offset = 0;
            for (int i = 0; i < d.SaveFiles.Length; i++)
            {
                var e = files.First(x => x.fileName == d.SaveFiles[i]);
                cut.Add(FileCheck.CheckByMD5(b, offset, (int)e.size, e.md5));
                offset += (int)e.size;
            }
        }, null));
        groups.Sort();
        Assert.Equal(new[] { "f0.bin.zip,f1.bin.zip", "f2.bin.zip", "f4.bin.zip,f5.bin.zip" }, groups);
        // All five remaining zips must be cut out of their buffers correctly.
        Assert.Equal(5, cut.Count(c => c));
    }
}
