/*
 * Runs the whole recursive copy inside DoTask before its single yield. An exception's message is
 * stored in error instead of being thrown, and error stays null on success.
 */
using System;
using System.Collections;
using System.IO;

// Copies a folder tree; error holds the reason when it fails.
public class CopyTask : BaseEnumerator
{
    string from;
    string to;
    public string error;

    public CopyTask(string from, string to)
    {
        this.from = from;
        this.to = to;
    }

    protected override IEnumerator DoTask()
    {
        try
        {
            Copy(from, to);
        }
        catch (Exception e)
        {
            error = e.Message;
        }
        yield break;
    }

    /// <summary>
    /// Copies this folder's files first, overwriting existing ones, then recurses into each
    /// subfolder; e.g. from/a/x.txt becomes to/a/x.txt. A failure partway leaves what was already
    /// copied.
    /// </summary>
    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
        foreach (string dir in Directory.GetDirectories(from))
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }
}
