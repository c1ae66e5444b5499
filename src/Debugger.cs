using System;
using UnityEngine;

/// <summary>
/// Project log front: formats and hands messages to UnityEngine.Debug. Log and LogWarning print only
/// while IsDebugBuild is on; errors and exceptions always print.
/// </summary>
public class Debugger
{
    public static bool IsDebugBuild = true;

    public static string FormatString(string str)
    {
        return "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + str;
    }

    public static void Log(string str)
    {
        if (IsDebugBuild) Debug.Log(FormatString(str));
    }

    public static void Log(string str, params object[] args)
    {
        if (IsDebugBuild) Debug.Log(FormatString(string.Format(str, args)));
    }

    public static void LogWarning(string str)
    {
        if (IsDebugBuild) Debug.LogWarning(FormatString(str));
    }

    public static void LogWarning(string str, params object[] args)
    {
        if (IsDebugBuild) Debug.LogWarning(FormatString(string.Format(str, args)));
    }

    public static void LogError(string str)
    {
        Debug.LogError(FormatString(str));
    }

    public static void LogError(string str, params object[] args)
    {
        Debug.LogError(FormatString(string.Format(str, args)));
    }

    public static void LogException(Exception e)
    {
        Debug.LogException(e);
    }
}
