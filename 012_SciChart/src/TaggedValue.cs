/// <summary>
/// A value stored as an object, with a ValueKind tag that names what it holds.
/// </summary>
internal struct TaggedValue
{
    public ValueKind Kind;

    public object Value;
}
