/// <summary>
/// Pairs a PathVertexData position with a value stored as object, so value types are boxed.
/// </summary>
internal struct PathVertex
{
    public PathVertexData Position;
    public object Value;
}
