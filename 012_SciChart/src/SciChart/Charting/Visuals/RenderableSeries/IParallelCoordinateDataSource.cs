/*
 * Supplies a parallel-coordinates chart with X and Y ranges, X positions, processed items, axis
 * wrappers and labels. It raises separate events when the source changes and when its composition
 * changes.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using SciChart.Data.Model;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Annotations;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IParallelCoordinateDataSource
    {
        DoubleRange XRange { get; }
        DoubleRange YRange { get; }
        double[] XValues { get; }
        IEnumerable<ParallelCoordinateItemData> ProcessedData { get; }
        IEnumerable<IParallelCoordinateAxisWrapper> AxisWrappers { get; }
        IEnumerable<IAxisLabel> Labels { get; }
        /// <summary>
        /// Invalidate takes no arguments, so it marks the whole source at once.
        /// </summary>
        void Invalidate();
        event EventHandler<EventArgs> SourceChanged;
        event EventHandler<EventArgs> CompositionChanged;
    }
}
