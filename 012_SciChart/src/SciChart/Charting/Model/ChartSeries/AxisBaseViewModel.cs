/*
 * Keeps the settings of an axis as bindable view-model properties, over those inherited from
 * AxisCoreViewModel. Each concrete subclass names through ViewType the axis class the collection
 * creates for it. Most properties only store their value through SetValue. The exception is
 * VisibleRange, which compares the old and new range and raises VisibleRangeChanged, so listeners
 * hear of range changes made on the view model itself. The subclasses form two chains: numeric to
 * logarithmic, and date-time to discontinuous date-time. Each subclass inherits its parent's extra
 * settings, such as ScientificNotation or SubDayTextFormatting.
 */
using System;
using System.Windows;
using SciChart.Charting.Numerics.Calendars;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.Events;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The view model of an axis: an <see cref="AxesSourceCollection"/> makes the axis of its
    /// <see cref="ViewType"/> for it, whose theme style binds the axis' properties to these.
    /// </summary>
    public abstract class AxisBaseViewModel : AxisCoreViewModel, IAxisViewModel
    {
        private ILabelProvider _labelProvider;
        private bool _isHorizontalAxis;
        private AxisAlignment _axisAlignment = AxisAlignment.Default;
        /// <summary>
        /// Nullable, so "not set" (null) can be told apart from an explicit true or false.
        /// </summary>
        private bool? _isCenterAxis;
        private bool _isPrimaryAxis;
        private Visibility _visibility = Visibility.Visible;
        private IRange _visibleRangeLimit;
        private RangeClipMode _visibleRangeLimitMode;
        /// <summary>
        /// Label culling is on unless turned off.
        /// </summary>
        private bool _isLabelCullingEnabled = true;
        /// <summary>
        /// Starts at AxisCore.DefaultAxisId, the same default that BaseAnnotationViewModel uses for
        /// its XAxisId and YAxisId. A chart with a single unnamed axis therefore matches
        /// annotations whose ids were never set.
        /// </summary>
        private string _id = AxisCore.DefaultAxisId;
        private double _titleFontSize = 12d;
        private FontWeight _titleFontWeight = FontWeights.Normal;
        private string _rangeSyncGroupId;
        private IRangeSyncTransform _rangeSyncTransform;
        private bool _rangeSyncSourceOnZoomExtents;

        /// <summary>
        /// Raised only by the VisibleRange setter below, and only when the new range differs from
        /// the old one.
        /// </summary>
        public event EventHandler<VisibleRangeChangedEventArgs> VisibleRangeChanged;

        /// <summary>
        /// The axis' visible range; setting it tells of the change as the axis does.
        /// </summary>
        public override IRange VisibleRange
        {
            get { return base.VisibleRange; }
            set
            {
                // The old range must be read before the base setter runs, because afterwards the
                // base holds the new value and the comparison would always find them equal.
                var oldRange = base.VisibleRange;
                base.VisibleRange = value;
                // Uses the static Equals, so two nulls count as equal and raise nothing, while
                // null to a range, or a range to null, does raise the event. Two distinct range
                // objects count as equal only if their type's Equals says so. Assigning the same
                // instance twice raises the event once.
                if (!Equals(oldRange, value))
                {
                    VisibleRangeChanged?.Invoke(this, new VisibleRangeChangedEventArgs(oldRange, value, false));
                }
            }
        }

        public ILabelProvider LabelProvider { get { return _labelProvider; } set { SetValue(ref _labelProvider, value); } }

        public bool IsHorizontalAxis { get { return _isHorizontalAxis; } set { SetValue(ref _isHorizontalAxis, value); } }

        /// <summary>
        /// Defaults to AxisAlignment.Default rather than the enum's zero value.
        /// </summary>
        public AxisAlignment AxisAlignment { get { return _axisAlignment; } set { SetValue(ref _axisAlignment, value); } }

        public bool? IsCenterAxis { get { return _isCenterAxis; } set { SetValue(ref _isCenterAxis, value); } }

        public bool IsPrimaryAxis { get { return _isPrimaryAxis; } set { SetValue(ref _isPrimaryAxis, value); } }

        public Visibility Visibility { get { return _visibility; } set { SetValue(ref _visibility, value); } }

        /// <summary>
        /// Stored as given; the limit and its clip mode are left for the axis to apply.
        /// </summary>
        public IRange VisibleRangeLimit { get { return _visibleRangeLimit; } set { SetValue(ref _visibleRangeLimit, value); } }

        public RangeClipMode VisibleRangeLimitMode { get { return _visibleRangeLimitMode; } set { SetValue(ref _visibleRangeLimitMode, value); } }

        public bool IsLabelCullingEnabled { get { return _isLabelCullingEnabled; } set { SetValue(ref _isLabelCullingEnabled, value); } }

        public string Id { get { return _id; } set { SetValue(ref _id, value); } }

        public double TitleFontSize { get { return _titleFontSize; } set { SetValue(ref _titleFontSize, value); } }

        public FontWeight TitleFontWeight { get { return _titleFontWeight; } set { SetValue(ref _titleFontWeight, value); } }

        /// <summary>
        /// Axis view models given the same group id are meant to share one visible range; a null id
        /// leaves the axis out of any group.
        /// </summary>
        public string RangeSyncGroupId { get { return _rangeSyncGroupId; } set { SetValue(ref _rangeSyncGroupId, value); } }

        public IRangeSyncTransform RangeSyncTransform { get { return _rangeSyncTransform; } set { SetValue(ref _rangeSyncTransform, value); } }

        public bool RangeSyncSourceOnZoomExtents { get { return _rangeSyncSourceOnZoomExtents; } set { SetValue(ref _rangeSyncSourceOnZoomExtents, value); } }
    }

    /// <summary>
    /// The view model of a <see cref="NumericAxis"/>.
    /// </summary>
    public class NumericAxisViewModel : AxisBaseViewModel
    {
        private ScientificNotation _scientificNotation;

        public ScientificNotation ScientificNotation { get { return _scientificNotation; } set { SetValue(ref _scientificNotation, value); } }

        /// <summary>
        /// The type the axes collection creates for this view model; each subclass below overrides
        /// it with its own axis type.
        /// </summary>
        public override Type ViewType
        {
            get { return typeof(NumericAxisForMvvm); }
        }
    }

    /// <summary>
    /// The view model of a <see cref="DateTimeAxis"/>.
    /// </summary>
    public class DateTimeAxisViewModel : AxisBaseViewModel
    {
        private string _subDayTextFormatting;

        /// <summary>
        /// The format of the labels of ticks within a day.
        /// </summary>
        public string SubDayTextFormatting { get { return _subDayTextFormatting; } set { SetValue(ref _subDayTextFormatting, value); } }

        public override Type ViewType
        {
            get { return typeof(DateTimeAxisForMvvm); }
        }
    }

    /// <summary>
    /// The view model of a <see cref="Visuals.Axes.LogarithmicAxis.LogarithmicNumericAxis"/>.
    /// </summary>
    public class LogarithmicNumericAxisViewModel : NumericAxisViewModel
    {
        /// <summary>
        /// Logarithms are taken to base 10 unless set otherwise.
        /// </summary>
        private double _logarithmicBase = 10d;

        /// <summary>
        /// Inherits ScientificNotation from NumericAxisViewModel, so a logarithmic axis also
        /// carries that setting.
        /// </summary>
        public double LogarithmicBase { get { return _logarithmicBase; } set { SetValue(ref _logarithmicBase, value); } }

        public override Type ViewType
        {
            get { return typeof(LogarithmicNumericAxisForMvvm); }
        }
    }

    /// <summary>
    /// The view model of a <see cref="Visuals.Axes.DiscontinuousAxis.DiscontinuousDateTimeAxis"/>.
    /// </summary>
    public class DiscontiniousDateTimeAxisViewModel : DateTimeAxisViewModel
    {
        private IDiscontinuousDateTimeCalendar _calendar;

        /// <summary>
        /// The business times the axis shows; the times between are skipped.
        /// </summary>
        public IDiscontinuousDateTimeCalendar Calendar { get { return _calendar; } set { SetValue(ref _calendar, value); } }

        public override Type ViewType
        {
            get { return typeof(DiscontiniousDateTimeAxisForMvvm); }
        }
    }
}
