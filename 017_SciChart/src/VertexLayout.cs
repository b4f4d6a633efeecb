internal enum VertexLayout
{
    Left,
    Center,
    Right,
}
