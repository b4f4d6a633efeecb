/// <summary>
/// Horizontal text alignment: left, center or right.
/// </summary>
internal enum FontStyle2
{
    Left,
    Center,
    Right,
}
