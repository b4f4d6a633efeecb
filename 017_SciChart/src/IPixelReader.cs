/// <summary>
/// Looks up an RgbaColor by index and copies a width-by-height block into an array.
/// </summary>
internal interface IPixelReader
{
    bool HasPixel(int index);

    RgbaColor GetPixel(int index);

    void CopyPixels(RgbaColor[] target, int targetIndex, int x, int y, int width, int height);
}
