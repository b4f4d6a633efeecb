/// <summary>
/// Four kinds, Empty at 0, that label the payload of a tagged value.
/// </summary>
internal enum TaggedKind
{
    Empty,
    Text,
    Number,
    Binary
}
