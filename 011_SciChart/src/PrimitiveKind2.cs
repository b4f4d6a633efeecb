/// <summary>
/// Five kinds, numbered 0 to 4 in declaration order.
/// </summary>
internal enum PrimitiveKind2
{
    Named,
    Generic2,
    Pointer,
    Array2,
    ByRef
}
