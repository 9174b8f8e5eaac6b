#define NO_DEBUG
using System;
using UnityEngine;
using System.Diagnostics;

public static class Debug
{
    #region Properties
    public static bool developerConsoleVisible
    {
        get { return UnityEngine.Debug.developerConsoleVisible; }
    }

    public static bool isDebugBuild
    {
        get { return UnityEngine.Debug.isDebugBuild; }
    }
    #endregion

    #region Functions

    #if NO_DEBUG

    [Conditional("NO_DEBUG")]
    public static void Assert(bool condition)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void Assert(bool condition, string message)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void Assert(bool condition, string message, params object[] args)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void Break()
    {
    }

    [Conditional("NO_DEBUG")]
    public static void DebugBreak()
    {
    }

    [Conditional("NO_DEBUG")]
    public static void ClearDeveloperConsole()
    {
    }

    [Conditional("NO_DEBUG")]
    public static void Log(object message)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void Log(object message, UnityEngine.Object context)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogFormat(string format, params object[] args)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogFormat(UnityEngine.Object context, string format, params object[] args)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogError(object message)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogError(object message, UnityEngine.Object context)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogErrorFormat(string format, params object[] args)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogErrorFormat(UnityEngine.Object context, string format, params object[] args)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogException(Exception exception)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogException(Exception exception, UnityEngine.Object context)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogWarning(object message)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogWarning(object message, UnityEngine.Object context)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogWarningFormat(string format, params object[] args)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void LogWarningFormat(UnityEngine.Object context, string format, params object[] args)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void DrawLine(Vector3 start, Vector3 end)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void DrawRay(Vector3 start, Vector3 dir)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void DrawRay(Vector3 start, Vector3 dir, Color color)
    {
    }

    [Conditional("NO_DEBUG")]
    public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
    {
    }
    #endif
    #endregion
}
