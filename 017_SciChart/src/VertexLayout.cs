/// <summary>
/// Three members: ScreenPoints is 0, Center is 1 and Right is 2.
/// </summary>
internal enum VertexLayout
{
    ScreenPoints,
    Center,
    Right,
}
