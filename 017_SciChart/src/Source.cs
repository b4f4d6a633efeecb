/// <summary>
/// Reads pixels for a sampler: copies one pixel from rows of colours, or blends the 2x2 block of a
/// surface around a position in 1/256 pixel units.
/// </summary>
internal interface Source
{
    int GetChannelCount();

    void CopyPixel(RgbaColor[][] rows, RgbaColor[] target, int targetIndex, int x, int y);

    void SampleBilinear(PixelSurface surface, RgbaColor[] target, int targetIndex, int x, int y);
}
