using System.Windows;
using System.Windows.Controls;
using SciChart.Drawing.Common;
using SciChart.Drawing.RenderContext2D;

namespace SciChart.Drawing.HighSpeedRasterizer
{
    /// <summary>
    /// Software render surface. Each frame is drawn as WPF elements on a canvas, which replaces the
    /// previous frame's canvas when the context is disposed.
    /// </summary>
    public class HighSpeedRenderSurface : RenderSurfaceBase
    {
        public override IRenderContext2D GetRenderContext()
        {
            return new XamlRenderContext2D(Grid, new Canvas(), new Size(ActualWidth, ActualHeight), FontCache);
        }
    }
}
