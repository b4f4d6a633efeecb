namespace SciChart.Drawing.DirectX.Rendering
{
    using SciChart.Drawing.DirectX.Context.D3D11;
    using SciChart.Drawing.Common;
    using System;

    /// <summary>
    /// SciChart v5.0.1 introduced an alternate DirectX rendering engine based on Direct3D11
    /// and was designed as an internal codebase prone to major changes.
    /// SciChart version 5.0.2 introduced a number of fixes that radically altered the Renderer class inside the
    /// DirectX namespace and caused compiled plugins for SciChart DirectX v5.0.1 to fail on scichart.dll v 5.0.2.
    /// SciChart version 5.1 restored backwards compatibility by creating a new class SciChart.Drawing.DirectX.Context.D3D11.IDirectXRenderContext
    /// that implements the old interface.
    /// </summary>
    [Obsolete(@"The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.
This has been replaced with our new in-house DirectX rendering engine.
To enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.")]
    public interface IDirectXRenderSurface : IRenderSurface
    {
        /// <summary>
        /// Returns the legacy context type, so older add-ons can keep drawing through the interface
        /// they were compiled against. Changing this return type breaks those add-ons.
        /// </summary>
        IDirectXRenderContext GetRenderContext();
        /// <summary>
        /// Kept with its original name and parameter for binary compatibility with older add-ons.
        /// </summary>
        void ResetD3D11With(bool useAlternativeFillSource);
    }
}
