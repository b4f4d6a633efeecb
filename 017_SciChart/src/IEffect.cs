/// <summary>
/// Base of the image samplers: a shader that reads a source image through an accessor at the
/// positions an interpolator gives. Without a filter each pixel takes the nearest source pixel.
/// </summary>
internal abstract class IEffect : Shader
{
    private const int SubpixelShift = 8;
    private const int SubpixelScale = 1 << SubpixelShift;

    private readonly ReaderBase source;

    /// <summary>
    /// The interpolator.
    /// </summary>
    protected IPathSink wnv;

    /// <summary>
    /// The filter; null for nearest-pixel and bilinear sampling.
    /// </summary>
    protected SourceBinding wnw;

    protected IEffect(ReaderBase source, IPathSink interpolator, SourceBinding filter)
    {
        this.source = source;
        wnv = interpolator;
        wnw = filter;
    }

    /// <summary>
    /// The accessor of the source image.
    /// </summary>
    public ReaderBase uvf()
    {
        return source;
    }

    /// <summary>
    /// The interpolator.
    /// </summary>
    public IPathSink uvp()
    {
        return wnv;
    }

    /// <summary>
    /// Offset of the sample point from the pixel corner along x, in pixels: its centre.
    /// </summary>
    public double uvj()
    {
        return 0.5;
    }

    /// <summary>
    /// Offset of the sample point along y, in pixels.
    /// </summary>
    public double uvk()
    {
        return 0.5;
    }

    /// <summary>
    /// Offset of the sample point along x, in 1/256 pixel steps.
    /// </summary>
    public int uvh()
    {
        return SubpixelScale / 2;
    }

    /// <summary>
    /// Offset of the sample point along y, in 1/256 pixel steps.
    /// </summary>
    public int uvi()
    {
        return SubpixelScale / 2;
    }

    /// <summary>
    /// Each pixel takes the source pixel its centre maps into.
    /// </summary>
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
            byte[] pixels = uvf().ReadRegion(sourceX >> SubpixelShift, sourceY >> SubpixelShift, 1, out offset);
            span[index++] = ReadSample(pixels, offset);
            interpolator.Flush();
        }
        while (--count != 0);
    }

    /// <summary>
    /// The colour of the source pixel at offset, decoded by the source's format.
    /// </summary>
    protected virtual RgbaColor ReadSample(byte[] pixels, int offset)
    {
        return uvf().Source.GetFormat().ReadPixel(pixels, offset);
    }
}
