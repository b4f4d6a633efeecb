using System.Collections.Generic;
using System.Windows;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// A render surface that hands out 2D render contexts and holds the series drawn on it.
    /// </summary>
    public interface IRenderSurface2D : IRenderSurface
    {
        IRenderContext2D GetRenderContext();

        void AddSeries(FrameworkElement renderableSeries);

        void AddSeries(IEnumerable<FrameworkElement> renderableSeries);

        void RemoveSeries(FrameworkElement renderableSeries);
    }
}
