/// <summary>
/// Five kinds numbered 0 to 4: Named, Generic2, Pointer, Array2 and ByRef.
/// </summary>
internal enum TypeNameKind
{
    Named,
    Generic2,
    Pointer,
    Array2,
    ByRef
}
