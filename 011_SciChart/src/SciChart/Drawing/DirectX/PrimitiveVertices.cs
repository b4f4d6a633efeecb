namespace SciChart.Drawing.DirectX
{
    // The vertex types of the rectangle and uniform grid batches. Their layout is set by shaders
    // that are absent, and no code reads their fields.
    internal struct RectangleVertex
    {
    }

    internal struct UniformGridVertex
    {
    }
}
