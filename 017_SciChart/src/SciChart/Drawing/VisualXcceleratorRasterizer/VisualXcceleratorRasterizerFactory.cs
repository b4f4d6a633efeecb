namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    /// <summary>
    /// Creates the renderers of VisualXcceleratorRenderSurface through the render engine.
    /// </summary>
    internal sealed class VisualXcceleratorRasterizerFactory
    {
        public RenderSurfaceBase2 CreateRasterizer(bool useAlternativeFillSource)
        {
            return useAlternativeFillSource ? RenderEngine.Instance.CreateRenderer() : RenderEngine.Instance.CreateAlternateRenderer();
        }
    }
}
