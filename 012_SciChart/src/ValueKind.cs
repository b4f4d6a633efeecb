/// <summary>
/// Kind tags used by TaggedValue: empty, single, double or reference.
/// </summary>
internal enum ValueKind
{
    Empty = 0,
    Single = 1,
    Double = 2,
    Reference = 3,
}
