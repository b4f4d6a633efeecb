/// <summary>
/// Members take sizes, x positions with cover values and a row y, and ToArray returns the result as
/// bytes.
/// </summary>
internal interface Brush2
{
    void End(int y);

    void Reserve(int size, int count);

    void Begin();

    int GetLength();

    IntVector3 GetDimensions();

    IntVector3 GetOffsets();

    int GetCount();

    byte[] ToArray();

    void CheckValue(int x, int cover);

    void CheckRange(int x, int length, int cover);
}
