internal enum TextAlign
{
    Line,
    Column,
    Band,
    Candle,
    Scatter,
}
