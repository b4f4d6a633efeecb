using System.Windows.Media;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines a <see cref="FastColumnRenderableSeries"/>, i.e. a series where bar chart type data is plotted as columns.
    /// </summary>
    /// <remarks>Derives from <see cref="IRenderableSeries" /> and <see cref="IBarRenderableSeries" /></remarks>
    public interface IFastColumnRenderableSeries : IRenderableSeries, IBarRenderableSeries
    {
        /// <summary>
        /// Width is computed from both the point series and the x coordinate calculator, so it
        /// depends on the current mapping as well as the data.
        /// </summary>
        double GetColumnWidth(IPointSeries points, ICoordinateCalculator<double> xCoordinateCalculator);
        double GetYZeroCoord();   
        Brush Fill { get; }
        double MinColumnWidth { get; set; }
        /// <summary>
        /// The angle is taken from the render pass data passed in, not from the series alone.
        /// </summary>
        double GetChartRotationAngle(IRenderPassData renderPassData);
    }
}
