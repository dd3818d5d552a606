/*
 * Only when AppConst.UpdateMode is set, copies the from directory to to through CopyTask. Any
 * existing target is deleted first, so no files from an earlier copy remain.
 */
using System.Collections;
using System.IO;
using LuaFramework;
using UnityEngine;

public class FirstStartupLoadTask : BaseEnumerator
{
    string from;
    string to;
    public string error { get; private set; }

    public FirstStartupLoadTask (string from, string to)
    {
        this.from = from;
        this.to = to;
        Debug.Log("FirstStartupLoadTask:from=" + from + ",to=" + to);
    }

    protected override IEnumerator DoTask()
    {
        if (AppConst.UpdateMode)
        {
            if (Directory.Exists(to))
                Directory.Delete(to, true);
            
            CopyTask copy = new CopyTask(from, to);
            yield return copy;
            error = copy.error;
            // On a copy failure, logs the raw error, replaces it with a fixed message for the
            // caller and ends the task.
            if (error != null)
            {
                Debug.LogError("copy error : " + error);
                error = "复制更新包失败，请退出重试";
                yield break;
            }
        }
    }
}
