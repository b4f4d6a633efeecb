using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Services;
using SciChart.Charting.Themes;
using SciChart.Charting.Visuals.Axes.AxisBandProviders;
using SciChart.Charting.Visuals.Axes.AxisInteractivityHelpers;
using SciChart.Charting.Visuals.Axes.IndexDataProviders;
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

        public static readonly DependencyProperty AxisBandsProviderProperty = DependencyProperty.Register("AxisBandsProvider", typeof(IAxisBandsProvider), typeof(AxisBase), new PropertyMetadata(null, OnAxisBandsProviderChanged));

        public static readonly DependencyProperty VisibleRangeLimitProperty = DependencyProperty.Register("VisibleRangeLimit", typeof(IRange), typeof(AxisBase), new PropertyMetadata(null, OnDependencyPropertyChanged));

        public static readonly DependencyProperty VisibleRangeLimitModeProperty = DependencyProperty.Register("VisibleRangeLimitMode", typeof(RangeClipMode), typeof(AxisBase), new PropertyMetadata(RangeClipMode.MinMax, OnDependencyPropertyChanged));

        public static readonly DependencyProperty IsCenterAxisProperty = DependencyProperty.Register("IsCenterAxis", typeof(bool), typeof(AxisBase), new PropertyMetadata(false, OnDependencyPropertyChanged));

        public static readonly DependencyProperty IsLabelCullingEnabledProperty = DependencyProperty.Register("IsLabelCullingEnabled", typeof(bool), typeof(AxisBase), new PropertyMetadata(true, OnDependencyPropertyChanged));

        protected StackPanel _axisContainer;
        protected IAxisPanel _axisPanel;
        protected ModifierAxisCanvas _modifierAxisCanvas;
        protected IBrush2D _axisBandsBrush;
        protected IPen2D _majorGridlinesPen;
        protected IPen2D _minorGridlinesPen;

        private ISciChartSurface _parentSurface;
        private ICoordinateCalculator<double> _currentCoordinateCalculator;
        private AxisParams _currentAxisParams;
        private FrameworkElement _titlePart;
        private readonly Line _lineToStyle = new Line();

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
        /// Draws bands of its own over the chart behind the series, beside the axis' own bands.
        /// </summary>
        public IAxisBandsProvider AxisBandsProvider
        {
            get { return (IAxisBandsProvider)GetValue(AxisBandsProviderProperty); }
            set { SetValue(AxisBandsProviderProperty, value); }
        }

        /// <summary>
        /// The range the maximum range is clipped to (at the ends that
        /// <see cref="VisibleRangeLimitMode"/> names).
        /// </summary>
        public IRange VisibleRangeLimit
        {
            get { return (IRange)GetValue(VisibleRangeLimitProperty); }
            set { SetValue(VisibleRangeLimitProperty, value); }
        }

        public RangeClipMode VisibleRangeLimitMode
        {
            get { return (RangeClipMode)GetValue(VisibleRangeLimitModeProperty); }
            set { SetValue(VisibleRangeLimitModeProperty, value); }
        }

        /// <summary>
        /// Whether the axis stands inside the chart (the axis of a parallel coordinates column)
        /// rather than beside it.
        /// </summary>
        public bool IsCenterAxis
        {
            get { return (bool)GetValue(IsCenterAxisProperty); }
            set { SetValue(IsCenterAxisProperty, value); }
        }

        /// <summary>
        /// Whether labels that overlap others of higher culling priority are hidden.
        /// </summary>
        public bool IsLabelCullingEnabled
        {
            get { return (bool)GetValue(IsLabelCullingEnabledProperty); }
            set { SetValue(IsLabelCullingEnabledProperty, value); }
        }

        /// <summary>
        /// The major ticks and their pixel positions of the last drawing pass.
        /// </summary>
        public TickCoordinates TickCoordinates { get; private set; }

        /// <summary>
        /// The range of the data of the series on this axis, as <see cref="GetMaximumRange"/>
        /// works it out before it is grown and clipped.
        /// </summary>
        public IRange DataRange
        {
            get { return CalculateDataRange(); }
        }

        /// <summary>
        /// The panel of the template that draws the tick marks and holds the labels.
        /// </summary>
        public IAxisPanel AxisPanel
        {
            get { return _axisPanel; }
        }

        /// <summary>
        /// The canvas over the axis for modifier labels and axis annotations.
        /// </summary>
        public ModifierAxisCanvas ModifierAxisCanvas
        {
            get { return _modifierAxisCanvas; }
        }

        /// <summary>
        /// The surface the series are drawn on, where the axis' gridlines go.
        /// </summary>
        public IRenderSurface2D RenderSurface
        {
            get { return ParentSurface?.RenderSurface; }
        }

        /// <summary>
        /// Whether the axis runs across its usual direction (an X axis stood on end, a Y axis
        /// laid down), which turns the way values grow on screen.
        /// </summary>
        public bool IsAxisFlipped
        {
            get { return IsXAxis != IsHorizontalAxis; }
        }

        /// <summary>
        /// A line element that takes the gridline and tick styles, so that pens can be made from
        /// them.
        /// </summary>
        protected Line LineToStyle
        {
            get { return _lineToStyle; }
        }

        /// <summary>
        /// Takes the panel, the modifier canvas and the title from the template
        /// (Themes/Generic.xaml).
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _axisPanel = GetTemplateChild("PART_AxisPanel") as IAxisPanel;
            _modifierAxisCanvas = GetTemplateChild("PART_ModifierAxisCanvas") as ModifierAxisCanvas;
            if (_modifierAxisCanvas != null)
            {
                _modifierAxisCanvas.ParentAxis = this;
            }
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
            _titlePart.LayoutTransform = IsHorizontalAxis ? System.Windows.Media.Transform.Identity : new RotateTransform(alignment == AxisAlignment.Right ? 90 : -90);
        }

        /// <summary>
        /// Puts a label for each major tick on the label canvas, centred on its tick and pinned
        /// to the edge facing the chart, one label a tick in tick order.
        /// </summary>
        protected virtual void DrawTickLabels(AxisCanvas canvas, TickCoordinates tickCoords, float offset)
        {
            canvas.Children.Clear();
            var labelProvider = LabelProvider ?? DefaultLabelProvider;
            if (labelProvider == null || tickCoords.MajorTickCoordinates == null)
            {
                return;
            }

            for (int i = 0; i < tickCoords.MajorTickCoordinates.Length; i++)
            {
                var label = new DefaultTickLabel();
                UpdateAxisLabel(label, ConvertTickToDataValue(tickCoords.MajorTicks[i]), labelProvider);
                var coordinate = tickCoords.MajorTickCoordinates[i] - offset;
                var position = new Point(coordinate, coordinate);
                this.ApplyHorizontalCanvasPosition(label, position);
                this.ApplyVerticalCanvasPosition(label, position);
                label.Position = position;
                canvas.Children.Add(label);
            }
        }

        /// <summary>
        /// Takes the label at the index off the canvas.
        /// </summary>
        protected void RemoveTickLabel(AxisCanvas canvas, int index)
        {
            canvas.Children.RemoveAt(index);
        }

        /// <summary>
        /// Gives the label the text the label provider makes for the value.
        /// </summary>
        protected virtual void UpdateAxisLabel(DefaultTickLabel label, IComparable value, ILabelProvider labelProvider)
        {
            var dataContext = label.DataContext as ITickLabelViewModel;
            dataContext = dataContext == null ? labelProvider.CreateDataContext(value) : labelProvider.UpdateDataContext(dataContext, value);
            var numeric = dataContext as NumericTickLabelViewModel;
            label.DataContext = dataContext;
            label.Content = numeric != null && numeric.HasExponent ? numeric.Text + numeric.Separator + numeric.Exponent : dataContext.Text;
            label.Margin = IsHorizontalAxis ? new Thickness(0, 3, 0, 3) : new Thickness(3, 0, 3, 0);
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
        /// The coordinate calculator for the axis' current size and visible range, made by the
        /// surface's <see cref="ICoordinateCalculatorFactory"/> for the axis' kind; made again when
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
                var factory = Services != null && Services.HasService<ICoordinateCalculatorFactory>() ? Services.GetService<ICoordinateCalculatorFactory>() : new CoordinateCalculatorFactory();
                _currentCoordinateCalculator = factory.New(axisParams);
                _currentAxisParams = axisParams;
            }
            return _currentCoordinateCalculator;
        }

        /// <summary>
        /// How the axis zooms and pans by pixels, for its current coordinates.
        /// </summary>
        public IAxisInteractivityHelper GetCurrentInteractivityHelper()
        {
            var calculator = GetCurrentCoordinateCalculator();
            return calculator == null ? null : AxisInteractivityHelperFactory.New(GetAxisParams(), calculator);
        }

        /// <summary>
        /// Called before the axis is drawn in each pass: makes the coordinate calculator anew for
        /// the axis' current size, visible range and data (an index axis' index follows its data).
        /// </summary>
        public virtual void OnBeginRenderPass()
        {
            _currentCoordinateCalculator = null;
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
        /// Works out the ticks and their coordinates for this pass and draws the axis with them.
        /// </summary>
        public virtual void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            if (!IsValidForDrawing())
            {
                Clear();
                return;
            }

            TickCoordinates = CalculateTicks();
            (LabelProvider ?? DefaultLabelProvider)?.OnBeginAxisDraw();
            OnDrawAxis(TickCoordinates);
        }

        /// <summary>
        /// Draws the tick marks and the tick labels on the axis panel.
        /// </summary>
        protected virtual void OnDrawAxis(TickCoordinates tickCoords)
        {
            if (_axisPanel == null)
            {
                return;
            }

            var offset = (float)GetOffsetForLabels();
            _axisPanel.DrawTicks(tickCoords, offset, true);
            if (DrawLabels)
            {
                _axisPanel.AddTickLabels(canvas => DrawTickLabels(canvas, tickCoords, offset));
            }
            else
            {
                _axisPanel.ClearLabels();
            }
            _axisPanel.Invalidate();
        }

        /// <summary>
        /// How far the labels and ticks are moved back along the axis from the coordinates of
        /// their values.
        /// </summary>
        protected virtual double GetOffsetForLabels()
        {
            return GetAxisOffset();
        }

        /// <summary>
        /// Whether the axis can be drawn: it has a valid visible range and a coordinate
        /// calculator for it.
        /// </summary>
        protected bool IsValidForDrawing()
        {
            return HasValidVisibleRange && GetCurrentCoordinateCalculator() != null;
        }

        protected bool IsShown()
        {
            return Visibility == Visibility.Visible;
        }

        /// <summary>
        /// Draws the gridlines and bands of the last ticks across the chart.
        /// </summary>
        public void DrawGridLinesAndBands(IRenderContext2D renderContext)
        {
            DrawGridLines(renderContext, TickCoordinates);
        }

        /// <summary>
        /// Queues the bands between the major ticks, then the minor and the major gridlines in the
        /// styles of the axis, then the bands of the <see cref="AxisBandsProvider"/>.
        /// </summary>
        protected virtual void DrawGridLines(IRenderContext2D renderContext, TickCoordinates tickCoords)
        {
            if (renderContext == null || tickCoords.MajorTickCoordinates == null)
            {
                return;
            }

            if (DrawMajorBands && !tickCoords.MajorTicks.IsNullOrEmpty())
            {
                (_axisBandsBrush as IDisposable)?.Dispose();
                _axisBandsBrush = renderContext.CreateBrush(AxisBandsFill, 1d);
                renderContext.Layers[RenderLayer.AxisBands].Enqueue(() => DrawBands(renderContext, tickCoords.MajorTicks, tickCoords.MajorTickCoordinates, _axisBandsBrush));
            }
            if (DrawMinorGridLines && !tickCoords.MinorTickCoordinates.IsNullOrEmpty())
            {
                _minorGridlinesPen = GetGridlinesPen(renderContext, _minorGridlinesPen, MinorGridLineStyle);
                renderContext.Layers[RenderLayer.AxisMinorGridlines].Enqueue(() => DrawGridLines(renderContext, _minorGridlinesPen, tickCoords.MinorTickCoordinates));
            }
            if (DrawMajorGridLines)
            {
                _majorGridlinesPen = GetGridlinesPen(renderContext, _majorGridlinesPen, MajorGridLineStyle);
                renderContext.Layers[RenderLayer.AxisMajorGridlines].Enqueue(() => DrawGridLines(renderContext, _majorGridlinesPen, tickCoords.MajorTickCoordinates));
            }

            AxisBandsProvider?.DrawAxisBands(renderContext, tickCoords);
        }

        /// <summary>
        /// A pen for gridlines of the style (its Stroke, StrokeThickness and StrokeDashArray); the
        /// pen of the last pass is let go. Null when the style sets no solid stroke.
        /// </summary>
        protected IPen2D GetGridlinesPen(IRenderContext2D renderContext, IPen2D currentPen, Style style)
        {
            (currentPen as IDisposable)?.Dispose();
            LineToStyle.Style = style;
            ThemeManager.SetTheme(LineToStyle, ThemeManager.GetTheme(this));
            return renderContext.GetStyledPen(LineToStyle, false);
        }

        /// <summary>
        /// Fills the span between each tick whose number (<see cref="GetMajorTickIndex"/>) is even
        /// and the next tick, across the chart.
        /// </summary>
        protected void DrawBands(IRenderContext2D renderContext, double[] ticks, float[] coordinates, IBrush2D brush)
        {
            var size = renderContext.ViewportSize;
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

        /// <summary>
        /// Draws a gridline across the chart at each coordinate; nothing without a pen.
        /// </summary>
        protected void DrawGridLines(IRenderContext2D renderContext, IPen2D pen, float[] coordinates)
        {
            if (pen == null || coordinates == null)
            {
                return;
            }

            var size = renderContext.ViewportSize;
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
            (d as AxisBase)?.InvalidateElement();
        }

        /// <summary>
        /// Asks the parent surface to draw again.
        /// </summary>
        public void InvalidateElement()
        {
            ParentSurface?.InvalidateElement();
        }

        /// <summary>
        /// The same as <see cref="InvalidateElement"/>.
        /// </summary>
        protected void InvalidateParentSurface()
        {
            InvalidateElement();
        }

        private static void OnAxisBandsProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (e.NewValue as IAxisBandsProvider)?.Init((AxisBase)d);
            InvalidateParent(d, e);
        }

        /// <summary>
        /// An index axis takes on the index data provider it is given: its coordinates are worked
        /// out anew from the provider's index.
        /// </summary>
        protected void ApplySuggestedPropertyValues(IBatchable provider)
        {
            _currentCoordinateCalculator = null;
        }

        /// <summary>
        /// An index axis lets go of its index data provider: its coordinates no longer use its
        /// index.
        /// </summary>
        protected void UnApplySuggestedPropertyValues(IBatchable provider)
        {
            _currentCoordinateCalculator = null;
        }

        public virtual void Clear()
        {
            TickCoordinates = default(TickCoordinates);
            _axisPanel?.ClearLabels();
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
            var union = CalculateDataRange();
            return union == null ? GetDefaultNonZeroRange() : GrowAndCoerce(RangeFactory.NewWithMinMax(GetUndefinedRange(), union.Min, union.Max));
        }

        /// <summary>
        /// The union of the data ranges of the visible series on this axis; null with no data.
        /// </summary>
        protected virtual IRange CalculateDataRange()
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

            return ranges.Where(r => r != null && r.IsDefined).Select(r => (IRange)r.AsDoubleRange()).Union();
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
