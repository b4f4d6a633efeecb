/*
 * Keeps the settings that every axis view model shares: title, tick spacing and counts, what to
 * draw, ranges and text styling. Each property is a private field exposed through BindableObject's
 * SetValue, so a bound axis picks up changes. The fields start at the defaults listed beside them.
 * The nullable drawing flags start as null, meaning "not set", which lets them be told apart from
 * an explicit true or false. VisibleRange alone is virtual; AxisBaseViewModel overrides it to
 * raise a range-changed event. MajorDelta and MinorDelta are untyped IComparable, matching the
 * untyped IAxisDelta view of AxisDelta.
 */
using System;
using System.Windows.Media;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The base of the axis view models: the axis settings an axis view binds to.
    /// </summary>
    public abstract class AxisCoreViewModel : BaseSciChartElementViewModel, IAxisCoreViewModel
    {
        private string _axisTitle;
        private bool _flipCoordinates;
        private string _textFormatting;
        private IComparable _minimalZoomConstraint;
        /// <summary>
        /// Five minor ticks to each major tick unless set.
        /// </summary>
        private int _minorsPerMajor = 5;
        /// <summary>
        /// At most ten ticks when AutoTicks picks them.
        /// </summary>
        private int _maxAutoTicks = 10;
        /// <summary>
        /// True by default, so ticks are chosen automatically unless this is turned off.
        /// </summary>
        private bool _autoTicks = true;
        private bool _drawMinorTicks = true;
        private bool _drawLabels = true;
        private bool _drawMajorTicks = true;
        /// <summary>
        /// The three nullable flags below start as null, so "not set" differs from an explicit true
        /// or false.
        /// </summary>
        private bool? _drawMajorGridLines;
        private bool? _drawMinorGridLines;
        private bool? _drawMajorBands;
        private Color? _axisBandsFill;
        private AutoRange _autoRange;
        /// <summary>
        /// Kept in its own field; setting it does not change VisibleRange, and setting VisibleRange
        /// does not change it.
        /// </summary>
        private IRange _animatedVisibleRange;
        private IRange _visibleRange;
        private string _cursorTextFormatting;
        private ITickProvider _tickProvider;
        private Brush _tickTextBrush;
        private double _tickLabelsOffset;
        private double _axisTitleOffset;
        /// <summary>
        /// The doubles from here down default to zero; nothing here fills in a size.
        /// </summary>
        private double _strokeThickness;
        private double _fontSize;
        /// <summary>
        /// The two deltas are untyped IComparable, so one view model serves numeric, date and
        /// time-span axes alike; AxisDelta exposes its values in the same untyped form.
        /// </summary>
        private IComparable _majorDelta;
        private IComparable _minorDelta;

        public string AxisTitle
        {
            get { return _axisTitle; }
            set { SetValue(ref _axisTitle, value); }
        }

        public bool FlipCoordinates
        {
            get { return _flipCoordinates; }
            set { SetValue(ref _flipCoordinates, value); }
        }

        public string TextFormatting
        {
            get { return _textFormatting; }
            set { SetValue(ref _textFormatting, value); }
        }

        public IComparable MinimalZoomConstraint
        {
            get { return _minimalZoomConstraint; }
            set { SetValue(ref _minimalZoomConstraint, value); }
        }

        public int MinorsPerMajor
        {
            get { return _minorsPerMajor; }
            set { SetValue(ref _minorsPerMajor, value); }
        }

        public int MaxAutoTicks
        {
            get { return _maxAutoTicks; }
            set { SetValue(ref _maxAutoTicks, value); }
        }

        public bool AutoTicks
        {
            get { return _autoTicks; }
            set { SetValue(ref _autoTicks, value); }
        }

        public bool DrawMinorTicks
        {
            get { return _drawMinorTicks; }
            set { SetValue(ref _drawMinorTicks, value); }
        }

        public bool DrawLabels
        {
            get { return _drawLabels; }
            set { SetValue(ref _drawLabels, value); }
        }

        public bool DrawMajorTicks
        {
            get { return _drawMajorTicks; }
            set { SetValue(ref _drawMajorTicks, value); }
        }

        public bool? DrawMajorGridLines
        {
            get { return _drawMajorGridLines; }
            set { SetValue(ref _drawMajorGridLines, value); }
        }

        public bool? DrawMinorGridLines
        {
            get { return _drawMinorGridLines; }
            set { SetValue(ref _drawMinorGridLines, value); }
        }

        public bool? DrawMajorBands
        {
            get { return _drawMajorBands; }
            set { SetValue(ref _drawMajorBands, value); }
        }

        public Color? AxisBandsFill
        {
            get { return _axisBandsFill; }
            set { SetValue(ref _axisBandsFill, value); }
        }

        public AutoRange AutoRange
        {
            get { return _autoRange; }
            set { SetValue(ref _autoRange, value); }
        }

        public IRange AnimatedVisibleRange
        {
            get { return _animatedVisibleRange; }
            set { SetValue(ref _animatedVisibleRange, value); }
        }

        /// <summary>
        /// The only virtual property here. AxisBaseViewModel overrides it to compare the old and
        /// new ranges and raise VisibleRangeChanged. Setting it on a subclass that does not
        /// override it just stores the value.
        /// </summary>
        public virtual IRange VisibleRange
        {
            get { return _visibleRange; }
            set { SetValue(ref _visibleRange, value); }
        }

        public string CursorTextFormatting
        {
            get { return _cursorTextFormatting; }
            set { SetValue(ref _cursorTextFormatting, value); }
        }

        public ITickProvider TickProvider
        {
            get { return _tickProvider; }
            set { SetValue(ref _tickProvider, value); }
        }

        public Brush TickTextBrush
        {
            get { return _tickTextBrush; }
            set { SetValue(ref _tickTextBrush, value); }
        }

        public double TickLabelsOffset
        {
            get { return _tickLabelsOffset; }
            set { SetValue(ref _tickLabelsOffset, value); }
        }

        public double AxisTitleOffset
        {
            get { return _axisTitleOffset; }
            set { SetValue(ref _axisTitleOffset, value); }
        }

        public double StrokeThickness
        {
            get { return _strokeThickness; }
            set { SetValue(ref _strokeThickness, value); }
        }

        public double FontSize
        {
            get { return _fontSize; }
            set { SetValue(ref _fontSize, value); }
        }

        /// <summary>
        /// Stored as given; no check ties MajorDelta to MinorDelta or to MinorsPerMajor.
        /// </summary>
        public IComparable MajorDelta
        {
            get { return _majorDelta; }
            set { SetValue(ref _majorDelta, value); }
        }

        public IComparable MinorDelta
        {
            get { return _minorDelta; }
            set { SetValue(ref _minorDelta, value); }
        }
    }
}
