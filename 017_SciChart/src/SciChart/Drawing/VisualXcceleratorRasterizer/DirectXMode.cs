namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    /// <summary>
    /// Provides options for selecting which version of DirectX to implement.
    /// </summary>
    public enum DirectXMode
    {
        None, // Nothing
        AutoDetect, // Automatically detects the best DirectX for you
        DirectX9c, // DX9c Experimental mode
        DirectX11 // DirectX11
    }
}
