/*
 * Tracks which resource files still need downloading and rewrites the local version list once a
 * module's files are in place. Version lists are read by ParseVersion from a binary stream and
 * handed in through SetLocalVersion and SetRemoteVersion, while InsertUpdateBundle fills a pending
 * table keyed by file name. Every query selects entries whose module bits overlap the requested
 * code through a bitwise AND. When Complete is called for a module, UpdateVersion writes
 * version.txt in the same field order ParseVersion reads, removes that module's files from the
 * pending table and clears the cached sizes. Both version dictionaries must be set before
 * Complete, because UpdateVersion iterates them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaFramework;
using UnityEngine;

public class UpdateManager
{
    public string hotresUpdateUrl = string.Empty;

    /// <summary>
    /// Read only by UpdateVersion, so a null value here makes the merge throw when it iterates.
    /// </summary>
    private Dictionary<string, FileEntity> remoteEntities; //远程
    private Dictionary<string, FileEntity> localEntities; //本地
    public float percent; //各模块总进度
    public string description; //提示
    public long updateSize; //更新量
    public float decompressPercent; //解压进度
    private Dictionary<string, FileEntity> update; //控制在这几个模块之间更新(向前兼容)
    /// <summary>
    /// Only stored and returned through SetTotalHotresSize and GetTotalHotresSize, and never
    /// computed here.
    /// </summary>
    private int m_allDownloadHotresSize;
    public const int FlushSize = 20;

    public static UpdateManager _instance;

    /// <summary>
    /// Keyed by the exact mask value passed in, so a query for 0x8 and a query for 0x18 are cached
    /// separately even though they overlap.
    /// </summary>
    Dictionary<int, int> m_cacheModuleSize = new Dictionary<int, int>();
    public UpdateManager()
    {
        update = new Dictionary<string, FileEntity>();
    }

    public static UpdateManager Instance
    {
        get
        {
            // Created lazily on first access to the property.
            if (_instance == null)
            {
                _instance = new UpdateManager();
            }
            return _instance;
        }
    }


    /// <summary>
    /// Resets the progress fields and is called from GetModuleFileEntity, so each new file list
    /// starts its progress at zero.
    /// </summary>
    void Start()
    {
        percent = 0;
        decompressPercent = 0;
        description = string.Empty;
    }

    public void Complete(int module)
    {
        LOG.Log("update finishend {0}", module);
        UpdateVersion(module);
    }

    public void InsertUpdateBundle(string filename, FileEntity entity)
    {
        LOG.Log("need update => {0}", filename);
        // The indexer overwrites, so inserting the same file name twice keeps only the later
        // entity.
        update[filename] = entity;
    }

    //清空所有
    public void ClearUpdateFiles()
    {
        if (update != null)
        {
            update.Clear();
        }
        m_cacheModuleSize.Clear();
    }

    //本模块的整包大小
    public int GetUpdateModuleAssetsSize(int module)
    {
        int size = 0;

        // The cached total is reused until UpdateVersion or ClearUpdateFiles clears the cache.
        if (m_cacheModuleSize.TryGetValue(module, out size))
        {
            return size;
        }
        else
        {
            foreach (var pair in update)
            {
                // For example, an entity with module 0x18 queried with 0x8 gives 0x8, which is
                // nonzero, so its size is counted.
                int v = pair.Value.module & module;
                if (v != 0)
                {
                    size += (int)pair.Value.size;
                }
            }
            m_cacheModuleSize[module] = size;
            return size;
        }
    }

    /// <summary>
    /// 获得模块里面你要下载的差异化大小
    /// </summary>
    /// <param name="module"></param>
    /// <returns></returns>
    public int GetRealUpdateModuleSize(int module)
    {
        int size = 0;
 
        foreach (var pair in update)
        {
            int v = pair.Value.module & module;
            if (v != 0)
            {
                // A file already in the zip folder whose MD5 matches the listed one is skipped, so
                // only missing or changed files add to the total; the result is never cached, so
                // each call hashes the files again.
                string path = Path.Combine(Util.DataZipPath, pair.Value.fileName);
                if (Util.IsFileExist(path))
                {
                    string md5b = Util.md5file(path);
                    if (md5b == pair.Value.md5)
                    {
                        continue;
                    }
                }
                size += (int)pair.Value.size;
            }
        }
        return size;
    }

    /// <summary>
    /// hotres 下载整包的大小
    /// </summary>
    /// <returns></returns>
    public int GetTotalHotresSize()
    {
        return m_allDownloadHotresSize;
    }

    public void SetTotalHotresSize(int size)
    {
        m_allDownloadHotresSize = size;
    }

    public bool NeedUpdate(int code)
    {
        bool may = false;
        // A zero code would fail the AND test for every entry anyway, so this only saves the loop.
        if (code == 0)
        {
            return may;
        }
        foreach (var pair in update)
        {
            int v = pair.Value.module & code;
            if (v != 0)
            {
                may = true;
                break;
            }
        }
        return may;
    }
    /// <summary>
    /// 获取一个模块里面所有要下载线上文件
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    public List<FileEntity> GetModuleFileEntity(int code)
    {
        Start();
        List<FileEntity> files = new List<FileEntity>();
        foreach (var pair in update)
        {
            int v = pair.Value.module & code;
            if (v != 0)
            {
                files.Add(pair.Value);
            }
        }
        return files;
    }

    public void SetRemoteVersion(Dictionary<string, FileEntity> dic)
    {
        remoteEntities = dic;
    }

    public void SetLocalVersion(Dictionary<string, FileEntity> dic)
    {
        localEntities = dic;
    }

    /// <summary>
    /// 解析version 文件
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="url"></param>
    /// <returns></returns>
    public static Dictionary<string, FileEntity> ParseVersion(byte[] bytes, string url)
    {
        Stream s = new MemoryStream(bytes);
        BinaryReader br = new BinaryReader(s);
        Dictionary<string, FileEntity> hash = new Dictionary<string, FileEntity>();

        string savePath = Util.DataPath;
        string zipPath = Util.DataZipPath;

        // The stream begins with a 32-bit entry count, and then the fields of each entry are read
        // in the order UpdateVersion writes them.
        int count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            FileEntity entity = new FileEntity();
            entity.fileName = br.ReadString();
            entity.md5 = br.ReadString();
            entity.size = br.ReadInt64();
            entity.check = br.ReadString();
            entity.module = br.ReadInt32();
            entity.filePath = Path.Combine(zipPath, entity.fileName);
            // The download URL is the base URL and the file name joined by a slash.
            entity.fileUrl = Util.BuildString(url, "/", entity.fileName);
            entity.savePath = savePath;
            entity.startPos = br.ReadUInt32();
            entity.endPos = br.ReadUInt32();
            // Entries whose name resolves outside the zip folder are logged and left out of the
            // result.
            if (!IsInsideFolder(zipPath, entity.fileName))
            {
                Debug.LogError("ParseVersion fileName outside data folder = " + entity.fileName);
                continue;
            }
            if (AppConst.Environment != "PROD")
            {
                // Outside PROD a repeated name is logged, and in every environment the later entry
                // replaces the earlier one.
                if (hash.ContainsKey(entity.fileName))
                {
                    Debug.LogError("ParseVersion fileName AlreadyExist = " + entity.fileName);
                }
            }

            hash[entity.fileName] = entity;
        }
        br.Close();
        s.Close();
        return hash;
    }

    private static bool IsInsideFolder(string baseDir, string fileName)
    {
        // Rooted names are rejected before resolving, because Path.Combine would return them
        // unchanged.
        if (fileName == null || Path.IsPathRooted(fileName))
        {
            return false;
        }
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
        string full = Path.GetFullPath(Path.Combine(root, fileName));
        // The trailing separator stops a sibling such as "data2" from passing the prefix test for
        // root "data"; "../x" resolves above root and fails too.
        root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// 更新到本版本
    /// </summary>
    public void UpdateVersion(int module)
    {
        string filepath = Path.Combine(Util.DataPath, "version.txt");
        // FileMode.OpenOrCreate below does not truncate, so deleting first keeps a shorter new
        // list from leaving stale bytes at the end of the file.
        File.Delete(filepath);

        List<FileEntity> newlist = new List<FileEntity>();
        Dictionary<string, FileEntity> newHash = new Dictionary<string, FileEntity>();

        foreach (var pair in localEntities)
        {
            int isInModule = pair.Value.module & module;
            // Local entries outside the finished module are kept, but entries with module 0 are
            // dropped here and taken from the remote list below instead.
            if (isInModule == 0 && pair.Value.module != 0)
            {
                newlist.Add(pair.Value);
                newHash.Add(pair.Value.fileName, pair.Value);
            }
        }

        List<string> removeFiles = new List<string>();
        foreach (var pair in remoteEntities)
        {
            int isInModule = pair.Value.module & module;    
            // Remote entries in the finished module, or with module 0, replace any kept local
            // entry of the same name; with module 0x8, a local 0x10 entry stays and a remote 0x8
            // entry is added.
            if (isInModule != 0 || pair.Value.module == 0)
            {
                removeFiles.Add(pair.Key);
                FileEntity file = null;
                if (newHash.TryGetValue(pair.Key, out file))
                {
                    newlist.Remove(file);
                }
                newlist.Add(pair.Value);
                newHash[pair.Key] = pair.Value;
            }
        }

        FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
        BinaryWriter w = new BinaryWriter(fs);
        // The count is written first because ParseVersion reads it before the entries.
        w.Write(newlist.Count);
        foreach (FileEntity file in newlist)
        {
            w.Write(file.fileName);
            w.Write(file.md5);
            w.Write(file.size);
            w.Write(file.check);
            w.Write(file.module);
            w.Write(file.startPos);
            w.Write(file.endPos);
        }
        w.Flush();
        w.Close();
        fs.Close();
        // Later UpdateVersion calls for other modules start from this merged set, not from the
        // list held before.
        localEntities = newHash;
        foreach (string f in removeFiles)
        {
            // The replaced files leave the pending table, so NeedUpdate for this module then
            // returns false unless files are inserted again.
            update.Remove(f);
        }
        // Cleared because the pending table changed, which would make the cached totals stale.
        m_cacheModuleSize.Clear();
    }

    /// <summary>
    /// Combined with AND like any other module code, this mask matches every entry whose module
    /// shares at least one of these bits.
    /// </summary>
    public static int allAssetsModule = 0x7|0x8|0x10|0x20|0x40|0x80|0x100|0x200|0x400;
    
  

}
