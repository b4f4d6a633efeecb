using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Services;
using SciChart.Charting.Themes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// The base of the 2D axes. It ranges itself from the series drawn on it, works out its tick
    /// spacing with the delta calculator of the concrete axis, ticks and labels with its tick and
    /// label providers, and converts values to pixels with a coordinate calculator made for its
    /// current size and range.
    /// </summary>
    public abstract class AxisBase : AxisCore, IAxis
    {
        public static readonly DependencyProperty AxisAlignmentProperty = DependencyProperty.Register("AxisAlignment", typeof(AxisAlignment), typeof(AxisBase), new PropertyMetadata(AxisAlignment.Default, OnAxisAlignmentChanged));

        public static readonly DependencyProperty TitleFontSizeProperty = DependencyProperty.Register("TitleFontSize", typeof(double), typeof(AxisBase), new PropertyMetadata(12d, OnDependencyPropertyChanged));

        public static readonly DependencyProperty TitleFontWeightProperty = DependencyProperty.Register("TitleFontWeight", typeof(FontWeight), typeof(AxisBase), new PropertyMetadata(FontWeights.Normal, OnDependencyPropertyChanged));

        private ISciChartSurface _parentSurface;
        private ICoordinateCalculator<double> _currentCoordinateCalculator;
        private AxisParams _currentAxisParams;
        private readonly ObservableCollection<ITickLabelViewModel> _tickLabels = new ObservableCollection<ITickLabelViewModel>();
        private AxisCanvas _labelCanvas;
        private FrameworkElement _titlePart;

        protected AxisBase()
        {
            SetCurrentValue(TickCoordinatesProviderProperty, new DefaultTickCoordinatesProvider());
            Loaded += OnAxisLoaded;
            Unloaded += OnAxisUnloaded;
        }

        public ISciChartSurface ParentSurface
        {
            get { return _parentSurface; }
            set { _parentSurface = value; }
        }

        /// <summary>
        /// Where the axis stands beside the chart. Default puts an X axis at the bottom and a Y
        /// axis at the right.
        /// </summary>
        public AxisAlignment AxisAlignment
        {
            get { return (AxisAlignment)GetValue(AxisAlignmentProperty); }
            set { SetValue(AxisAlignmentProperty, value); }
        }

        /// <summary>
        /// The same value as <see cref="AxisCore.Id"/>, under the name XAML uses for it.
        /// </summary>
        public string AxisId
        {
            get { return Id; }
            set { Id = value; }
        }

        public double TitleFontSize
        {
            get { return (double)GetValue(TitleFontSizeProperty); }
            set { SetValue(TitleFontSizeProperty, value); }
        }

        public FontWeight TitleFontWeight
        {
            get { return (FontWeight)GetValue(TitleFontWeightProperty); }
            set { SetValue(TitleFontWeightProperty, value); }
        }

        public bool IsHorizontalAxis
        {
            get
            {
                var alignment = AxisAlignment;
                return alignment == AxisAlignment.Default ? IsXAxis : alignment == AxisAlignment.Top || alignment == AxisAlignment.Bottom;
            }
        }

        public virtual bool IsPolarAxis
        {
            get { return false; }
        }

        public bool AllowFastMath
        {
            get { return false; }
        }

        /// <summary>
        /// The major ticks and their pixel positions of the last drawing pass.
        /// </summary>
        public TickCoordinates TickCoordinates { get; private set; }

        /// <summary>
        /// The labels of the major ticks of the last drawing pass, made by the label provider.
        /// </summary>
        public ObservableCollection<ITickLabelViewModel> TickLabels
        {
            get { return _tickLabels; }
        }

        /// <summary>
        /// Takes the label canvas and the title from the template (Themes/Generic.xaml).
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _labelCanvas = GetTemplateChild("PART_AxisCanvas") as AxisCanvas;
            _titlePart = GetTemplateChild("PART_AxisTitle") as FrameworkElement;
            ArrangeTitle();
        }

        /// <summary>
        /// The title stands outside the labels: below a bottom axis, above a top one, and on its
        /// side left of a left axis or right of a right one.
        /// </summary>
        private void ArrangeTitle()
        {
            if (_titlePart == null)
            {
                return;
            }

            var alignment = AxisAlignment;
            if (alignment == AxisAlignment.Default)
            {
                alignment = IsXAxis ? AxisAlignment.Bottom : AxisAlignment.Right;
            }
            DockPanel.SetDock(_titlePart, alignment == AxisAlignment.Left ? Dock.Left : alignment == AxisAlignment.Right ? Dock.Right : alignment == AxisAlignment.Top ? Dock.Top : Dock.Bottom);
            _titlePart.LayoutTransform = IsHorizontalAxis ? Transform.Identity : new RotateTransform(alignment == AxisAlignment.Right ? 90 : -90);
        }

        /// <summary>
        /// Puts the text of each major tick label on the label canvas, centred on its tick and
        /// pinned to the edge facing the chart.
        /// </summary>
        private void PlaceLabels()
        {
            var canvas = _labelCanvas;
            if (canvas == null)
            {
                return;
            }

            canvas.Children.Clear();
            var coordinates = TickCoordinates.MajorTickCoordinates;
            if (coordinates == null)
            {
                return;
            }

            for (int i = 0; i < _tickLabels.Count && i < coordinates.Length; i++)
            {
                var label = _tickLabels[i];
                var numeric = label as NumericTickLabelViewModel;
                var text = new TextBlock
                {
                    Text = numeric != null && numeric.HasExponent ? numeric.Text + numeric.Separator + numeric.Exponent : label.Text,
                    Margin = IsHorizontalAxis ? new Thickness(0, 3, 0, 3) : new Thickness(3, 0, 3, 0),
                };
                var position = new Point(coordinates[i], coordinates[i]);
                this.ApplyHorizontalCanvasPosition(text, position);
                this.ApplyVerticalCanvasPosition(text, position);
                canvas.Children.Add(text);
            }
        }

        private static void OnAxisAlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AxisBase)d).ArrangeTitle();
            OnDependencyPropertyChanged(d, e);
        }

        internal virtual void OnAttached()
        {
        }

        internal virtual void OnDetached()
        {
            _currentCoordinateCalculator = null;
        }

        public override double GetAxisSize()
        {
            var renderSurface = ParentSurface?.RenderSurface;
            if (renderSurface != null)
            {
                return IsHorizontalAxis ? renderSurface.ActualWidth : renderSurface.ActualHeight;
            }
            return IsHorizontalAxis ? ActualWidth : ActualHeight;
        }

        public override double GetAxisOffset()
        {
            return 0d;
        }

        /// <summary>
        /// The coordinate calculator for the axis' current size and visible range; made again when
        /// either has changed since the last call. Null while the visible range is not valid.
        /// </summary>
        public override ICoordinateCalculator<double> GetCurrentCoordinateCalculator()
        {
            if (!HasValidVisibleRange)
            {
                return null;
            }

            var axisParams = GetAxisParams();
            if (_currentCoordinateCalculator == null || !axisParams.Equals(_currentAxisParams))
            {
                _currentCoordinateCalculator = CreateCoordinateCalculator(axisParams);
                _currentAxisParams = axisParams;
            }
            return _currentCoordinateCalculator;
        }

        /// <summary>
        /// A calculator for the axis' kind: by calendar on a discontinuous axis, logarithmic on a
        /// log axis, else linear. Values grow to the right on an X axis and upwards on a Y axis
        /// (pixels grow downwards), the other way when the coordinates are flipped.
        /// </summary>
        protected virtual ICoordinateCalculator<double> CreateCoordinateCalculator(AxisParams p)
        {
            CoordinateCalculatorBase calculator;
            if (p.Calendar != null)
            {
                calculator = new DiscontinuousCalculator(p.Calendar, p.AxisSize, p.VisibleMin, p.VisibleMax, p.IsXAxis, p.IsHorizontalAxis, p.FlipCoordinates);
            }
            else if (p.IsLogAxis)
            {
                calculator = new LogarithmicCoordinateCalculator(p.AxisSize, p.VisibleMin, p.VisibleMax, p.LogarithmicBase, p.IsXAxis, p.IsHorizontalAxis, p.FlipCoordinates, p.IsCenterAxis);
            }
            else if (p.IsXAxis ^ p.FlipCoordinates)
            {
                calculator = new LinearCalculator(p.AxisSize, p.VisibleMin, p.VisibleMax, p.IsXAxis, p.IsHorizontalAxis, p.FlipCoordinates, false);
            }
            else
            {
                calculator = new LinearCoordinateCalculator(p.AxisSize, p.VisibleMin, p.VisibleMax, p.IsXAxis, p.IsHorizontalAxis, p.FlipCoordinates, false);
            }

            calculator.CoordinatesOffset = p.Offset;
            return calculator;
        }

        /// <summary>
        /// Called before the axis is drawn in each pass: brings the coordinate calculator up to the
        /// axis' current size and visible range.
        /// </summary>
        public virtual void OnBeginRenderPass()
        {
            GetCurrentCoordinateCalculator();
        }

        public virtual AxisParams GetAxisParams()
        {
            var range = VisibleRange.AsDoubleRange();
            return new AxisParams
            {
                AxisAlignment = AxisAlignment,
                AxisSize = GetAxisSize(),
                AvailableWidth = GetAxisSize(),
                Offset = GetAxisOffset(),
                VisibleMin = range.Min,
                VisibleMax = range.Max,
                IsXAxis = IsXAxis,
                IsHorizontalAxis = IsHorizontalAxis,
                FlipCoordinates = FlipCoordinates,
                IsCategoryAxis = IsCategoryAxis,
                IsLogAxis = IsLogarithmicAxis,
                IsPolarAxis = IsPolarAxis,
                AllowFastMath = AllowFastMath,
            };
        }

        /// <summary>
        /// Works out the ticks, their coordinates and their labels for this pass.
        /// </summary>
        public virtual void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            if (!HasValidVisibleRange || GetCurrentCoordinateCalculator() == null)
            {
                Clear();
                return;
            }

            TickCoordinates = CalculateTicks();

            var labelProvider = LabelProvider ?? DefaultLabelProvider;
            _tickLabels.Clear();
            if (labelProvider != null && DrawLabels)
            {
                labelProvider.OnBeginAxisDraw();
                foreach (var tick in TickCoordinates.MajorTicks)
                {
                    _tickLabels.Add(labelProvider.CreateDataContext(ConvertTickToDataValue(tick)));
                }
            }
            PlaceLabels();
        }

        /// <summary>
        /// Draws the gridlines of the last ticks across the chart, minor ones first.
        /// </summary>
        public virtual void DrawGridLinesAndBands(IRenderContext2D renderContext)
        {
            var tickCoordinates = TickCoordinates;
            if (tickCoordinates.MajorTickCoordinates == null)
            {
                return;
            }

            if (DrawMajorBands)
            {
                DrawBands(renderContext, tickCoordinates);
            }

            var color = Foreground is SolidColorBrush brush ? brush.Color : Colors.Gray;
            if (DrawMinorGridLines)
            {
                DrawGridLines(renderContext, tickCoordinates.MinorTickCoordinates, Color.FromArgb((byte)(color.A / 3), color.R, color.G, color.B));
            }
            if (DrawMajorGridLines)
            {
                DrawGridLines(renderContext, tickCoordinates.MajorTickCoordinates, color);
            }
        }

        private void DrawBands(IRenderContext2D renderContext, TickCoordinates tickCoordinates)
        {
            var size = renderContext.ViewportSize;
            var ticks = tickCoordinates.MajorTicks;
            var coordinates = tickCoordinates.MajorTickCoordinates;
            using (var brush = renderContext.CreateBrush(AxisBandsFill))
            {
                for (int i = 0; i + 1 < coordinates.Length; i++)
                {
                    if (GetMajorTickIndex(ticks[i]) % 2 != 0)
                    {
                        continue;
                    }
                    var from = Math.Min(coordinates[i], coordinates[i + 1]);
                    var to = Math.Max(coordinates[i], coordinates[i + 1]);
                    if (IsHorizontalAxis)
                    {
                        renderContext.FillRectangle(brush, new Point(from, 0), new Point(to, size.Height));
                    }
                    else
                    {
                        renderContext.FillRectangle(brush, new Point(0, from), new Point(size.Width, to));
                    }
                }
            }
        }

        private void DrawGridLines(IRenderContext2D renderContext, float[] coordinates, Color color)
        {
            var size = renderContext.ViewportSize;
            using (var pen = renderContext.CreatePen(color, false, 1f))
            {
                foreach (var coordinate in coordinates)
                {
                    if (IsHorizontalAxis)
                    {
                        renderContext.DrawLine(pen, new Point(coordinate, 0), new Point(coordinate, size.Height));
                    }
                    else
                    {
                        renderContext.DrawLine(pen, new Point(0, coordinate), new Point(size.Width, coordinate));
                    }
                }
            }
        }

        /// <summary>
        /// The number of the major tick counted from zero in steps of MajorDelta; bands are drawn
        /// between the ticks with an even number and the next.
        /// </summary>
        protected virtual decimal GetMajorTickIndex(double tick)
        {
            var majorDelta = MajorDelta == null ? 0d : MajorDelta.ToDouble();
            return majorDelta > 0 ? (decimal)Math.Round(tick / majorDelta) : 0m;
        }

        /// <summary>
        /// Redraws the parent surface of an axis whose property changed.
        /// </summary>
        protected static void InvalidateParent(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = d as AxisBase;
            if (axis != null)
            {
                axis.ParentSurface?.InvalidateElement();
            }
        }

        public virtual void Clear()
        {
            TickCoordinates = default(TickCoordinates);
            _tickLabels.Clear();
            _labelCanvas?.Children.Clear();
        }

        public void AssertDataType(Type dataType)
        {
            if (!GetSupportedTypes().Contains(dataType))
            {
                throw new InvalidOperationException(string.Format("{0} does not support the data type {1}; it takes {2}", GetType().Name, dataType.Name, string.Join(", ", GetSupportedTypes().Select(t => t.Name))));
            }
        }

        /// <summary>
        /// The Y range of the visible series on this axis, each within the visible range of its X
        /// axis, grown by GrowBy. With no data the current visible range stays.
        /// </summary>
        public virtual IRange CalculateYRange(RenderPassInfo renderPassInfo)
        {
            var ranges = new List<IRange>();
            var series = renderPassInfo?.RenderableSeries ?? new IRenderableSeries[0];
            foreach (var rs in series)
            {
                if (rs == null || !rs.IsVisible || rs.DataSeries == null || rs.YAxisId != Id)
                {
                    continue;
                }

                var xAxis = rs.XAxis ?? ParentSurface?.XAxes?.GetAxisById(rs.XAxisId, true);
                if (xAxis?.VisibleRange == null)
                {
                    continue;
                }

                var yRange = rs.GetYRange(xAxis.VisibleRange, IsLogarithmicAxis);
                if (yRange != null && yRange.IsDefined)
                {
                    ranges.Add(yRange);
                }
            }

            var union = ranges.Count == 0 ? null : ranges.Select(r => (IRange)r.AsDoubleRange()).Union();
            return union == null ? VisibleRange : GrowAndCoerce(RangeFactory.NewWithMinMax(GetUndefinedRange(), union.Min, union.Max));
        }

        /// <summary>
        /// The full extent of the data of the visible series on this axis (X or Y, as the axis is
        /// used), grown by GrowBy. With no data the default range is returned.
        /// </summary>
        public override IRange GetMaximumRange()
        {
            var ranges = new List<IRange>();
            var series = ParentSurface?.RenderableSeries ?? Enumerable.Empty<IRenderableSeries>();
            foreach (var rs in series)
            {
                if (rs == null || !rs.IsVisible || rs.DataSeries == null || !rs.DataSeries.HasValues)
                {
                    continue;
                }

                if (IsXAxis && rs.XAxisId == Id)
                {
                    ranges.Add(IsLogarithmicAxis ? rs.DataSeries.GetXRange(true) : rs.GetXRange());
                }
                else if (!IsXAxis && rs.YAxisId == Id)
                {
                    ranges.Add(rs.DataSeries.GetWindowedYRange(new IndexRange(0, rs.DataSeries.Count - 1), IsLogarithmicAxis));
                }
            }

            var union = ranges.Where(r => r != null && r.IsDefined).Select(r => (IRange)r.AsDoubleRange()).Union();
            return union == null ? GetDefaultNonZeroRange() : GrowAndCoerce(RangeFactory.NewWithMinMax(GetUndefinedRange(), union.Min, union.Max));
        }

        /// <summary>
        /// Grows a range by GrowBy (in decades on a log axis) and widens a zero-width one.
        /// </summary>
        protected IRange GrowAndCoerce(IRange range)
        {
            var growBy = GrowBy;
            if (growBy != null && growBy.IsDefined)
            {
                var logAxis = this as LogarithmicAxis.ILogarithmicAxis;
                range = range.GrowBy(growBy.Min, growBy.Max, logAxis != null, logAxis != null ? logAxis.LogarithmicBase : 0d);
            }
            return range.IsZero ? CoerceZeroRange(range) : range;
        }

        protected override void CalculateDelta()
        {
            if (!AutoTicks || !HasValidVisibleRange)
            {
                return;
            }

            var delta = GetDeltaCalculator().GetDeltaFromRange(VisibleRange.Min, VisibleRange.Max, MinorsPerMajor, GetMaxAutoTicks());
            using (var suspender = SuspendUpdates())
            {
                suspender.ResumeTargetOnDispose = false;
                SetCurrentValue(MajorDeltaProperty, delta.MajorDelta);
                SetCurrentValue(MinorDeltaProperty, delta.MinorDelta);
            }
        }

        /// <summary>
        /// Turns a tick (a double) back into a value of the axis' type for its label.
        /// </summary>
        protected virtual IComparable ConvertTickToDataValue(IComparable value)
        {
            return value;
        }

        protected abstract List<Type> GetSupportedTypes();

        protected override void OnDependencyPropertyChanged()
        {
            if (!IsSuspended)
            {
                ParentSurface?.InvalidateElement();
            }
        }

        protected override void OnIdChanged(DependencyPropertyChangedEventArgs args)
        {
            OnPropertyChanged("Id");
        }

        public abstract IAxis Clone();

        /// <summary>
        /// Gives a new axis of the same kind copies of this axis' VisibleRange and GrowBy.
        /// </summary>
        protected IAxis CopyRangesTo(AxisBase clone)
        {
            if (VisibleRange != null)
            {
                clone.VisibleRange = (IRange)VisibleRange.Clone();
            }
            if (GrowBy != null)
            {
                clone.GrowBy = (IRange<double>)GrowBy.Clone();
            }
            return clone;
        }
    }
}
