/// <summary>
/// Nearest-pixel sampler of a 24-bit image, stored blue, green, red; every pixel is opaque.
/// </summary>
internal sealed class LinearShader : IEffect
{
    public LinearShader(ReaderBase source, IPathSink interpolator) : base(source, interpolator, null)
    {
    }

    protected override RgbaColor ReadSample(byte[] pixels, int offset)
    {
        return new RgbaColor(pixels[offset + 2], pixels[offset + 1], pixels[offset], 255);
    }
}
