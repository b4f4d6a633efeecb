/// <summary>
/// Reads float arrays from its Source Figure and reports each length through out.
/// </summary>
internal interface FloatReaderBase
{
    float[] ReadRegion(int x, int y, int count, out int length);

    float[] ReadNext(out int length);

    float[] ReadNextRow(out int length);

    Figure Source { get; }
}
