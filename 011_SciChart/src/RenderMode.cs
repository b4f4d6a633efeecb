/// <summary>
/// Eight modes numbered 0 to 7 in declaration order.
/// </summary>
internal enum RenderMode
{
    Mode0,
    Mode1,
    Mode2,
    Mode3,
    Mode4,
    Mode5,
    Mode6,
    Mode7
}
