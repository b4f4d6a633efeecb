/// <summary>
/// Byte-array counterpart of FloatReaderBase that reads from its Source Surface.
/// </summary>
internal interface ReaderBase
{
    byte[] ReadRegion(int x, int y, int count, out int length);

    byte[] ReadNext(out int length);

    byte[] ReadNextRow(out int length);

    Surface Source { get; }
}
