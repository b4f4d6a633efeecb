/*
 * Holds one textured draw: the vertex offset and count, the render mode, the primitive topology,
 * the scene transform constants and the texture view to sample.
 */
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

internal class TexturedDrawCall
{
    internal int vertexOffset;
    internal int vertexCount;

    internal RenderMode technique;

    // Topology
    internal PrimitiveTopology topology; // Topology

    internal SceneTransformBuffer constants;

    private ShaderResourceView texture;

    public ShaderResourceView Texture { get => texture; set => texture = value; }
}
