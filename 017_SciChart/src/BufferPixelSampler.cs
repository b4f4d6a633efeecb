/*
 * Reads 8-bit values from a Surface's pixel array, either unchanged or scaled by a coverage byte,
 * for one pixel or a run of pixels. Each call finds the start index with GetPixelOffset and then
 * walks the array returned by GetPixels, so a run covers consecutive indices of that array.
 * SetSourceBuffer swaps the surface used by later calls.
 */
#pragma warning disable 420

using System.Windows;

internal sealed class BufferPixelSampler : IPixelSampler
{
    private Surface source;
    private uint lowValue;
    private uint highValue;
    public static int ShiftBits;
    public static int MinChannel;
    public static int MaxChannel;

    public BufferPixelSampler(Surface source, uint lowValue, uint high)
    {
        this.lowValue = lowValue;
        highValue = high;
        this.source = source;
    }

    public void SetSourceBuffer(Surface buffer)
    {
        source = buffer;
    }

    public byte ReadPixel(int x, int y)
    {
        int index = source.GetPixelOffset(x, y);
        return source.GetPixels()[index];
    }

    public byte BlendPixel(int x, int y, byte cover)
    {
        int index = source.GetPixelOffset(x, y);
        byte[] buffer = source.GetPixels();
        // Since + binds tighter than >>, this is (255 + cover * pixel) >> 8: cover 255 on pixel
        // 255 gives 65280 >> 8 = 255, cover 128 on 255 gives 128, and cover 0 gives 0.
        return (byte)(255 + cover * buffer[index] >> 8);
    }

    public void ReadRun(int x, int y, byte[] destination, int destinationIndex, int count)
    {
        int index = source.GetPixelOffset(x, y);
        byte[] buffer = source.GetPixels();
        // The body runs before count is tested, so each call copies at least one value and count
        // is expected to be 1 or more.
        do
        {
            destination[destinationIndex++] = buffer[index++];
        }
        while (--count != 0);
    }

    public void BlendRun(int x, int y, byte[] covers, int coverIndex, int count)
    {
        int index = source.GetPixelOffset(x, y);
        byte[] buffer = source.GetPixels();
        do
        {
            // Overwrites the caller's cover in place, scaled by the matching source pixel with the
            // same formula as BlendPixel.
            covers[coverIndex] = (byte)(255 + covers[coverIndex] * buffer[index] >> 8);
            coverIndex++;
            index++;
        }
        while (--count != 0);
    }

    static BufferPixelSampler()
    {
        ShiftBits = 8;
        MinChannel = 0;
        MaxChannel = 255;
    }
}
