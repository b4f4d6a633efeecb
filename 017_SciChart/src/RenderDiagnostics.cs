/// <summary>
/// Process-wide switches of the native render engine: tracing, warnings, and the options the
/// engine starts with.
/// </summary>
internal static class RenderDiagnostics
{
    private static readonly RenderDiagnosticsOptions DefaultOptions = new RenderDiagnosticsOptions();

    public static bool IsTraceEnabled { get; set; }

    public static bool WriteWarningsToOutput { get; set; }

    public static RenderDiagnosticsOptions Options
    {
        get { return DefaultOptions; }
    }
}

/// <summary>
/// UseXamlSettings starts the engine with the low-memory buffer sizes. With IsUseDirectXEnabled
/// false the engine runs in DirectX 9 mode. Vsync is the number of display refreshes a frame
/// waits for.
/// </summary>
internal sealed class RenderDiagnosticsOptions
{
    public bool UseXamlSettings { get; set; }

    public bool IsUseDirectXEnabled { get; set; } = true;

    public uint Vsync { get; set; } = 1;
}
