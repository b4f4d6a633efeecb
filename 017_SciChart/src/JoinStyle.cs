/// <summary>
/// Five join kinds numbered 0 to 4, used by the IStrokeContext join accessors.
/// </summary>
internal enum JoinStyle
{
    Miter,
    Bevel,
    RoundJoin,
    Limit,
    Inherit,
}
