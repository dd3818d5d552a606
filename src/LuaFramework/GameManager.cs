/*
 * On Start, a coroutine extracts the streaming assets into Util.DataPath when version.txt is
 * missing there. It then runs CheckGameVersion through RequestUpdateUrl when AppConst.UpdateCheck
 * is set, or goes straight to OnInitialize, which loads the Lua scripts, binds the wraps and calls
 * the Lua Main function. Failures at extraction or at the check show the Abonormal dialog, whose
 * Ok retries the step and whose Cancel quits. luaState is static and shared, and OnDestroy
 * disposes it.
 */
using System.Collections;
using System.IO;
using LitJson;
using LuaInterface;
using UnityEngine;

namespace LuaFramework {
    // Created by AppMain from Prefabs/GameManager: extracts on first start, checks for updates, then starts Lua.
    public class GameManager : Manager {
        public static bool isUpdateModulChange;
        internal static LuaState luaState;
        private LuaLoader loader;
        private string extractError;

        void Awake() {
            DontDestroyOnLoad(gameObject);
            Debug.Log("GameManager created");
        }

        void Start() {
            StartCoroutine(StartGame());
        }

        IEnumerator StartGame() {
            // Util.DataPath is joined by plain concatenation here and below, so it is expected to
            // end with a separator; version.txt marks a completed extraction.
            if (!File.Exists(Util.DataPath + "version.txt")) {
                yield return StartCoroutine(ExtractFile(Application.streamingAssetsPath, Util.DataPath));
                if (extractError != null) {
                    // Ok starts the whole sequence again, including a fresh extraction.
                    Abonormal.Show(extractError, () => { StartCoroutine(StartGame()); }, QuitGame, false);
                    yield break;
                }
            }
            if (AppConst.UpdateCheck)
                RequestUpdateUrl();
            else
                OnInitialize();
        }

        public IEnumerator ExtractFile(string from, string to) {
            FirstStartupLoadTask task = new FirstStartupLoadTask(from, to);
            yield return task;
            // Overwritten on each run, so a retry that succeeds clears the earlier error.
            extractError = task.error;
        }

        public void RequestUpdateUrl() {
            global::Version.CheckGameVersion check = new global::Version.CheckGameVersion();
            check.OnComplete = (isHotres, isSuccess) => {
                LOG.Log("update check done: hot update {0}, success {1}", isHotres, isSuccess);
                if (isSuccess)
                    OnInitialize();
                else
                    Abonormal.Show("检查更新失败，请重试", RequestUpdateUrl, QuitGame, false);
            };
            check.Start();
        }

        // A stopped server answers a non-zero error_code with its message.
        public void RequestStopServerState() {
            BestHTTP.HTTPRequest req = new BestHTTP.HTTPRequest(new System.Uri(AppConst.CheckStopServerUrl), (r, resp) => {
                // A failed request, or any status other than 200, is only logged and no dialog is
                // shown.
                if (r.State != BestHTTP.HTTPRequestStates.Finished || resp.StatusCode != 200) {
                    LOG.Error("RequestStopServerState failed " + AppConst.CheckStopServerUrl);
                    return;
                }
                JsonData data = JsonMapper.ToObject(resp.DataAsText);
                // error_code must be a JSON integer for this cast; Ok sends the request again.
                if ((int)data["error_code"] != 0)
                    Abonormal.Show((string)data["msg"], RequestStopServerState, QuitGame, false);
            });
            req.Send();
        }

        // Encoded bundles are not read here (the decoder stays out of this repository).
        public static AssetBundle LoadAndDecode(string path) {
            Debug.Log("LoadAndDecode: encoded bundles are not read here " + path);
            return null;
        }

        public static int GetBuffKeyLen() {
            return 0;
        }

        public static AssetBundle LoadFromFile(string path) {
            AssetBundle bundle = AssetBundle.LoadFromFile(path);
            if (bundle != null)
                LuaHelper.GetResourceManager().AddBundle(Path.GetFileName(path), bundle);
            return bundle;
        }

        public void OnInitialize() {
            string luaPath = Util.DataPath + "lua";
            loader = new LuaLoader();
            // In bundle mode every file in the lua folder is loaded as an AssetBundle and
            // registered under its file name; otherwise the folder is a plain search path.
            if (AppConst.LuaBundleMode) {
                foreach (string file in Directory.GetFiles(luaPath))
                    loader.AddBundle(Path.GetFileName(file), LoadFromFile(file));
            }
            else {
                loader.AddSearchPath(luaPath);
            }
            // The state is started, and the wraps and delegates registered, before Main.lua runs,
            // so the script can use them from its first line.
            luaState = new LuaState();
            luaState.Start();
            LuaBinder.Bind(luaState);
            DelegateFactory.Init();
            luaState.DoFile("Main.lua");
            LuaFunction main = luaState.GetFunction("Main");
            main.Call();
            // Dispose releases only the function reference; luaState stays alive until OnDestroy.
            main.Dispose();
        }

        public void QuitGame() {
            Application.Quit();
        }

        void OnDestroy() {
            if (luaState != null) {
                luaState.Dispose();
                luaState = null;
            }
        }
    }
}
