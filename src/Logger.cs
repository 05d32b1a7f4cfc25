/*
 * Writes log lines to the Unity console, to a timestamped file under the persistent data path, or
 * to both. The file is opened lazily on first write and appended with auto-flush, so each line
 * reaches disk at once. Log, LogWarning and LogError go only to the console and exist only in
 * editor builds. ForceLog writes to both the console and the file, while FatalError writes only to
 * the file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;


public class Logger : Singleton<Logger>
{
    private StreamWriter m_sw;
    private StreamWriter SW
    {
        get
        {
            if (m_sw == null)
            {
                // The file name comes from the time of first use, so each new stream after Close
                // starts a new file.
                m_sw = new StreamWriter(
                    new FileStream(
                        string.Format("{0}/{1}.log", Application.persistentDataPath, DateTime.Now.ToString("yyyy_MM_dd_hh_mm_ss")),
                        FileMode.Append
                    )
                );
                m_sw.AutoFlush = true;
            }
            return m_sw;
        }
    }

    /// <summary>
    /// Write adds no newline, so a later entry continues on the same line.
    /// </summary>
    public void Write<T>(T content)
    {
        SW.Write("[" + DateTime.Now.ToLongTimeString() + "] " + content.ToString());
    }

    public void WriteLine<T>(T content)
    {
        SW.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] " + content.ToString());
    }

    public void Flush()
    {
        if (m_sw != null)
        {
            m_sw.Flush();
        }
    }

    public void Close()
    {
        if (m_sw != null)
        {
            m_sw.Close();
            // Clearing the field makes the next write reopen a fresh file through SW.
            m_sw = null;
        }
    }

    /// <summary>
    /// Joins the ToString result of each argument with ", "; for (1, "a") this gives "1, a".
    /// </summary>
    private static string join(object[] args)
    {
        return string.Join(", ", args.ToList().ConvertAll(o => o.ToString()).ToArray());
    }

    /// <summary>
    /// Calls are removed from builds without UNITY_EDITOR.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void Log(params object[] args)
    {
        UnityEngine.Debug.Log(join(args));
    }

    public static void ForceLog(params object[] args)
    {
        string strLog = join(args);
        UnityEngine.Debug.Log(strLog);
        Logger.Instance.WriteLine(strLog);
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void LogWarning(params object[] args)
    {
        UnityEngine.Debug.LogWarning(join(args));
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void LogError(params object[] args)
    {
        UnityEngine.Debug.LogError(join(args));
    }

    internal static void FatalError(params object[] args)
    {
        // The "Fatal Error: " prefix marks these lines in the file. Nothing is sent to the
        // console.
        string strLog = "Fatal Error: " + join(args);
        Logger.Instance.WriteLine(strLog);
    }
}
