/// <summary>
/// Four alignment choices: Left, Right, Center and Justify, numbered 0 to 3.
/// </summary>
internal enum AlignMode
{
    Left,
    Right,
    Center,
    Justify,
}
