/// <summary>
/// Pairs a PathVertexData key with a value stored as object, so value types are boxed.
/// </summary>
internal struct PathVertex
{
    public PathVertexData Key;
    public object Value;
}
