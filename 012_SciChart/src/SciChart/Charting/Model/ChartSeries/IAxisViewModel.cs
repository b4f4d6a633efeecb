/*
 * A full axis view model. It adds a label provider, orientation and alignment, visibility, a limit
 * on the visible range with a clip mode, and label culling. It also adds an id, title font size
 * and weight, a range sync group with its transform, and an event raised when the visible range
 * changes.
 */
namespace SciChart.Charting.Model.ChartSeries
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Charting.Visuals.Axes.LabelProviders;
    using SciChart.Charting.Visuals.Events;
    using SciChart.Data.Model;

    public interface IAxisViewModel : IAxisCoreViewModel, ISciChartElementViewModel, INotifyPropertyChanged
    {
        ILabelProvider LabelProvider { get; set; }

        bool IsHorizontalAxis { get; set; }

        AxisAlignment AxisAlignment { get; set; }

        /// <summary>
        /// Nullable, so null is a third value, distinct from true and false.
        /// </summary>
        bool? IsCenterAxis { get; set; }

        bool IsPrimaryAxis { get; set; }

        Visibility Visibility { get; set; }

        IRange VisibleRangeLimit { get; set; }

        RangeClipMode VisibleRangeLimitMode { get; set; }

        bool IsLabelCullingEnabled { get; set; }

        string Id { get; set; }

        double TitleFontSize { get; set; }

        FontWeight TitleFontWeight { get; set; }

        string RangeSyncGroupId { get; set; }

        /// <summary>
        /// Converts ranges between this axis and the group named by RangeSyncGroupId, through
        /// ToGroupRange and FromGroupRange.
        /// </summary>
        IRangeSyncTransform RangeSyncTransform { get; set; }

        bool RangeSyncSourceOnZoomExtents { get; set; }

        event EventHandler<VisibleRangeChangedEventArgs> VisibleRangeChanged;
    }
}
