/// <summary>
/// Four states, Idle to Stopping; StateEntry stores one alongside a payload.
/// </summary>
internal enum TokenKind
{
    Idle,
    Starting,
    Running,
    Stopping,
}
