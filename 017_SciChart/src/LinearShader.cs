/// <summary>
/// Nearest-pixel sampler of a 24-bit image, stored blue, green, red; every pixel is opaque.
/// </summary>
internal sealed class LinearShader : IEffect
{
    public LinearShader(ReaderBase source, IPathSink interpolator) : base(source, interpolator, null)
    {
    }

    public override void SampleTiledRow(RgbaColor[] span, int index, int x, int y, int count)
    {
        IPathSink interpolator = uvp();
        interpolator.BuildCells(x + uvj(), y + uvk(), count);
        do
        {
            int sourceX;
            int sourceY;
            int offset;
            interpolator.GetFirstPair(out sourceX, out sourceY);
            byte[] pixels = uvf().ReadRegion(sourceX >> 8, sourceY >> 8, 1, out offset);
            span[index++] = new RgbaColor(pixels[offset + 2], pixels[offset + 1], pixels[offset], 255);
            interpolator.Flush();
        }
        while (--count != 0);
    }
}
