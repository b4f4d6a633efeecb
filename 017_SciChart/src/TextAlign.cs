/// <summary>
/// Five members numbered 0 to 4, from Top through Scatter.
/// </summary>
internal enum TextAlign
{
    Top,
    Middle,
    Bottom,
    Candle,
    Scatter,
}
