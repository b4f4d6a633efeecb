/// <summary>
/// Four phases numbered 0 to 3 in declaration order.
/// </summary>
internal enum TouchPhase
{
    Phase0,
    Phase1,
    Phase2,
    Phase3
}
