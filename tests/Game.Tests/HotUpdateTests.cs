/*
 * Drives the hot-update flow against a local UpdateServer.Server. It covers version checks that
 * download and unzip changed files, new-version dialogs, the Android APK download, and failures
 * shown as retry dialogs. The lower tasks (GetUpdateFilesTask, VerifyCompressFilesTask,
 * DecompressTask, FirstStartupLoadTask) are also tested on their own. Each test gets a fresh
 * persistent data path seeded from the project's StreamingAssets and config, a cleared
 * UpdateManager singleton and an AppMain. Outcomes are awaited by pumping PlayerLoop, and dialog
 * buttons are pressed by invoking onClick directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Version;
using Xunit;

public class HotUpdateTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "hotupdate-" + Guid.NewGuid().ToString("N"));
    UpdateServer.Server server;
    (bool, bool)? done;

    public HotUpdateTests()
    {
        PlayerLoop.Reset();
        Application.persistentDataPath = dir;
        // Clears the singleton so that no UpdateManager state carries over from an earlier test.
        UpdateManager._instance = null;
        Directory.CreateDirectory(Util.DataPath);
        // Walks up from the test binary's folder until it finds one that contains
        // src/StreamingAssets.
        string d = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(d, "src/StreamingAssets"))) d = Path.GetDirectoryName(d);
        foreach (string f in Directory.GetFiles(Path.Combine(d, "src/StreamingAssets")))
            File.Copy(f, Util.DataPath + Path.GetFileName(f));
        AppMain.InitConfig(File.ReadAllText(Util.DataPath + "config.txt"));
        // AppMain's config read can finish inside AddComponent; this name keeps its CheckInit from making a GameManager.
        new GameObject("GameManager");
        // StopAllCoroutines halts whatever AppMain started on its own, so each test starts its own
        // check.
        new GameObject("AppMain").AddComponent<AppMain>().StopAllCoroutines();
    }

    public void Dispose()
    {
        if (server != null) server.Stop();
        Directory.Delete(dir, true);
    }

    // Publishes name/content pairs and points UpdateUrl at the server.
    void Serve(string version, params string[] files)
    {
        string pub = Path.Combine(dir, "pub");
        Directory.CreateDirectory(pub);
        for (int i = 0; i < files.Length; i += 2)
        {
            string p = Path.Combine(pub, files[i]);
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            File.WriteAllText(p, files[i + 1]);
        }
        server = UpdateServer.Server.Start(0, pub, version);
        // The server treats any POST with cmd=version as a version request, whatever the path.
        AppConst.UpdateUrl = server.Url + "/update";
    }

    /// <summary>
    /// done stays null until OnComplete reports its two flags. In these tests (true, true) follows
    /// a fetch, (false, true) a check that finds nothing new, and (false, false) an unreachable
    /// server.
    /// </summary>
    void Check(LuaFunction onStart = null)
    {
        done = null;
        new CheckGameVersion { OnComplete = (h, s) => done = (h, s), OnStartHotres = onStart }.Start();
    }

    /// <summary>
    /// Unlike an assertion helper it only stops after 20 s, so callers must check the outcome
    /// themselves; a pause of 0 runs frames back to back.
    /// </summary>
    static void Frames(Func<bool> until, int pause = 2)
    {
        var sw = Stopwatch.StartNew();
        while (!until() && sw.ElapsedMilliseconds < 20000) { PlayerLoop.Run(0.02f); Thread.Sleep(pause); }
    }

    /// <summary>
    /// The dialog is found by object name, so these helpers throw a NullReferenceException when it
    /// is not open.
    /// </summary>
    static GameObject Dialog { get { return GameObject.Find("Abonormal"); } }
    static string Message { get { return Dialog.transform.Find("Message").GetComponent<Text>().text; } }
    static void Press(string button) { Dialog.transform.Find(button).GetComponent<Button>().onClick.Invoke(); }
    static string Label(string button) { return Dialog.transform.Find(button).Find("Text").GetComponent<Text>().text; }
    static byte[] Version() { return File.ReadAllBytes(Util.DataPath + "version.txt"); }

    [Fact]
    public void Start_FetchesAndUnzipsTheFiles_ThenFindsNothingNew()
    {
        // Two files, one in a subfolder, so unzipping must recreate lua/.
        Serve("1.0.0", "a.txt", "A", "lua/b.lua", "B");
        var lua = new LuaState();
        lua.Start();
        lua.DoString("n = 0 function OnStart() n = n + 1 end function Count() return n end");
        var bundle = new AssetBundle();
        // A bundle registered under a.txt; bundle == null later uses Object equality, which
        // reports the unloaded bundle as null once a.txt is updated.
        LuaHelper.GetResourceManager().AddBundle("a.txt", bundle);
        Check(lua.GetFunction("OnStart"));
        Frames(() => done != null);
        Assert.Equal((true, true), done);
        Assert.Equal("A", File.ReadAllText(Util.DataPath + "a.txt"));
        Assert.Equal("B", File.ReadAllText(Util.DataPath + "lua/b.lua"));
        // The local version list now names both zips.
        Assert.Equal(new[] { "a.txt.zip", "lua/b.lua.zip" }, UpdateManager.ParseVersion(Version(), "").Keys.OrderBy(k => k));
        // The Lua OnStart callback ran exactly once.
        Assert.Equal(1, Convert.ToInt32(lua.GetFunction("Count").Call()[0]));
        Assert.True(bundle == null);
        Assert.Null(GameObject.Find("LoadingStage"));

        // A second check against the same version finds nothing new and does not call OnStart
        // again.
        Check(lua.GetFunction("OnStart"));
        Frames(() => done != null);
        Assert.Equal((false, true), done);
        Assert.Equal(1, Convert.ToInt32(lua.GetFunction("Count").Call()[0]));
        lua.Dispose();
    }

    [Fact]
    public void TwoModuleUpdatesInOneSession_BothStayInVersionList()
    {
        // Numeric folders publish a.txt under module 8 and b.txt under module 16.
        Serve("1.0.0", "8/a.txt", "A", "16/b.txt", "B");
        Check();
        Frames(() => done != null);
        UpdateManager.Instance.Complete(8);
        UpdateManager.Instance.UpdateVersion(16);
        // Completing module 8 and then updating module 16 must leave both entries in version.txt.
        Assert.Equal(new[] { "a.txt.zip", "b.txt.zip" }, UpdateManager.ParseVersion(Version(), "").Keys.OrderBy(k => k));
    }

    [Fact]
    public void NewVersion_UpdateOpensTheApkUrl_CancelQuits()
    {
        // Serving 2.0.0 brings up the new-version dialog. With ForceUpdate left at "1", Ok opens
        // the APK URL and Cancel requests quit.
        Serve("2.0.0");
        Check();
        Frames(() => Dialog != null);
        Press("Ok");
        Assert.Equal(server.ApkUrl, Application.lastOpenedURL);
        Press("Cancel");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void NewVersion_Skip_StartsLuaAndClosesTheDialog()
    {
        Serve("2.0.0");
        // ForceUpdate "0" relabels Cancel as the skip button, and pressing it goes on to start
        // Lua.
        server.ForceUpdate = "0";
        Directory.CreateDirectory(Util.DataPath + "lua");
        // A minimal Main.lua gives the Lua start after skipping something to load.
        File.WriteAllText(Util.DataPath + "lua/Main.lua", "function Main() end");
        // The GameManager component starts the check here, so Check is not called.
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        Frames(() => Dialog != null && Label("Cancel") == "跳过");
        Press("Cancel");
        Frames(() => LuaHelper.GetLuaState() != null);
        Assert.NotNull(LuaHelper.GetLuaState());
        Assert.Null(Dialog);
        UnityEngine.Object.DestroyImmediate(gm.gameObject);
    }

    // Serves version 2.0.0 with an APK of the given size, on Android; returns where the APK is saved.
    string ServeApk(int size)
    {
        Serve("2.0.0");
        // Replaces the server's placeholder APK; the version answer reads its length on each
        // request, so the size field becomes the requested size.
        File.WriteAllBytes(Path.Combine(server.Root, "game.apk"), new byte[size]);
        Application.platform = RuntimePlatform.Android;
        return Application.persistentDataPath + AppConst.ApkName;
    }

    void PressUpdate()
    {
        Check();
        Frames(() => Dialog != null);
        Press("Ok");
    }

    [Fact]
    public void ApkDownload_ShowsProgressInMegabytes()
    {
        // 3 << 20 is 3 MiB, so the final progress text is 3.00M/3.00M.
        ServeApk(3 << 20);
        // Cleared so the wait below only ends on a new install request.
        NativeBridge.Instance.lastInstallPath = null;
        PressUpdate();
        // The dialog closes as soon as the download starts.
        Assert.Null(Dialog);
        Frames(() => NativeBridge.Instance.lastInstallPath != null);
        Assert.Equal("3.00M/3.00M", UpdateManager.Instance.description);
    }

    [Fact]
    public void ApkDownload_AsksInstallOnce_WhenTheFileHoldsAllBytes()
    {
        string apk = ServeApk(300000);
        var sizes = new List<long>();
        // Logs the APK's length each time an install request is logged, which shows both how many
        // requests arrive and whether the file was complete at that moment.
        Application.logMessageReceived += (c, st, t) => { if (c.StartsWith("NativeBridge.InstallAPK")) sizes.Add(File.Exists(apk) ? new FileInfo(apk).Length : 0); };
        // Frames without a pause, over several downloads, so that a callback comes while the request ends.
        for (int i = 0; i < 10; i++)
        {
            sizes.Clear();
            PressUpdate();
            Frames(() => sizes.Contains(300000), 0);
            // Exactly one install request per round, made only once all 300000 bytes are on disk.
            Assert.Equal(new long[] { 300000 }, sizes);
        }
        Assert.Equal(apk, NativeBridge.Instance.lastInstallPath);
    }

    [Fact]
    public void BadZipMd5_ShowsRetry_AndWritesNoVersion()
    {
        Serve("1.0.0", "a.txt", "A");
        // Flipping the last byte of the joined file, which belongs to the only zip, breaks that
        // zip's MD5.
        string joined = Path.Combine(server.Root, "hotres", Download.HotResDownloader.IntegrationFileName);
        byte[] b = File.ReadAllBytes(joined);
        b[b.Length - 1] ^= 0xFF;
        File.WriteAllBytes(joined, b);
        byte[] before = Version();
        Check();
        Frames(() => Dialog != null);
        Assert.Equal("网络不稳定，下载数据包失败，请重试？", Message);
        // The check does not complete; it waits on the retry dialog instead.
        Assert.Null(done);
        // Neither version.txt nor the data folder changes, so a retry starts from the old state.
        Assert.Equal(before, Version());
        Assert.False(File.Exists(Util.DataPath + "a.txt"));
    }

    [Fact]
    public void FailedVersionRequest_CompletesUnsuccessful_ErrorCodeAsksAgain()
    {
        // Nothing is expected to listen on port 1, so the request fails and the check completes
        // with (false, false).
        AppConst.UpdateUrl = "http://127.0.0.1:1/update";
        Check();
        Frames(() => done != null);
        Assert.Equal((false, false), done);

        Serve("1.0.0");
        // A non-zero error_code brings up the retry dialog; clearing it before pressing Ok lets
        // the repeated check succeed with nothing new.
        server.ErrorCode = 3;
        Check();
        Frames(() => Dialog != null);
        Assert.Equal("检查更新失败，请重试", Message);
        server.ErrorCode = 0;
        Press("Ok");
        Frames(() => done != null);
        Assert.Equal((false, true), done);
    }

    /// <summary>
    /// Writes a version list in the same layout as the server's version.txt, with size 10 and range
    /// 0 to 9 for every file and md5 and check given per file.
    /// </summary>
    static byte[] List(params (string name, int module, string check, string md5)[] files)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write(files.Length);
        foreach (var f in files)
        {
            w.Write(f.name); w.Write(f.md5); w.Write(10L); w.Write(f.check); w.Write(f.module); w.Write(0u); w.Write(9u);
        }
        return ms.ToArray();
    }

    [Fact]
    public void GetUpdateFilesTask_SortsFilesByStateAndModule()
    {
        Directory.CreateDirectory(Util.DataZipPath);
        File.WriteAllText(Util.DataZipPath + "kept.zip", "k");
        string md5 = Util.md5file(Util.DataZipPath + "kept.zip");
        File.WriteAllText(Util.DataPath + "same", "s");
        File.WriteAllText(Util.DataPath + "version_num.txt", "7");
        // Remote list: same and kept match the local list, changed and mod carry new check values,
        // added is new, and ../zip/out.zip also appears.
        File.WriteAllBytes(Util.DataPath + "version_remote.txt", List(("../zip/out.zip", 0, "c", ""), ("same.zip", 0, "c", ""),
            ("kept.zip", 0, "c", md5), ("changed.zip", 0, "new", ""), ("mod.zip", 4, "new", ""), ("added.zip", 0, "c", "")));
        File.WriteAllBytes(Util.DataPath + "version.txt", List(("same.zip", 0, "c", ""), ("kept.zip", 0, "c", md5),
            ("changed.zip", 0, "old", ""), ("mod.zip", 4, "old", "")));
        var task = new GetUpdateFilesTask("http://127.0.0.1:1", Util.DataZipPath, "7");
        string error = "none";
        task.OnCompelete = e => error = e;
        while (task.MoveNext()) { }
        Assert.Null(error);
        // Only changed.zip and added.zip are fetched. same and kept are current, mod.zip belongs
        // to module 4 and waits for that module, and out.zip is in neither list.
        Assert.Equal(new[] { "changed.zip", "added.zip" }, task.updateFiles.Select(f => f.fileName));
        // kept.zip is already downloaded but is still queued for unzipping, ahead of the two
        // fetched zips.
        Assert.Equal(new[] { "kept.zip", "changed.zip", "added.zip" }, task.needUncompressFiles.Select(f => f.fileName));
        // Each fetched file has size 10, so 2 × 10 = 20.
        Assert.Equal(20, task.totalSize);
        Assert.True(UpdateManager.Instance.NeedUpdate(4));
    }

    [Fact]
    public void VerifyAndDecompress_RejectBadZips()
    {
        Directory.CreateDirectory(Util.DataZipPath);
        // A non-zip file with a matching MD5 passes verification, so verification checks MD5 only;
        // unzipping it then fails with an error that starts with the file name.
        File.WriteAllText(Util.DataZipPath + "x.zip", "not a zip");
        var files = new List<FileEntity> { new FileEntity { fileName = "x.zip", md5 = Util.md5file(Util.DataZipPath + "x.zip") } };
        var verify = new VerifyCompressFilesTask(files);
        while (verify.MoveNext()) { }
        Assert.True(verify.verify);
        files[0].md5 = "0";
        verify = new VerifyCompressFilesTask(files);
        while (verify.MoveNext()) { }
        Assert.False(verify.verify);
        var unzip = new DecompressTask(files);
        while (unzip.MoveNext()) { }
        Assert.StartsWith("x.zip", unzip.error);
    }

    /// <summary>
    /// Runs task as a nested coroutine, then calls next, so the caller learns when the task has
    /// ended.
    /// </summary>
    static IEnumerator Then(IEnumerator task, Action next) { yield return task; next(); }

    /// <summary>
    /// Runs FirstStartupLoadTask on AppMain's coroutines and returns its error, which is null on
    /// success.
    /// </summary>
    static string Extract(string from, string to)
    {
        var task = new FirstStartupLoadTask(from, to);
        bool end = false;
        AppMain.Instance.StartCoroutine(Then(task, () => end = true));
        Frames(() => end);
        return task.error;
    }

    [Fact]
    public void FirstStartupLoadTask_CopiesTheTreeOnlyInUpdateMode()
    {
        string from = dir + "/from", to = dir + "/to";
        Directory.CreateDirectory(from + "/lua");
        File.WriteAllText(from + "/lua/m.lua", "m");
        Directory.CreateDirectory(to);
        File.WriteAllText(to + "/old", "o");
        // With UpdateMode off the task does nothing: the old file stays and nothing is copied.
        AppConst.UpdateMode = false;
        Assert.Null(Extract(from, to));
        Assert.True(File.Exists(to + "/old"));
        Assert.False(Directory.Exists(to + "/lua"));

        // With UpdateMode on, the target's old contents are replaced by a copy of the source tree.
        AppConst.UpdateMode = true;
        Assert.Null(Extract(from, to));
        Assert.False(File.Exists(to + "/old"));
        Assert.Equal("m", File.ReadAllText(to + "/lua/m.lua"));
        // A missing source folder yields the copy-failed message as the error.
        Assert.Equal("复制更新包失败，请退出重试", Extract(dir + "/missing", to));
    }
}
