/// <summary>
/// Float counterpart of ReaderBase, backed by a Figure instead of a Surface.
/// </summary>
internal interface FloatReaderBase
{
    float[] ReadFloats(int x, int y, int count, out int length);

    float[] ReadRawFloats(out int length);

    float[] ReadTailFloats(out int length);

    Figure Surface { get; }
}
