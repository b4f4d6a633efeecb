/// <summary>
/// Read 1, Write 2 and Execute 4 are distinct bits that combine by bitwise OR, and None is 0.
/// </summary>
internal enum ClauseKind
{
    None = 0,
    Read = 1,
    Write = 2,
    Execute = 4,
}
