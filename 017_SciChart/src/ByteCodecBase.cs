/// <summary>
/// Base of the formats of 32-bit pixels: Stride is the number of bits a pixel takes.
/// </summary>
internal abstract class ByteCodecBase
{
    public int Stride
    {
        get { return 32; }
    }
}
