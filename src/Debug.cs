/// <summary>
/// Replaces logging with empty methods: in the global-namespace classes shown, plain Debug calls
/// bind here ahead of UnityEngine.Debug and do nothing.
/// </summary>
public static class Debug
{
    public static void Log(object message) { }
    public static void Log(object message, UnityEngine.Object context) { }
    public static void LogError(object message) { }
    public static void LogError(object message, UnityEngine.Object context) { }
    public static void LogWarning(object message) { }
    public static void LogWarning(object message, UnityEngine.Object context) { }
    public static void DrawLine(UnityEngine.Vector3 start, UnityEngine.Vector3 end) { }
}
