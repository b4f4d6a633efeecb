/// <summary>
/// A vertex position in three float components.
/// </summary>
internal struct PathVertexData
{
    public float X;

    public float Y;

    public float Z;
}
