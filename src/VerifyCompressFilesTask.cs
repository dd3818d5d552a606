/*
 * Walks the list in order and stops at the first file that is missing from Util.DataZipPath or
 * whose md5 text differs, leaving verify false. verify becomes true only when every file matches,
 * so an empty list passes.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LuaFramework;

// Checks that every file is in the zip folder with its listed md5.
public class VerifyCompressFilesTask : BaseEnumerator
{
    List<FileEntity> files;
    public bool verify;

    public VerifyCompressFilesTask(List<FileEntity> files)
    {
        this.files = files;
    }

    protected override IEnumerator DoTask()
    {
        foreach (FileEntity file in files)
        {
            string path = Path.Combine(Util.DataZipPath, file.fileName);
            if (!Util.IsFileExist(path) || Util.md5file(path) != file.md5)
            {
                LOG.Error("verify failed {0}", file.fileName);
                yield break;
            }
        }
        verify = true;
    }
}
