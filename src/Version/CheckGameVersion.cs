/*
 * Runs the startup update check. It queries AppConst.UpdateUrl for version data and takes the
 * first entry. If that version matches the local one, the flow moves to hot resources: it fetches
 * version_num.txt, lists the needed files with GetUpdateFilesTask, downloads them automatically on
 * a local network or after a prompt on a carrier network, verifies them, unloads affected
 * resources, decompresses them and reports success. A different version instead offers an app
 * update, installed in place on Android when enabled or opened as a link otherwise. Results reach
 * both OnComplete and the Lua OnCompleteCB as (isHotres, isSuccess). Failures after the version
 * check show dialogs whose retry action restarts from CheckHotRes and whose other action quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using LitJson;
using System;
using System.IO;
using System.Collections.Generic;
using LuaInterface;
using LuaFramework;

namespace Version
{
    public class CheckGameVersion
    {
        public OnCompleteEvent OnComplete;
        /// <summary>
        /// Called with the same two flags as OnComplete. OnStartHotres is called with no arguments
        /// just before hot resources are about to be downloaded.
        /// </summary>
        public LuaFunction OnCompleteCB;
        public LuaFunction OnStartHotres;

        /// <summary>
        /// Passed on as the file-list task's timeOut.
        /// </summary>
        private int update_timeout = 20;

        public CheckGameVersion()
        {
        }

        public void Start()
        {
            RequestUpdateUrl();
        }

        //更新拉Url
        private void RequestUpdateUrl()
        {
            LoadingStage.DisplayLoading();
            BestHTTP.HTTPRequest www = new BestHTTP.HTTPRequest(new System.Uri(AppConst.UpdateUrl), BestHTTP.HTTPMethods.Get, (BestHTTP.HTTPRequest req, BestHTTP.HTTPResponse resp) =>
            {
                // Anything other than a finished request with status 200 ends the check as a
                // failure with no retry dialog.
                if (req.State == BestHTTP.HTTPRequestStates.Finished && resp.StatusCode == 200)
                {
                    string result = resp.DataAsText;
                    Debug.Log(string.Format("result {0}", result));
                    try
                    {
                        JsonData data = JsonMapper.ToObject(result);
                        // Missing keys and nonzero codes are turned into exceptions so they share
                        // the retry dialog with parse errors.
                        if (data.ContainsKey("error_code") && data.ContainsKey("version"))
                        {
                            int error_code = (int)data["error_code"];
                            Debug.Log(string.Format("RequestUpdateUrl code {0}", error_code));
                            if (error_code == 0)
                            {
                                JsonData versionData = data["version"];
                                // CheckUpdate runs inside the try block, so any exception it
                                // throws, such as a missing key or a short ChannelCode, also ends
                                // in the retry dialog below.
                                CheckUpdate(versionData[0]);
                            }
                            else
                            {
                                throw new JsonException("code " + error_code);
                            }
                        }
                        else
                        {
                            throw new JsonException("解析失败");
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error("json parse error {0}", ex.ToString());
                        Abonormal.Show("检查更新失败，请重试",() =>
                        {
                            // Retry sends the whole version query again. The other button quits
                            // the application.
                            RequestUpdateUrl();
                        },()=> { Application.Quit(); }, false);
                    }
                }
                else
                {
                    LOG.Error("接服务器失败，请检查网络" + AppConst.UpdateUrl);
                    OnTaskComplete(false, false);
                }
                // Runs on both paths, including after the retry dialog has been shown.
                req.Abort();
                req.Dispose();
            });

            www.AddField("cmd", "version");
            // A non-empty UpdateChannel takes precedence over Channel.
            if(string.IsNullOrEmpty(AppConst.UpdateChannel))
                www.AddField("param", AppConst.Channel);
            else
                www.AddField("param", AppConst.UpdateChannel);
            www.AddField("type", LuaConst.osDir);
            www.AddField("version", AppConst.AppVersion);
            www.Send();
        }

        private void OnTaskComplete(bool isHotres, bool isSuccess)
        {
            LoadingStage.CloseProgress();
            if (OnComplete != null)
            {
                OnComplete(isHotres, isSuccess);
            }

            if (OnCompleteCB != null)
            {
                OnCompleteCB.Call(isHotres, isSuccess);
            }
        }

        private void CheckUpdate(JsonData data)
        {
            // Throws ArgumentOutOfRangeException if ChannelCode has fewer than four characters.
            string channelCode = AppConst.ChannelCode.Substring(0, 4);
            string version = data["version"].ToString();

            if (data.ContainsKey("clientIp"))
            {
                AppConst.clientIp = data["clientIp"].ToString();
            }

            if (data.ContainsKey("down_type"))
            {
                string down_type = data["down_type"].ToString();
                if (!string.IsNullOrEmpty(down_type))
                {
                    // The value is read as an integer and cast to DownloadType. Text that is not
                    // numeric makes Convert.ToInt32 throw, which ends in the retry dialog.
                    AppConst.UseDownloadType = (DownloadType)Convert.ToInt32(down_type);
                }
            }

            if (data.ContainsKey("down_merge"))
            {
                string down_merge = data["down_merge"].ToString();
                if (!string.IsNullOrEmpty(down_merge))
                {
                    AppConst.downloadMergeFile = Convert.ToInt32(down_merge);
                }
            }

            Debug.Log(string.Format("CheckUpdate version = {0}, appversion = {1}, clientIp = {2}", version, AppConst.Version, AppConst.clientIp));

            Debug.Log(version == AppConst.Version);
            // && binds tighter than ||, so a Windows player whose channel prefix is not "GFPC"
            // always takes the hot-resource path, whatever the version.
            if (version == AppConst.Version ||
                Application.platform == RuntimePlatform.WindowsPlayer && channelCode != "GFPC")
            {
                // The hot-resource base URL arrives encrypted and is decrypted before use.
                string downurl = DESEncrypt.decrypt(data["url"].ToString());
                //检测真机是否支持高情APSTC_8x8格式
                if (Application.platform == RuntimePlatform.Android)
                {
                    bool supported = SystemInfo.SupportsTextureFormat(TextureFormat.ASTC_RGBA_8x8);
                    Debug.Log("support ASTC_RGBA_8x8 : " + supported);
                    // An Android device without ASTC 8x8 support switches to hotres_url_low, but
                    // only when that field is present and decrypts to non-blank text. Otherwise
                    // the regular URL is kept.
                    if (!supported && data.ContainsKey("hotres_url_low"))
                    {
                        string hotres_url_low = data["hotres_url_low"].ToString();
                        if (!string.IsNullOrEmpty(hotres_url_low))
                        {
                            string tempurl = DESEncrypt.decrypt(hotres_url_low);
                            if (!string.IsNullOrEmpty(tempurl.Trim()))
                            {
                                downurl = tempurl;
                            }
                        }
                    }
                }

                UpdateManager.Instance.hotresUpdateUrl = downurl;
                LOG.Log("hotresUpdateUrl {0}", downurl);

                CheckHotRes();
            }
            else
            {
                bool forceUpdate = true;
                int forceInt;
                // If force_update is missing or not an integer, the update is forced.
                if (data.ContainsKey("force_update") && int.TryParse(data["force_update"].ToString(), out forceInt))
                {
                    forceUpdate = forceInt != 0;
                }
                string captionName = forceUpdate ? "取消" : "跳过";
                // long.Parse throws when size is missing or not a number, which ends in the retry
                // dialog of RequestUpdateUrl.
                long size = long.Parse(data["size"].ToString());
                string apkurl = DESEncrypt.decrypt(data["apkurl"].ToString());
                Debug.Log("apkurl " + apkurl);
                string mbSize = Util.ToByteUnitFormat(size);
                string msg = String.Format("检测到有新版本（{0}M），是否更新至最新版本？", mbSize);
                if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    msg += "\n\n<size=30>您正使用移动流量</size>";
                }

                Abonormal.SetTitle("版本更新");
                Abonormal.SetButtonName(captionName, "更新");

                // Installing in place happens only on Android with EnableInstallApk set.
                // Everywhere else the update button opens the package URL.
                bool install = Application.platform == RuntimePlatform.Android && AppConst.EnableInstallApk;
                Abonormal.Show(msg, () =>
                {
                    if (install)
                        DownloadApk(apkurl);
                    else
                        Application.OpenURL(apkurl);
                }, () =>
                {
                    // Declining a forced update quits. Declining an optional one closes the
                    // progress display and continues as a successful check with no hot resources.
                    if (forceUpdate)
                    {
                        UnityEngine.Application.Quit();
                    }
                    else
                    {
                        LoadingStage.CloseProgress();
                        OnTaskComplete(false, true);
                    }
                }, !install);
            }
        }

        private void CheckHotRes()
        {
            UnityDownloadComp versioncomp = UnityDownloadComp.Get();
            // The tick count makes each request URL unique, so a cached copy of version_num.txt is
            // not served.
            versioncomp.url = string.Format("{0}/{1}?t={2}", UpdateManager.Instance.hotresUpdateUrl, "version_num.txt", DateTime.Now.Ticks);
            versioncomp.onCompelete = (www) =>
            {
                if (www.isNetworkError || !string.IsNullOrEmpty(www.error))
                {
                    LOG.Error("get version num = {0}", www.error);
                    LoadingStage.CloseProgress();
                    OnTaskComplete(false, false);
                    return;
                }

                string json = www.downloadHandler.text;
                GetUpdateFilesTask task = new GetUpdateFilesTask(UpdateManager.Instance.hotresUpdateUrl, Util.DataZipPath, json);
                task.timeOut = update_timeout;
                task.OnCompelete = (error) =>
                {
                    if (error != null)
                    {
                        OnTaskComplete(false, false);
                        return;
                    }
                    LOG.Log("task.totalSize {0}", task.totalSize);
                    // With nothing to download and no update flagged, the check ends successfully
                    // without the hot-resource step.
                    if (task.totalSize <= 0 && !task.hasUpdate)
                    {
                        LoadingStage.CloseProgress();
                        OnTaskComplete(false, true);
                        return;
                    }
                    if (OnStartHotres != null)
                        OnStartHotres.Call();

                    //判断是否在wifi环境下自启更新
                    if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                    {
                        Download(task);
                    }

                    // On a carrier network the player must confirm the download or quit. If
                    // neither network type matches, no download is started here.
                    if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                    {
                        string tips = "本次版本大小" + Util.ToByteUnitFormat(task.totalSize) + "MB，请更新后再进入游戏" + "\n\n<size=30>您正使用移动流量</size>";
                        Abonormal.SetTitle("版本更新");
                        Abonormal.SetButtonName("取消", "更新");
                        Abonormal.Show(tips, () =>
                        {
                            Download(task);
                        }, () =>
                        {
                            Application.Quit();
                        }, false);
                    }
                };
                AppMain.Instance.StartCoroutine(task);
            };
            versioncomp.CreateWebRequest();
            versioncomp.Download();
        }

        private void Download(GetUpdateFilesTask filesTask)
        {
            List<FileEntity> updateFiles = filesTask.updateFiles;
            if (updateFiles.Count > 0)
            {
                // This static setting affects every Downloader whose groups are built after this
                // point, not just this download.
                MivoVex.Downloader.MaxMergeCount = 512 * 1024;
                global::Download.HotResDownloader downloader = global::Download.HotResDownloader.Get();
                downloader.SetDownloadFiles(updateFiles, UpdateManager.Instance.hotresUpdateUrl, Util.DataZipPath);
                downloader.StartWithCB((isSuccess) =>
                {
                    // Success is read from downloader.IsSuccess. A failure restarts from fetching
                    // version_num.txt.
                    if (!downloader.IsSuccess)
                    {
                        Abonormal.Show("网络不稳定，下载数据包失败，请重试？", () =>
                        {
                            CheckHotRes();
                            Util.GameDot(3);
                        }, () => { Application.Quit(); }, false);
                        return;
                    }

                    AppMain.Instance.StartCoroutine(VerifyCompressFiles(filesTask));
                });
            }
            else
            {
                // With no files to download, the flow still verifies and decompresses whatever the
                // task lists.
                AppMain.Instance.StartCoroutine(VerifyCompressFiles(filesTask));
            }
        }

        IEnumerator VerifyCompressFiles(GetUpdateFilesTask filesTask)
        {
            LoadingStage.UpdateDecompress();

            VerifyCompressFilesTask vdtask = new VerifyCompressFilesTask(filesTask.updateFiles);
            yield return vdtask;
            // Only after verification passes are the archives decompressed, and the coroutine
            // waits for that to finish.
            if (!vdtask.verify)
            {
                Abonormal.Show("验证数据失败，请重新下载", () =>
                {
                    CheckHotRes();
                    Util.GameDot(3);
                }, () => { Application.Quit(); }, false);
                yield break;
            }
            yield return AppMain.Instance.StartCoroutine(DecompressWhenFinish(filesTask));
        }

        IEnumerator DecompressWhenFinish(GetUpdateFilesTask task)
        {
            DecompressTask decTask = new DecompressTask(task.needUncompressFiles);
            //解压之前-先释放这些文件
            if (task.needUncompressFiles.Count > 0)
            {
                for (int i = 0; i < task.needUncompressFiles.Count; i++)
                {
                    // The resource manager unloads each entry, by its file name without the
                    // extension, before the archives are extracted.
                    string fileName = Path.GetFileNameWithoutExtension(task.needUncompressFiles[i].fileName);
                    LuaHelper.GetResourceManager().UnLoad(fileName);
                }
            }

            yield return decTask;
            if (decTask.error != null)
            {
                Abonormal.Show("更新异常，请重试", () =>
                {
                    CheckHotRes();
                    Util.GameDot(3);
                }, () => { Application.Quit(); }, false);
                yield break;
            }
            else
            {
                // Success is reported only after decompression has finished without error.
                UpdateManager.Instance.Complete(0);
                LoadingStage.CloseProgress();
                Util.GameDot(2);
                OnTaskComplete(true, true);
            }
        }

        public static void DownloadApk(string apkurl)
        {
            LoadingStage.DisplayLoading();
            // The path is the two strings joined directly; no separator is added here.
            string savePath = Application.persistentDataPath + AppConst.ApkName;
            if (Util.IsFileExist(savePath))
            {
                // Fragments are appended to the file, so a copy left by an earlier attempt must be
                // removed first. A retry calls this method again and so starts over with an empty
                // file.
                File.Delete(savePath);
            }

            BestHTTP.HTTPRequest www = new BestHTTP.HTTPRequest(new System.Uri(apkurl), (BestHTTP.HTTPRequest req, BestHTTP.HTTPResponse resp) =>
            {
                switch (req.State)
                {
                    // With streaming enabled, the callback runs for each batch of received
                    // fragments and again at the end, and each batch is appended in the order it
                    // arrives.
                    case BestHTTP.HTTPRequestStates.Processing:
                    case BestHTTP.HTTPRequestStates.Finished:
                        List<byte[]> array = resp.GetStreamedFragments();
                        using (FileStream fs = new FileStream(savePath, FileMode.Append))
                        {
                            if (array != null)
                            {
                                foreach (var item in array)
                                    fs.Write(item, 0, item.Length);
                            }
                        }
                        break;
                    case BestHTTP.HTTPRequestStates.ConnectionTimedOut:
                    case BestHTTP.HTTPRequestStates.Error:
                    case BestHTTP.HTTPRequestStates.Aborted:
                    case BestHTTP.HTTPRequestStates.TimedOut:
                        {
                            // Any error or timeout stops the request and offers a full restart of
                            // the download.
                            req.Abort();
                            Abonormal.Show("网络不稳定，版本更新失败，请重试？", () =>
                            {
                                DownloadApk(apkurl);
                            }, () => { Application.Quit(); }, false);
                        }
                        break;
                }

                // Installation starts once the last fragment has been streamed.
                if (resp != null && resp.IsStreamingFinished)
                {
                    LoadingStage.UpdateInstall();
                    NativeBridge.Instance.InstallAPK(savePath);
                }
            });
            www.OnProgress = (req, downloaded, length) =>
            {
                // For example, 5242880 of 20971520 bytes gives 0.25. Clamp01 keeps the value
                // within 0 to 1.
                float progress = (float)downloaded / length;
                progress = Mathf.Clamp01(progress);

                string steps = string.Format("{0}M/{1}M", Util.ToByteUnitFormat(downloaded), Util.ToByteUnitFormat(length));
                LoadingStage.UpdateProgress(progress, steps);

                UpdateManager.Instance.percent = progress;
                UpdateManager.Instance.description = steps;
            };
            www.DisableCache = true;
            // Streaming delivers the package in fragments of 1 MiB with caching turned off, so
            // received data is written straight to the file.
            www.UseStreaming = true;
            www.StreamFragmentSize = 1024 * 1024;
            www.Send();
        }
    }
}
