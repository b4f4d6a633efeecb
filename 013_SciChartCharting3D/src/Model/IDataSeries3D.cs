/*
 * Base contract for every 3D data series: a named, suspendable store with X, Y and Z ranges,
 * bounds, a dirty flag, a change event, clearing, and conversion into a point series.
 */
namespace SciChart.Charting3D.Model
{
    using System;
    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting3D.Model.DataSeries;
    using SciChart.Core.Framework;
    using SciChart.Data.Model;

    public interface IDataSeries3D : ISuspendable
    {
        event EventHandler<DataSeriesChangedEventArgs> DataSeriesChanged;

        string SeriesName { get; set; }

        ISciChart3DSurface ParentSurface { get; set; }

        IRange XRange { get; }

        IRange YRange { get; }

        IRange ZRange { get; }

        bool IsDirty { get; set; }
        
        void OnDataSeriesChanged(DataSeriesUpdate dsUpdate, DataSeriesAction dataSeriesAction);

        /// <summary>
        /// The caller picks the concrete point-series type, which must implement IPointSeries3D.
        /// </summary>
        TPointSeries ToPointSeries<TPointSeries>() where TPointSeries : IPointSeries3D;

        void Clear();

        DataBoundingBox GetBounds();
    }
}
