/// <summary>
/// Generates the colours of a run of pixels.
/// </summary>
internal abstract class Shader
{
    /// <summary>
    /// Writes count colours into span from index on, for the pixels (x, y) to (x + count - 1, y).
    /// </summary>
    public abstract void SampleTiledRow(RgbaColor[] span, int index, int x, int y, int count);
}
