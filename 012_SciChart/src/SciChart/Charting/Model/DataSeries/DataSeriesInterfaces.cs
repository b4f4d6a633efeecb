using System;
using System.Collections;
using System.Collections.Generic;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// The type-independent view of a DataSeries: its X and Y columns as plain lists, its ranges,
    /// and the conversion to a resampled point series that the renderer draws; every series can
    /// suspend its change notifications and tells how its data is distributed.
    /// </summary>
    public interface IDataSeries : ISuspendable, IDataDistributionProvider
    {
        event EventHandler<DataSeriesChangedEventArgs> DataSeriesChanged;

        /// <summary>
        /// Whether the series keeps a fixed number of the latest points (first in, first out).
        /// </summary>
        bool IsFifo { get; }

        ISciChartSurface ParentSurface { get; set; }

        string SeriesName { get; set; }

        object Tag { get; set; }

        Type XType { get; }

        Type YType { get; }

        IList XValues { get; }

        IList YValues { get; }

        IList<IPointMetadata> Metadata { get; }

        bool HasMetadata { get; }

        DataSeriesType DataSeriesType { get; }

        IRange XRange { get; }

        IRange YRange { get; }

        IComparable XMin { get; }

        IComparable XMax { get; }

        IComparable YMin { get; }

        IComparable YMax { get; }

        IComparable LatestYValue { get; }

        bool HasValues { get; }

        int Count { get; }

        object SyncRoot { get; }

        int ChangeCount { get; }

        bool IsSorted { get; }

        bool AcceptsUnsortedData { get; set; }

        double MinXSpacing { get; }

        IRange GetXRange(bool getPositiveRange);

        IRange GetWindowedYRange(IndexRange xIndexRange);

        IRange GetWindowedYRange(IRange xRange);

        IRange GetWindowedYRange(IRange xRange, bool getPositiveRange);

        IRange GetWindowedYRange(IndexRange xIndexRange, bool getPositiveRange);

        IndexRange GetIndicesRange(IRange visibleRange, SearchMode downSearchMode = SearchMode.RoundDown, SearchMode upSearchMode = SearchMode.RoundUp);

        IPointSeries ToPointSeries(ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointResamplerFactory factory, IPointSeries lastPointSeries);

        HitTestInfo ToHitTestInfo(int index);

        int FindClosestPoint(IComparable x, IComparable y, double xyScaleRatio, double hitTestRadius);

        int FindClosestLine(IComparable x, IComparable y, double xyScaleRatio, double xRadius, LineDrawMode drawNanAs);

        void InvalidateParentSurface(RangeMode rangeMode, bool hasDataChanged = true);

        void Clear(bool releaseMemory = false);
    }

    /// <summary>
    /// Marker for the generic <see cref="IXyDataSeries{TX,TY}"/>.
    /// </summary>
    public interface IXyDataSeries : IDataSeries
    {
    }
}
