/// <summary>
/// Nearest-pixel sampler of an 8-bit grey image: each byte gives an opaque grey.
/// </summary>
internal sealed class RadialShader : IEffect
{
    public RadialShader(ReaderBase source, IPathSink interpolator) : base(source, interpolator, null)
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
            byte grey = pixels[offset];
            span[index++] = new RgbaColor(grey, grey, grey, 255);
            interpolator.Flush();
        }
        while (--count != 0);
    }
}
