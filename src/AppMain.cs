/*
 * Sets up the app at startup. It keeps one surviving instance across scene loads, configures
 * logging, frame rate and screen sleep, then loads config.txt from streaming assets. InitConfig
 * fills the static AppConst settings from that JSON, and ReplaceConfig then overwrites some of
 * them with values stored in CryptoPrefs. After the config step, CheckInit makes sure each named
 * core object exists, creating it from a Resources prefab if needed. CheckInit runs even when
 * config parsing throws.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaFramework;
using LitJson;



public class AppMain : MonoBehaviour {
    private static AppMain _instance;
    /// <summary>
    /// CheckInit visits these names in array order. Any name without a matching scene object is
    /// loaded from Resources/Prefabs/&lt;name&gt; and instantiated under that exact name.
    /// </summary>
    private string[] objNames = new string[]{
         "GameManager",
         "EventSystem",


    };

    public static AppMain Instance {
        get {
            return _instance;
        }
    }

    void Awake() {
        // The first instance claims the singleton. A later copy destroys its whole GameObject and
        // returns early, so the setup below runs only for the surviving instance.
        if (_instance == null) {
            _instance = this;
        }
        else {
            DestroyImmediate(this.gameObject);
            return;
        }
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        LOG.RegLogHander(true);
        Debug.Log("AppMain Awake ...");
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The dispatcher is added to this persistent object, so it survives scene loads along with
        // AppMain.
        gameObject.AddComponent<UnityMainThreadDispatcher>();
        StartCoroutine(LoadConfig());

    }

    private void CheckInit() {
        for (int i = 0; i < objNames.Length; i++) {
            CheckInit(objNames[i]);
        }
    }
    private void OnApplicationPause(bool isPause)
    {
        // Buffered log output is written out when the app is paused, for example when it is sent
        // to the background.
        if (isPause)
            LOG.FlushLog();
    }
    private void OnDestroy()
    {
        LOG.OnDestory();
    }

    private void CheckInit(string name) {
        // GameObject.Find matches by name among active objects. If one is found, nothing is
        // created.
        GameObject obj = GameObject.Find(name);
        if (obj == null) {
            GameObject prefab = Resources.Load("Prefabs/" + name, typeof(GameObject)) as GameObject;
            obj = (GameObject)Instantiate(prefab);
            obj.name = name;
        }
    }

    IEnumerator LoadConfig() {
        string configName = "/config.txt";
        string configPath = Application.streamingAssetsPath + configName;
        string content = string.Empty;
        WWW www = new WWW(configPath);
        // The coroutine waits for the request to finish before it reads the text.
        yield return www;
        content = www.text;
        // Any exception from InitConfig is caught, and CheckInit still runs, so the core objects
        // are created anyway. AppConst fields assigned before the failure keep their new values.
        try {
            InitConfig(content);
            Debug.Log("AppMain LoadConfig CheckInit...");
            // When both flags are on, CheckInit becomes a callback passed to GameDotWithCB with 1,
            // and that method decides when it runs.
            if (LuaFramework.AppConst.isGameDotEnable && LuaFramework.AppConst.isDotBeforeLogin)
                Util.GameDotWithCB(1, CheckInit);
            else
                CheckInit();
        }
        catch (System.Exception e) {
            Debug.LogError("AppMain.LoadConfig err " + e.ToString());
            CheckInit();
        }
    }


    /// <summary>
    /// Keys read without ContainsKey are required, and values must be JSON strings. Flags become
    /// true only for the exact string "true", so "True" or "1" gives false.
    /// </summary>
    public static void InitConfig(string content) {
        JsonData parse = JsonMapper.ToObject(content);
        AppConst.Channel = (string)parse["Channel"];
        if (parse.ContainsKey("UpdateChannel")) {
            AppConst.UpdateChannel = (string)parse["UpdateChannel"];
        }
        AppConst.ChannelCode = (string)parse["ChannelCode"];
        AppConst.LuaBundleMode = (string)parse["LuaBundleMode"] == "true";
        AppConst.UpdateMode = (string)parse["UpdateMode"] == "true";
        AppConst.UpdateCheck = (string) parse["UpdateCheck"] == "true";
        AppConst.UpdateUrl = (string)parse["UpdateUrl"];
        AppConst.CheckStopServerUrl = (string)parse["CheckStopServerUrl"];
        AppConst.GM = (string)parse["GM"] == "true";
        AppConst.Visitor = (string)parse["Visitor"] == "true";
        AppConst.Environment = (string)parse["Environment"];
        AppConst.VersionFlag = (string)parse["VersionFlag"];
        AppConst.ExcuteEnvironment = (string)parse["ExcuteEnvironment"];
        AppConst.isReleaseEnvironment = (string) parse["isReleaseEnvironment"] == "true";
        if (parse.ContainsKey("EnableInstallApk")) {
            AppConst.EnableInstallApk = (string)parse["EnableInstallApk"] == "true";
        }

        if (parse.ContainsKey("isDotBeforeLogin")) {
            AppConst.isDotBeforeLogin = (string)parse["isDotBeforeLogin"] == "true";
        }

        if (parse.ContainsKey("isGameDotEnable")) {
            AppConst.isGameDotEnable = (string)parse["isGameDotEnable"] == "true";
        }
        AppConst.GameIp = (string)parse["GameIp"];
        AppConst.GamePort = (string)parse["GamePort"];
        AppConst.WebIp = (string)parse["WebIp"];
        AppConst.WebPort = (string)parse["WebPort"];

        if (parse.ContainsKey("Version")) {
            AppConst.Version = (string)parse["Version"];
        }

        if (parse.ContainsKey("ReferenceChannel")) {
            AppConst.ReferenceChannel = (string)parse["ReferenceChannel"];
        }
        
        // This runs last so that stored overrides win over the file's values.
        ReplaceConfig();
    }

    private static void ReplaceConfig() {
        // The default "{}" parses to an empty object, which means no overrides.
        string envCfg = CryptoPrefs.GetString("mivovex_buyu_evn_key",@"{}");
        JsonData parse = null;
        try
        {
            parse = JsonMapper.ToObject(envCfg);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
            // If the stored text is not valid JSON, the error is logged and every value loaded
            // from the file is kept.
            return;
        }

        if (parse != null) {
            // Only these keys can be overridden. Each missing key leaves the file value in place.
            if (parse.ContainsKey("GM")) {
                AppConst.GM = (string)parse["GM"] == "true";
            }
            if (parse.ContainsKey("Visitor")) {
                AppConst.Visitor = (string)parse["Visitor"] == "true";
            }
            if (parse.ContainsKey("Environment")) {
                AppConst.Environment = (string)parse["Environment"];
            }
            if (parse.ContainsKey("VersionFlag")) {
                AppConst.VersionFlag = (string)parse["VersionFlag"];
            }
            if (parse.ContainsKey("UpdateUrl")) {
                AppConst.UpdateUrl = (string)parse["UpdateUrl"];
            }
            if (parse.ContainsKey("CheckStopServerUrl")) {
                AppConst.CheckStopServerUrl = (string)parse["CheckStopServerUrl"];
            }
            if (parse.ContainsKey("GameIp")) {
                AppConst.GameIp = (string)parse["GameIp"];
            }
            if (parse.ContainsKey("GamePort")) {
                AppConst.GamePort = (string)parse["GamePort"];
            }
            if (parse.ContainsKey("WebIp")) {
                AppConst.WebIp = (string)parse["WebIp"];
            }
            if (parse.ContainsKey("WebPort")) {
                AppConst.WebPort = (string)parse["WebPort"];
            }
        }
    }
}
