/*
 * Holds the state for one draw: the vertex range given as offset plus count, the shader slot, the
 * primitive topology, the series constants, optional fill and stroke texture views, and the pen.
 */
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SciChart.Drawing.Common;

using SharpDX;

internal class DrawCall
{
    internal int vertexOffset;
    internal int vertexCount;

    internal ShaderSlot technique;

    // Topology
    internal PrimitiveTopology topology; // Topology

    internal SeriesRenderParams constants;

    private ShaderResourceView fillTexture;

    private ShaderResourceView strokeTexture;

    private IPen2D pen;

    public ShaderResourceView FillTexture { get => fillTexture; set => fillTexture = value; }
    public ShaderResourceView StrokeTexture { get => strokeTexture; set => strokeTexture = value; }
    public IPen2D Pen { get => pen; set => pen = value; }
}
