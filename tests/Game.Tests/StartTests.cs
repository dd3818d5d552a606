/*
 * Runs the app's startup path in a fresh temporary world. AppMain loads config.txt and a stored
 * override into AppConst and creates the managers. GameManager extracts StreamingAssets, checks
 * for updates and server stop state against a local UpdateServer, and starts Lua. Test scripts
 * define Main and a G.Get accessor so C# can see when Lua ran and read its values. Each test gets
 * its own folders and a reset player loop, and Dispose tears them down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// A cleared world with its own StreamingAssets and data folders; helpers to start Lua and run frames.
public abstract class StartBase : IDisposable
{
    /// <summary>
    /// A unique temporary root per test instance; sa and p under it become StreamingAssets and the
    /// data folder.
    /// </summary>
    protected readonly string dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Every log message received since construction, used to assert on logged text.
    /// </summary>
    protected readonly List<string> logs = new List<string>();

    protected StartBase()
    {
        PlayerLoop.Reset();
        Application.streamingAssetsPath = Path.Combine(dir, "sa");
        Application.persistentDataPath = Path.Combine(dir, "p");
        Directory.CreateDirectory(Application.streamingAssetsPath);
        // AppConst is static, so these three flags are cleared for every test; tests set any other
        // values they need themselves.
        AppConst.UpdateMode = AppConst.UpdateCheck = AppConst.LuaBundleMode = false;
        Application.logMessageReceived += (c, s, t) => logs.Add(c);
    }

    public void Dispose()
    {
        GameObject gm = GameObject.Find("GameManager");
        // Destroying the GameManager also clears the Lua state, as the extraction test shows, so
        // the next test starts without one.
        if (gm != null) UnityEngine.Object.DestroyImmediate(gm);
        PlayerLoop.Reset();
        // If deletion throws IOException the folder is left behind and the test still passes.
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }

    protected static void Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }

    protected static void Until(Func<bool> done, int ms = 15000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        // Runs 0.05 s frames with a 5 ms sleep between them so coroutines and background work can
        // advance, until done holds or ms has passed; the assert then fails the test on timeout.
        while (!done() && DateTime.Now < end) { PlayerLoop.Run(0.05f); Thread.Sleep(5); }
        Assert.True(done());
    }

    protected static GameManager NewGameManager()
    {
        return new GameObject("GameManager").AddComponent<GameManager>();
    }

    // Starts a GameManager whose data folder holds Main.lua; returns once Main() has run.
    protected GameManager StartLua(string lua)
    {
        // The given Lua comes first and Main is appended after it, so the script can define
        // whatever it wants C# to call.
        Write(Util.DataPath + "lua/Main.lua", lua + "\nfunction Main() started = true end");
        GameManager gm = NewGameManager();
        // The wait ends as soon as a Lua state exists.
        Until(() => LuaHelper.GetLuaState() != null);
        return gm;
    }

    /// <summary>
    /// extra is appended after WebPort, so it must begin with a comma; update replaces the
    /// UpdateCheck and UpdateUrl pair and by default turns the check off.
    /// </summary>
    protected void Config(string extra, string update = "\"UpdateCheck\":\"false\",\"UpdateUrl\":\"http://127.0.0.1:1/u\"")
    {
        Write(Application.streamingAssetsPath + "/config.txt", "{\"Channel\":\"ch1\",\"ChannelCode\":\"LOCA0001\",\"LuaBundleMode\":\"false\",\"UpdateMode\":\"true\"," + update + ",\"CheckStopServerUrl\":\"http://127.0.0.1:1/s\",\"GM\":\"false\",\"Visitor\":\"true\",\"Environment\":\"DEV\",\"VersionFlag\":\"vf\",\"ExcuteEnvironment\":\"ee\",\"isReleaseEnvironment\":\"false\",\"GamePort\":\"11\",\"WebIp\":\"127.0.0.1\",\"WebPort\":\"12\"" + extra + "}");
        Write(Application.streamingAssetsPath + "/lua/Main.lua", AppProbe);
    }

    protected static AppMain NewAppMain()
    {
        return new GameObject("AppMain").AddComponent<AppMain>();
    }

    protected const string AppProbe = "G = {} function G.Get(k) return G[k] end function Main() G.ran = true end";

    protected static object Get(string module, string key)
    {
        // Calls module.Get with key and returns its first result, or null when the call gives
        // none; Lua numbers come back as double, so counts are compared with 1.0.
        object[] r = Util.CallMethod(module, "Get", key);
        return r == null ? null : r[0];
    }

    protected static LuaInterface.LuaFunction Fn(string name)
    {
        return LuaHelper.GetLuaState().GetFunction(name);
    }
}

public class AppMainTests : StartBase
{
    [Fact]
    public void ConfigAndStoredOverrideGiveAppConstAndTheManagersOnce()
    {
        Config(",\"GameIp\":\"127.0.0.1\",\"isGameDotEnable\":\"false\"");
        // The stored override beats config.txt for Environment, GM and WebPort (DEV, false and 12
        // become TEST, true and 99), while the other values still come from the file.
        CryptoPrefs.SetString("mivovex_buyu_evn_key", "{\"Environment\":\"TEST\",\"GM\":\"true\",\"WebPort\":\"99\"}");
        AppMain main = NewAppMain();
        Until(() => Equals(Get("G", "ran"), true));
        Assert.Equal("ch1", AppConst.Channel);
        Assert.Equal("vf", AppConst.VersionFlag);
        Assert.True(AppConst.UpdateMode);
        Assert.False(AppConst.UpdateCheck);
        Assert.Equal("TEST", AppConst.Environment);
        Assert.True(AppConst.GM);
        Assert.Equal("99", AppConst.WebPort);
        Assert.NotNull(GameObject.Find("GameManager").GetComponent<GameManager>());
        // Exactly one such log shows the GameManager was created only once.
        Assert.Single(logs, l => l == "GameManager created");
        Assert.NotNull(GameObject.Find("EventSystem").GetComponent<EventSystem>());
        Assert.NotNull(main.GetComponent<UnityMainThreadDispatcher>());

        GameObject second = new GameObject("AppMain2");
        second.AddComponent<AppMain>();
        // A second AppMain destroys its own GameObject, detected through Unity's null comparison,
        // and the first stays the Instance.
        Assert.True(second == null);
        Assert.Same(main, AppMain.Instance);
    }

    [Fact]
    public void ConfigMissingGameIpLogsAndStillCreatesTheManagers()
    {
        Config("");
        NewAppMain();
        Until(() => GameObject.Find("EventSystem") != null && GameObject.Find("GameManager") != null);
        // Without GameIp the config load logs an error, but startup still goes on to the managers.
        Assert.Contains(logs, l => l.StartsWith("AppMain.LoadConfig err"));
    }

    [Fact]
    public void WithBothDotFlagsTheDotComesBeforeTheManagers()
    {
        Config(",\"GameIp\":\"127.0.0.1\",\"isGameDotEnable\":\"true\",\"isDotBeforeLogin\":\"true\"");
        bool before = false;
        // Records whether the GameManager was still absent when the first dot was logged.
        Application.logMessageReceived += (c, s, t) => { if (c == "GameDot 1") before = GameObject.Find("GameManager") == null; };
        NewAppMain();
        Until(() => GameObject.Find("GameManager") != null);
        Assert.True(before);
    }
}

public class GameManagerTests : StartBase
{
    /// <summary>
    /// Main counts its runs, so 1.0 after a restart means a fresh Lua state ran Main once.
    /// </summary>
    const string Probe = "G = {} function G.Get(k) return G[k] end function Main() G.ran = (G.ran or 0) + 1 end";

    [Fact]
    public void FirstStartExtractsThenStartsLuaAndALaterStartDoesNotExtract()
    {
        AppConst.UpdateMode = true;
        string sa = Application.streamingAssetsPath;
        File.WriteAllBytes(sa + "/version.txt", new byte[4]);
        Write(sa + "/lua/Main.lua", Probe);
        GameManager gm = NewGameManager();
        Until(() => Equals(Get("G", "ran"), 1.0));
        // The copied version.txt in the data folder shows that the first start extracted
        // StreamingAssets.
        Assert.True(File.Exists(Util.DataPath + "version.txt"));

        UnityEngine.Object.DestroyImmediate(gm.gameObject);
        Assert.Null(LuaHelper.GetLuaState());
        // A file added after the first extraction is not copied, because the second start skips
        // extraction.
        Write(sa + "/extra.txt", "x");
        NewGameManager();
        Until(() => Equals(Get("G", "ran"), 1.0));
        Assert.False(File.Exists(Util.DataPath + "extra.txt"));
    }

    [Fact]
    public void UpdateCheckFetchesTheHotUpdateBeforeLuaStarts()
    {
        string hot = Path.Combine(dir, "hot");
        Write(hot + "/lua/Main.lua", Probe);
        // The server offers the hot folder, whose Main.lua is the counting probe, as the update.
        UpdateServer.Server server = UpdateServer.Server.Start(0, hot, AppConst.Version);
        try
        {
            Config(",\"GameIp\":\"127.0.0.1\",\"isGameDotEnable\":\"false\"", "\"UpdateCheck\":\"true\",\"UpdateUrl\":\"" + server.Url + "/update\"");
            // With the shipped Main.lua removed, Lua can only run once the update has put Main.lua
            // in the data folder.
            File.Delete(Application.streamingAssetsPath + "/lua/Main.lua");
            File.WriteAllBytes(Application.streamingAssetsPath + "/version.txt", new byte[4]);
            Write(Application.streamingAssetsPath + "/version_num.txt", "0");
            NewAppMain();
            Until(() => Equals(Get("G", "ran"), 1.0), 30000);
            Assert.True(File.Exists(Util.DataPath + "lua/Main.lua"));
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void AFailedUpdateCheckShowsTheRetryDialogAndLuaWaits()
    {
        AppConst.UpdateCheck = true;
        // Nothing is expected to answer on port 1, so the update check fails.
        AppConst.UpdateUrl = "http://127.0.0.1:1/u";
        AppConst.ChannelCode = "LOCA0001";
        NewGameManager();
        Until(() => GameObject.Find("Abonormal") != null);
        Assert.Equal("检查更新失败，请重试", GameObject.Find("Abonormal").transform.Find("Message").GetComponent<Text>().text);
        // Lua has not started while the retry dialog waits.
        Assert.Null(LuaHelper.GetLuaState());
    }

    [Fact]
    public void AStoppedServerShowsItsNoticeWithRetryAndQuit()
    {
        UpdateServer.Server server = UpdateServer.Server.Start(0, Path.Combine(dir, "sa"), AppConst.Version);
        try
        {
            server.StopMessage = "维护中";
            AppConst.CheckStopServerUrl = server.Url + "/stopstate";
            GameManager gm = StartLua("");
            gm.RequestStopServerState();
            Until(() => GameObject.Find("Abonormal") != null);
            Transform box = GameObject.Find("Abonormal").transform;
            Assert.Equal("维护中", box.Find("Message").GetComponent<Text>().text);
            server.StopMessage = "again";
            // Ok asks the server again, so the dialog returns showing the changed message; Cancel
            // then requests quitting.
            box.Find("Ok").GetComponent<Button>().onClick.Invoke();
            Until(() => box.Find("Message").GetComponent<Text>().text == "again" && GameObject.Find("Abonormal") != null);
            box.Find("Cancel").GetComponent<Button>().onClick.Invoke();
            Assert.True(Application.quitRequested);
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void WrapMethodsFromLua()
    {
        string bundle = Path.Combine(dir, "b.unity3d");
        // b.unity3d is written as a zip with one entry, a.txt, which LoadFromFile then opens as a
        // bundle holding a TextAsset of that name.
        using (ZipArchive zip = ZipFile.Open(bundle, ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("a.txt").Open())) w.Write("A");
        // The Lua sets a GameManager static, loads the bundle and calls QuitGame, then returns the
        // key length, the LoadAndDecode result, the bundle and whether gm equals itself.
        GameManager gm = StartLua(@"G = {}
            function G.Wrap(gm, path)
                local M = LuaFramework.GameManager
                M.isUpdateModulChange = true
                local b = M.LoadFromFile(path)
                gm:QuitGame()
                return M.GetBuffKeyLen(), M.LoadAndDecode(path), b, gm == gm
            end");
        object[] r = Util.CallMethod("G", "Wrap", gm, bundle);
        Assert.True(GameManager.isUpdateModulChange);
        Assert.True(Application.quitRequested);
        Assert.Equal(0L, Convert.ToInt64(r[0]));
        Assert.Null(r[1]);
        AssetBundle b = (AssetBundle)r[2];
        Assert.NotNull(b.LoadAsset<TextAsset>("a.txt"));
        Assert.Equal(true, r[3]);
        // Unloading by file name through the resource manager destroys the loaded bundle.
        LuaHelper.GetResourceManager().UnLoad("b.unity3d");
        Assert.True(b == null);
        // The flag is static, so it is reset to keep it from leaking into later tests.
        GameManager.isUpdateModulChange = false;
    }
}
