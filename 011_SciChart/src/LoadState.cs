/// <summary>
/// Three states numbered 0 to 2 in declaration order.
/// </summary>
internal enum LoadState
{
    State0,
    State1,
    State2
}
