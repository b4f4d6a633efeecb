/*
 * Describes one dimension of a parallel-coordinates chart. It is prepared with the whole data set,
 * then maps each object to a double and supplies an axis wrapper by index, a title and an axis
 * style.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface IParallelCoordinateDataItem<TObject>
    {
        /// <summary>
        /// Receives the whole collection of source objects rather than one item at a time.
        /// </summary>
        void Prepare(IEnumerable<TObject> data);
        double GetValue(TObject source);
        IParallelCoordinateAxisWrapper GetAxisWrapper(int idx);
        string Title { get; }
        Style AxisStyle { get; }
    }

    /// <summary>
    /// Typed variant for comparable data that adds a value range, a label provider and a tick
    /// provider for the axis.
    /// </summary>
    public interface IParallelCoordinateDataItem<TObject, TData> : IParallelCoordinateDataItem<TObject>
        where TData : System.IComparable<TData>
    {
        IRange Range { get; }
        ILabelProvider LabelProvider { get; }
        ITickProvider TickProvider { get; }
    }
}
