/// <summary>
/// Pairs an object payload with the kind tag that describes it.
/// </summary>
internal struct TaggedValue
{
    public TaggedKind Kind;
    public object Payload;
}
