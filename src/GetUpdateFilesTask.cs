/*
 * Works out which files of a remote version list must be fetched or extracted. It gets the remote
 * list either from the cached version_remote.txt, when the stored version number matches, or by
 * downloading version.txt and caching it. It then parses that list and the local version.txt
 * through UpdateManager. Each remote entry is checked against the local entry, the extracted file
 * in Util.DataPath and the archive in dataZipPath. Module 0 entries go to updateFiles and
 * needUncompressFiles, other modules are registered with UpdateManager as update bundles, and
 * OnCompelete receives the download error, or null when the lists are ready.
 */
using LuaFramework;
using LuaInterface;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class GetUpdateFilesTask : BaseEnumerator
{
    public delegate void OnCompleteEvent(string error);

    public string url;
    public byte[] version;
    public string dataZipPath;
    public List<FileEntity> updateFiles = new List<FileEntity>();
    public List<FileEntity> needUncompressFiles = new List<FileEntity>();
    public string error;
    public long totalSize;
    public int timeOut = 20;
    public OnCompleteEvent OnCompelete;

    private string remoteVersionNum;

    public GetUpdateFilesTask(string url, string zipPath, string remoteVersionNum)
    {
        this.url = url;
        dataZipPath = zipPath;
        needUncompressFiles.Clear();
        this.remoteVersionNum = remoteVersionNum;
    }

    /// <summary>
    /// True when some module 0 entry needs extracting, even if its archive is already present and
    /// nothing is downloaded.
    /// </summary>
    public bool hasUpdate
    {
        get { return needUncompressFiles.Count > 0; }
    }

    protected override IEnumerator DoTask()
    {
        LOG.Log("start version 1, {0}", Time.realtimeSinceStartup);
        // version_num.txt must already exist, or File.ReadAllText throws. The numbers are compared
        // as exact strings, so a trailing newline counts as a difference and forces a download.
        string localVersionNum = File.ReadAllText(System.IO.Path.Combine(Util.DataPath, "version_num.txt"));
        if(localVersionNum == remoteVersionNum)
        {
            string filePath = System.IO.Path.Combine(Util.DataPath, "version_remote.txt");
            version = Util.ReadAllBytes(filePath);
            LOG.Log("start version 2, {0}", Time.realtimeSinceStartup);
        }
        else
        {
            LOG.Log("start version 3, {0}", Time.realtimeSinceStartup);
            UnityWebRequest www = new UnityWebRequest();
            // The Ticks value changes on every request, so a cached copy of version.txt is not
            // returned.
            www.url = string.Format("{0}/{1}?t={2}", url, "version.txt", System.DateTime.Now.Ticks);
            www.timeout = timeOut;
            www.downloadHandler = new DownloadHandlerBuffer();
            yield return www.SendWebRequest();
            // On failure the callback receives the error and the coroutine ends before any list is
            // built.
            if (www.isNetworkError || !string.IsNullOrEmpty(www.error))
            {
                error = www.error;
                LOG.Error("GetUpdateFilesTask = {0}", www.error);
                if (OnCompelete != null)
                    OnCompelete(www.error);
                www.Dispose();
                yield break;
            }
            version = www.downloadHandler.data;
            www.Dispose();
            LOG.Log("start version 4, {0}", Time.realtimeSinceStartup);
            // The list and its number are stored together, so the next run with the same remote
            // number skips the download.
            File.WriteAllBytes(System.IO.Path.Combine(Util.DataPath, "version_remote.txt"), version);
            File.WriteAllText(System.IO.Path.Combine(Util.DataPath, "version_num.txt"), remoteVersionNum);
            LOG.Log("start version 5, {0}", Time.realtimeSinceStartup);
        }
        var remoteEntityDic = UpdateManager.ParseVersion(version, url);
        UpdateManager.Instance.SetRemoteVersion(remoteEntityDic);
        LOG.Log("start version 5.1, {0}", Time.realtimeSinceStartup);
        var localBytes = Util.ReadAllBytes(System.IO.Path.Combine(Util.DataPath, "version.txt"));
        LOG.Log("start version 5.3 {0}", Time.realtimeSinceStartup);
        var localEntityDic = UpdateManager.ParseVersion(localBytes, url);
        LOG.Log("start version 6 {0}", Time.realtimeSinceStartup);
        UpdateManager.Instance.SetLocalVersion(localEntityDic);
        string dataABPath = Util.DataPath;
        // Old bundle entries are cleared before this pass inserts the current ones.
        UpdateManager.Instance.ClearUpdateFiles();
        var allHotResSize = 0;
        foreach (var item in remoteEntityDic.Values)
        {
            string fileName = item.fileName;
            // Names that resolve outside dataZipPath or Util.DataPath, with or without .zip, are
            // skipped, so the paths built below stay inside those folders.
            if (!IsInsideFolder(dataZipPath, fileName) || !IsInsideFolder(dataABPath, fileName) ||
                !IsInsideFolder(dataABPath, fileName.Replace(".zip", string.Empty)))
            {
                LOG.Error("GetUpdateFilesTask invalid file name = {0}", fileName);
                continue;
            }

            // allHotResSize sums the sizes of all non-zero-module entries, changed or not, before
            // any skip.
            if (item.module != 0)
            {
                allHotResSize += (int)item.size;
            }

            if (localEntityDic.ContainsKey(fileName))
            {
                FileEntity localFileEntity = localEntityDic[fileName];
                // An unchanged check value plus an extracted file (the name without .zip) in
                // DataPath means nothing is to be done for this entry.
                if (localFileEntity.check == item.check)
                {
                    if ((item.module == 0) && (item.module == localFileEntity.module))
                    {
                        string exportedFileName = item.fileName.Replace(".zip", string.Empty);
                        string exportedFilePath = System.IO.Path.Combine(dataABPath, exportedFileName);
                        if (Util.IsFileExist(exportedFilePath))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        string localFileName = item.fileName.Replace(".zip", string.Empty);
                        string localFilePath = System.IO.Path.Combine(dataABPath, localFileName);
                        if (Util.IsFileExist(localFilePath))
                        {
                            continue;
                        }
                    }
                }
                // Changed entries: module 0 must be extracted again, and other modules are handed
                // to UpdateManager.
                if (item.module != 0)
                {
                    Debug.Log(string.Format("update=> modify: {0},url:{1},filebane:{2}", item.module, item.fileUrl, item.fileName));
                    UpdateManager.Instance.InsertUpdateBundle(item.fileName,item);
                }
                else
                {
                    needUncompressFiles.Add(item);
                }

                // An archive already in dataZipPath whose md5 matches is not downloaded again,
                // though it stays listed for extraction.
                string path = System.IO.Path.Combine(dataZipPath, item.fileName);
                if (Util.IsFileExist(path))
                {
                    string fileMD5 = Util.md5file(path);
                    if (fileMD5 == item.md5)
                    {
                        continue;
                    }
                }
                    
                // Only module 0 archives are downloaded and counted in totalSize.
                if (item.module == 0)
                {
                    if (AppConst.Environment != "PROD")
                    Debug.Log("update=> modify " + item.fileName);
                    updateFiles.Add(item);
                    totalSize += item.size;
                }
            }
            else
            {
                if (AppConst.Environment != "PROD")
                    Debug.Log("update=> new " + item.fileName);
                // Entries missing from the local list get no md5 check, so module 0 ones are
                // always both downloaded and extracted.
                if (item.module == 0)
                {
                    needUncompressFiles.Add(item);
                    updateFiles.Add(item);
                    totalSize += item.size;
                }
                else
                {
                    UpdateManager.Instance.InsertUpdateBundle(item.fileName,item);
                }
            }
        }
        UpdateManager.Instance.SetTotalHotresSize(allHotResSize);
        LOG.Log("totalsize {0}",totalSize);
        LOG.Log("start version 7 {0}", Time.realtimeSinceStartup);
        if (OnCompelete != null)
            OnCompelete(null);
    }

    /// <summary>
    /// Resolves the paths with GetFullPath, which collapses '..' and lets an absolute name replace
    /// root. The result must then start with root plus a trailing separator. Example: baseDir /d
    /// and name ../x.zip give /x.zip, which does not start with /d/, so the result is false; the
    /// separator also keeps /d2/x from matching /d. An empty baseDir means the current directory,
    /// and any exception counts as outside.
    /// </summary>
    private static bool IsInsideFolder(string baseDir, string name)
    {
        try
        {
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            root = root.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(System.IO.Path.Combine(root, name));
            return full.StartsWith(root, System.StringComparison.OrdinalIgnoreCase);
        }
        catch (System.Exception)
        {
            return false;
        }
    }
}
