/// <summary>
/// GetDimensions and GetOffsets return IntVector3 by value, so editing the result does not change
/// the brush.
/// </summary>
internal interface Brush2
{
    void Resize(int size);

    void Reserve(int size, int count);

    void Reset();

    int GetLength();

    IntVector3 GetDimensions();

    IntVector3 GetOffsets();

    int GetCapacity();

    byte[] ToArray();

    void Fill(int start, int count);

    void SetValues(int x, int y, int z);
}
