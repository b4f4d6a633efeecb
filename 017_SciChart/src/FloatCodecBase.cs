/// <summary>
/// Base of the formats of float pixels: Stride is the number of bits a pixel takes, four 32-bit
/// channels.
/// </summary>
internal abstract class FloatCodecBase
{
    public int Stride
    {
        get { return 128; }
    }
}
