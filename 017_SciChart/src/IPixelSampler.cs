/// <summary>
/// Byte access keyed by x and y: it reads or exchanges one byte, and moves count bytes between the
/// grid and a caller buffer at an offset.
/// </summary>
internal interface IPixelSampler
{
    byte ReadByte(int x, int y);

    byte ExchangeByte(int x, int y, byte value);

    void CopyFrom(int x, int y, byte[] buffer, int offset, int count);

    void CopyTo(int x, int y, byte[] buffer, int offset, int count);

    void FillRange(int x, int y, byte[] buffer, int offset, int count);

    void ReadRange(int x, int y, byte[] buffer, int offset, int count);

    void WriteRange(int x, int y, byte[] buffer, int offset, int count);
}
