/// <summary>
/// What the GPU capability log is stamped with.
/// </summary>
internal static class LogContext
{
    /// <summary>
    /// The version of this library, printed after the log's heading.
    /// </summary>
    internal static string GetVersionString()
    {
        return typeof(LogContext).Assembly.GetName().Version.ToString();
    }
}
