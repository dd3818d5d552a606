/*
 * Wraps Debug logging with optional string.Format arguments. While registered, it gathers every
 * engine log message into one buffer, which FlushLog appends to log.txt under the persistent data
 * path.
 */
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>Logging helpers; collects the engine's log messages and appends them to a file.</summary>
public static class LOG
{
    private static readonly StringBuilder s_buffer = new StringBuilder();
    private static bool s_registered;

    private static string LogFile
    {
        get { return Application.persistentDataPath + "/log.txt"; }
    }

    private static string Format(string format, object[] args)
    {
        // Without arguments the text is passed through unformatted, so literal braces such as
        // "{x}" do not throw.
        return args == null || args.Length == 0 ? format : string.Format(format, args);
    }

    public static void Log(string format, params object[] args)
    {
        Debug.Log(Format(format, args));
    }

    public static void Error(string format, params object[] args)
    {
        Debug.LogError(Format(format, args));
    }

    public static void Assert(bool condition, string message)
    {
        if (!condition)
            Debug.LogError(message);
    }

    /// <summary>Starts (true) or stops (false) collecting the engine's log messages.</summary>
    public static void RegLogHander(bool reg)
    {
        // The flag stops a second subscription, which would record each message twice, and stops
        // an unsubscribe when none is registered.
        if (reg == s_registered)
            return;
        s_registered = reg;
        if (reg)
            Application.logMessageReceived += OnLog;
        else
            Application.logMessageReceived -= OnLog;
    }

    private static void OnLog(string condition, string stackTrace, LogType type)
    {
        // FlushLog locks the same buffer, so appending and flushing do not interleave.
        lock (s_buffer)
        {
            s_buffer.Append('[').Append(type).Append("] ").AppendLine(condition);
            if (type == LogType.Error || type == LogType.Exception)
                s_buffer.AppendLine(stackTrace);
        }
    }

    /// <summary>Appends what was collected to the log file.</summary>
    public static void FlushLog()
    {
        lock (s_buffer)
        {
            if (s_buffer.Length == 0)
                return;
            // If the write throws, Clear is not reached and the collected text is kept.
            File.AppendAllText(LogFile, s_buffer.ToString());
            s_buffer.Clear();
        }
    }

    public static void OnDestory()
    {
        // Flushes before unregistering, so messages up to this point reach the file.
        FlushLog();
        RegLogHander(false);
    }
}
