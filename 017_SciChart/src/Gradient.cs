/// <summary>
/// Hands out the colour buffer a shader fills for one run; the buffer is reused and grows to the
/// longest run asked for.
/// </summary>
internal sealed class Gradient
{
    private RgbaColor[] buffer = new RgbaColor[0];

    public RgbaColor[] Allocate(int length)
    {
        if (length > buffer.Length)
        {
            buffer = new RgbaColor[length + 256];
        }

        return buffer;
    }
}
