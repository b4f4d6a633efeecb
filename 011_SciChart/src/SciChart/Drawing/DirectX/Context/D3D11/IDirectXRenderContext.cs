namespace SciChart.Drawing.DirectX.Context.D3D11
{
    using SciChart.Drawing.Common;
    using System;
    using System.Collections.Generic;
    using System.Windows;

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
    public interface IDirectXRenderContext : IRenderContext2D
    {
        /// <summary>
        /// These members keep the signatures that add-ons built against the older renderer were
        /// compiled with. Changing any of them breaks those add-ons at load time.
        /// </summary>
        void BeginScene();
        void EndScene();
        /// <summary>
        /// Takes parallel lists of points, heights and colors for triangle drawing.
        /// </summary>
        void RenderColorTriangles(List<Point> points, List<double> heights, List<uint> colors);
        /// <summary>
        /// Takes parallel lists of points, gamma points and colors for filled triangles.
        /// </summary>
        void RenderGammaSeriesFilledTriangles(List<Point> points, List<Point> gammaPoints, List<uint> colors);
    }
}
