/*
 * Gathers what a tooltip, legend or cursor shows of one series at a hit-tested point. The first
 * constructor reads the stroke and name from the series, and the second copies the hit-test result
 * on top of that. The X and Y setters announce both the raw value and its formatted text. The
 * formatted text is worked out on each read: it goes through the series' axis label provider and
 * falls back to the value's own ToString. Subclasses add more values and format them through the
 * same protected helpers.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>
    /// What a tooltip, legend or cursor shows of one series at a hit-tested point: the series, its
    /// name and colours, and the X and Y values with their cursor text.
    /// </summary>
    public class SeriesInfo : BindableObject
    {
        private IComparable _xValue;
        private IComparable _yValue;

        /// <summary>
        /// A null series is allowed. RenderableSeries is then null, Stroke keeps its default colour
        /// and SeriesName stays null, and the formatting helpers fall back to ToString.
        /// </summary>
        public SeriesInfo(IRenderableSeries rSeries)
        {
            RenderableSeries = rSeries;
            if (rSeries != null)
            {
                Stroke = rSeries.Stroke;
                // A series with no data series gives a null name rather than throwing.
                SeriesName = rSeries.DataSeries != null ? rSeries.DataSeries.SeriesName : null;
            }
        }

        /// <summary>
        /// Chains to the one-argument constructor first, so the stroke and name are set before the
        /// hit-test values are copied. XValue and YValue are assigned through their properties, so
        /// each also raises the change of its formatted text.
        /// </summary>
        public SeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : this(rSeries)
        {
            DataSeriesType = hitTestInfo.DataSeriesType;
            DataSeriesIndex = hitTestInfo.DataSeriesIndex;
            IsHit = hitTestInfo.IsHit;
            XyCoordinate = hitTestInfo.HitTestPoint;
            XValue = hitTestInfo.XValue;
            YValue = hitTestInfo.YValue;
            PointMetadata = hitTestInfo.Metadata;
        }

        public IRenderableSeries RenderableSeries { get; private set; }

        /// <summary>
        /// The columns a tooltip shows of the series at the point, such as its Y and Y1 values.
        /// </summary>
        public ObservableCollection<DataColumnInfo> DataColumnInfo { get; } = new ObservableCollection<DataColumnInfo>();

        public string SeriesName { get; set; }

        public Color Stroke { get; set; }

        public Brush Fill { get; set; }

        public DataSeriesType DataSeriesType { get; set; }

        public int DataSeriesIndex { get; set; }

        public bool IsHit { get; set; }

        public Point XyCoordinate { get; set; }

        public IPointMetadata PointMetadata { get; set; }

        public IComparable XValue
        {
            get { return _xValue; }
            set
            {
                // FormattedXValue has no field of its own, so its change is announced here beside
                // XValue. Without this, bound cursor text would keep showing the old value.
                _xValue = value;
                OnPropertyChanged("XValue");
                OnPropertyChanged("FormattedXValue");
            }
        }

        public IComparable YValue
        {
            get { return _yValue; }
            set
            {
                _yValue = value;
                OnPropertyChanged("YValue");
                OnPropertyChanged("FormattedYValue");
            }
        }

        public string FormattedXValue
        {
            get { return GetXCursorFormattedValue(XValue); }
        }

        public string FormattedYValue
        {
            get { return GetYCursorFormattedValue(YValue); }
        }

        /// <summary>
        /// The value as the series' X axis writes its cursor label.
        /// </summary>
        protected string GetXCursorFormattedValue(IComparable value)
        {
            // The null-conditional lets a SeriesInfo with no series still format its values;
            // FormatCursorValue then receives a null axis and uses ToString.
            return FormatCursorValue(RenderableSeries?.XAxis, value);
        }

        protected string GetYCursorFormattedValue(IComparable value)
        {
            return FormatCursorValue(RenderableSeries?.YAxis, value);
        }

        /// <summary>
        /// Resolves in this order: a null value gives null; an axis that is not an AxisCore, or has
        /// no provider, gives value.ToString(); otherwise the axis' own LabelProvider wins over its
        /// DefaultLabelProvider. For example, a value of 3.5 with a null axis returns the text of
        /// 3.5.ToString().
        /// </summary>
        private static string FormatCursorValue(IAxis axis, IComparable value)
        {
            if (value == null)
            {
                return null;
            }
            var core = axis as AxisCore;
            var labelProvider = core == null ? null : core.LabelProvider ?? core.DefaultLabelProvider;
            return labelProvider != null ? labelProvider.FormatCursorLabel(value) : value.ToString();
        }
    }
}
