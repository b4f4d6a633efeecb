/// <summary>
/// Four states: unset, pending, ready and failed; Unset is zero, so it is the default.
/// </summary>
internal enum EdgeSide
{
    Unset = 0,
    Pending = 1,
    Ready = 2,
    Failed = 3,
}
