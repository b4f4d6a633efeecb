/// <summary>
/// Each read reports its byte count through length.
/// </summary>
internal interface ReaderBase
{
    byte[] ReadBytes(int x, int y, int count, out int length);

    byte[] ReadRawBytes(out int length);

    byte[] ReadTailBytes(out int length);

    Surface Storage { get; }
}
