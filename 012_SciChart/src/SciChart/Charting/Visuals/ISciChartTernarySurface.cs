using System.Collections.ObjectModel;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Framework;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// Exposes exactly three read-only axes, X, Y and Z, so they cannot be swapped through this
    /// interface.
    /// </summary>
    public interface ISciChartTernarySurface : ISciChartSurfaceBase, ISuspendable, IInvalidatableElement
    {
        /// <summary>
        /// Gets the XAxis, hosted by the <see cref="SciChart.Charting.Visuals.SciChartTernarySurface"/>
        /// </summary>
        ITernaryAxis XAxis { get; }

        /// <summary>
        /// Gets the YAxis, hosted by the <see cref="SciChart.Charting.Visuals.SciChartTernarySurface"/>
        /// </summary>
        ITernaryAxis YAxis { get; }

        /// <summary>
        /// Gets the ZAxis, hosted by the <see cref="SciChart.Charting.Visuals.SciChartTernarySurface"/>
        /// </summary>
        ITernaryAxis ZAxis { get; }
        /// <summary>
        /// One TernaryCoordinateCalculator serves all three axes, despite the plural name.
        /// </summary>
        TernaryCoordinateCalculator CoordinateCalculators { get; }

        /// <summary>
        /// Gets the collection of RenderableSeries attached to this SciChartTernarySurface
        /// </summary>
        ObservableCollection<ITernaryRenderableSeries> RenderableSeries { get; }

        /// <summary>
        /// Gets the Base control on which this SciChartTernarySurface is located
        /// </summary>
        IMainGrid RootGrid { get; }
    }
}
