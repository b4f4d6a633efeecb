/// <summary>
/// Three line-end cap shapes, read and set through the IStrokeContext cap accessors.
/// </summary>
internal enum CapStyle
{
    Flat,
    Round,
    Square,
}
