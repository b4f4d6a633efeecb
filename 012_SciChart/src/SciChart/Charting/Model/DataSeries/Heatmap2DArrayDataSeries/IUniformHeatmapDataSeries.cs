using System;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries
{
    /// <summary>
    /// The interface that defines a uniform heatmap series. Defines a 2D heatmap series where the X-values increase uniformly in indices 0..width-1 and Y-values increase
    /// uniformly similarly from 0 .. height-1
    /// </summary>
    public interface IUniformHeatmapDataSeries : IHeatmapDataSeries
    {
        /// <summary>
        /// Gets the start value of the X indices
        /// </summary>
        IComparable XStart { get; }

        /// <summary>
        /// Gets the value by which X indices increas
        /// </summary>
        IComparable XStep { get; }
        
        /// <summary>
        /// Gets the start value of the Y indices
        /// </summary>
        IComparable YStart { get; }

        /// <summary>
        /// Gets the value by which Y indices increas
        /// </summary>
        IComparable YStep { get; }
    }
}
