using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Drawing.Common;
using SharpDX.Direct3D10;

namespace SciChart.Drawing.DirectX.Context.D3D10
{
    /// <summary>
    /// Exposes members for rendering high-performance charts using DirectX
    /// </summary>
    public interface IDirectXRenderContext : IRenderContext2D, IDisposable
    {
        /// <summary>
        /// Prepares a DirectX surface for rendering
        /// </summary>
        void BeginScene();

        /// <summary>
        /// Present the DirectX surface
        /// </summary>
        void EndScene();

        /// <summary>
        /// Renders a set of filled swiping bands, used for DigitalLine or FastLine series with CustomVertexColors
        /// </summary>
        /// <param name="points">A collection of x,y points</param>
        /// <param name="heights">A collection of line heights</param>
        /// <param name="colors">A collection of uint colors</param>
        void RenderColorTriangles(List<Point> points, List<double> heights, List<uint> colors);

        /// <summary>
        /// Renders a set of filled swiping bands, used for DigitalLine or FastLine series with CustomVertexColors
        /// </summary>
        /// <param name="points">A collection of x,y points defining the vectors of the top renderable point</param>
        /// <param name="gammaPoints">A collection of bottom x,y points defining the vectors of the bottom of the triangle strip</param>
        /// <param name="colors">A collection of uint colors</param>
        void RenderGammaSeriesFilledTriangles(List<Point> points, List<Point> gammaPoints, List<uint> colors);
    }
}
