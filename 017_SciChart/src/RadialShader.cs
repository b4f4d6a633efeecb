/// <summary>
/// Nearest-pixel sampler of an 8-bit grey image: each byte gives an opaque grey.
/// </summary>
internal sealed class RadialShader : IEffect
{
    public RadialShader(ReaderBase source, IPathSink interpolator) : base(source, interpolator, null)
    {
    }

    protected override RgbaColor ReadSample(byte[] pixels, int offset)
    {
        byte grey = pixels[offset];
        return new RgbaColor(grey, grey, grey, 255);
    }
}
