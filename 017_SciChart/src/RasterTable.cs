/// <summary>
/// The coverage of one scanline as runs of pixels. Each run (X = first pixel, Y = length,
/// Z = index of its first coverage byte) reads its coverages from ToArray.
/// </summary>
internal sealed class RasterTable : Brush2
{
    private const int NoPixel = 0x7FFFFFF0;

    private byte[] covers = new byte[0];
    private IntVector3[] spans = new IntVector3[0];
    private int minX;
    private int lastX = NoPixel;
    private int spanCount;
    private int current;
    private int y;

    /// <summary>
    /// Makes room for the pixels minX to maxX and drops the runs.
    /// </summary>
    public void Reserve(int minX, int maxX)
    {
        int length = maxX - minX + 3;
        if (length > covers.Length)
        {
            covers = new byte[length];
            spans = new IntVector3[length];
        }

        this.minX = minX;
        Begin();
    }

    public void Begin()
    {
        lastX = NoPixel;
        spanCount = 0;
    }

    public void End(int y)
    {
        this.y = y;
    }

    public int GetLength()
    {
        return y;
    }

    public int GetCount()
    {
        return spanCount;
    }

    public IntVector3 GetDimensions()
    {
        current = 0;
        return spans[0];
    }

    public IntVector3 GetOffsets()
    {
        return spans[++current];
    }

    public byte[] ToArray()
    {
        return covers;
    }

    public void CheckValue(int x, int cover)
    {
        int index = x - minX;
        covers[index] = (byte)cover;
        if (x == lastX + 1)
        {
            spans[spanCount - 1].Y++;
        }
        else
        {
            spans[spanCount++] = new IntVector3 { X = x, Y = 1, Z = index };
        }

        lastX = x;
    }

    public void CheckRange(int x, int length, int cover)
    {
        int index = x - minX;
        for (int i = 0; i < length; i++)
        {
            covers[index + i] = (byte)cover;
        }

        if (x == lastX + 1)
        {
            spans[spanCount - 1].Y += length;
        }
        else
        {
            spans[spanCount++] = new IntVector3 { X = x, Y = length, Z = index };
        }

        lastX = x + length - 1;
    }
}
