using UnityEngine;

/// <summary>
/// The game's log: every line goes to the Unity log with the player's id. InitLog keeps the log
/// server's address that the game was given.
/// </summary>
public static class ILog
{
    public static uint m_guID = 0;
    public static string m_strLogServerIP;
    public static int m_nLogServerPort;

    public static void InitLog(string strIP, int nPort)
    {
        m_strLogServerIP = strIP;
        m_nLogServerPort = nPort;
    }

    public static void Debug(string msg)
    {
        UnityEngine.Debug.Log(Format(msg));
    }

    public static void Info(string msg)
    {
        UnityEngine.Debug.Log(Format(msg));
    }

    public static void Warn(string msg)
    {
        UnityEngine.Debug.LogWarning(Format(msg));
    }

    public static void WarnFormat(string format, params object[] args)
    {
        Warn(string.Format(format, args));
    }

    public static void Error(string msg)
    {
        UnityEngine.Debug.LogError(Format(msg));
    }

    public static void ErrorFormat(string format, params object[] args)
    {
        Error(string.Format(format, args));
    }

    private static string Format(string msg)
    {
        return "[" + m_guID + "] " + msg;
    }
}
