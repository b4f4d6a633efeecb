using SciChart.Drawing.Common;

/// <summary>
/// Describes a WPF texture target
/// </summary>
internal class WpfTextureTarget : TextureBase
{
    /// <summary>
    /// Creates an instance of a <see cref="WpfTextureTarget"/>
    /// </summary>
    public WpfTextureTarget(int width, int height, TextureFormats textureFormat)
        : base(width, height, textureFormat)
    {
    }
}
