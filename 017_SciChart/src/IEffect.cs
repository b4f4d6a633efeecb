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
    protected IPathSink interpolator;

    /// <summary>
    /// The filter; null for nearest-pixel and bilinear sampling.
    /// </summary>
    protected SourceBinding filter;

    protected IEffect(ReaderBase source, IPathSink interpolator, SourceBinding filter)
    {
        this.source = source;
        this.interpolator = interpolator;
        this.filter = filter;
    }

    /// <summary>
    /// The accessor of the source image.
    /// </summary>
    public ReaderBase GetSourceReader()
    {
        return source;
    }

    /// <summary>
    /// The interpolator.
    /// </summary>
    public IPathSink GetInterpolator()
    {
        return interpolator;
    }

    /// <summary>
    /// Offset of the sample point from the pixel corner along x, in pixels: its centre.
    /// </summary>
    public double GetSampleOffsetX()
    {
        return 0.5;
    }

    /// <summary>
    /// Offset of the sample point along y, in pixels.
    /// </summary>
    public double GetSampleOffsetY()
    {
        return 0.5;
    }

    /// <summary>
    /// Offset of the sample point along x, in 1/256 pixel steps.
    /// </summary>
    public int GetSubpixelSampleOffsetX()
    {
        return SubpixelScale / 2;
    }

    /// <summary>
    /// Offset of the sample point along y, in 1/256 pixel steps.
    /// </summary>
    public int GetSubpixelSampleOffsetY()
    {
        return SubpixelScale / 2;
    }

    /// <summary>
    /// Each pixel takes the source pixel its centre maps into.
    /// </summary>
    public override void SampleTiledRow(RgbaColor[] span, int index, int x, int y, int count)
    {
        IPathSink interpolator = GetInterpolator();
        interpolator.BuildCells(x + GetSampleOffsetX(), y + GetSampleOffsetY(), count);
        do
        {
            int sourceX;
            int sourceY;
            int offset;
            interpolator.GetFirstPair(out sourceX, out sourceY);
            byte[] pixels = GetSourceReader().ReadRegion(sourceX >> SubpixelShift, sourceY >> SubpixelShift, 1, out offset);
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
        return GetSourceReader().Source.GetFormat().ReadPixel(pixels, offset);
    }
}
