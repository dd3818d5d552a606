/*
 * Extracts the listed zips one per frame and publishes progress through
 * UpdateManager.Instance.decompressPercent, which LoadingStage.UpdateDecompress reads. The first
 * failure records error and stops the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using LuaFramework;

// Unzips each X.zip of the zip folder into the data folder as X (one entry a zip).
public class DecompressTask : BaseEnumerator
{
    List<FileEntity> files;
    public string error;

    public DecompressTask(List<FileEntity> files)
    {
        this.files = files;
    }

    protected override IEnumerator DoTask()
    {
        UpdateManager.Instance.decompressPercent = 0;
        for (int i = 0; i < files.Count; i++)
        {
            string name = files[i].fileName;
            try
            {
                // Every ".zip" in the name is removed, so "lua/a.zip" under the zip folder becomes
                // "lua/a" under Util.DataPath. Only the first archive entry is written there,
                // overwriting any old file.
                string dest = Path.Combine(Util.DataPath, name.Replace(".zip", string.Empty));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(Util.DataZipPath, name)))
                    zip.Entries[0].ExtractToFile(dest, true);
            }
            catch (Exception e)
            {
                error = name + ": " + e.Message;
                yield break;
            }
            // With 4 files the percent goes 0.25, 0.5, 0.75, 1; after a failure it stays at the
            // last completed value.
            UpdateManager.Instance.decompressPercent = (float)(i + 1) / files.Count;
            yield return null;
        }
        UpdateManager.Instance.decompressPercent = 1;
    }
}
