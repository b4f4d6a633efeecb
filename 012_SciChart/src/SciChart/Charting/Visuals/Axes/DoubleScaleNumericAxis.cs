/*
 * Draws a numeric axis with two stacked scales: a coarse one with ticks every MajorDelta on the
 * top panel, and a fine one with ticks every MinorDelta on the bottom panel. It also paints
 * alternating bands and gridlines on a render surface hosted inside the axis. CalculateDelta picks
 * both steps from the visible span. CalculateTicks then stores both tick sets in fields, and
 * OnDrawAxis, the two panels' label callbacks and DrawGridLines all read those fields later, so
 * ticks must be calculated before any of them run. OnApplyTemplate wires the panel callbacks. The
 * base tick-label path is left empty, so each panel adds its own labels, and the fine scale can
 * use a separate label provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes.AxisBandProviders;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using SciChart.Drawing.HighSpeedRasterizer;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Charting.Themes;

namespace SciChart.Charting.Visuals.Axes
{
    [TemplatePart(Name = "PART_AxisContainer", Type = typeof(StackPanel))]
    [TemplatePart(Name = "PART_TopScaleCanvas", Type = typeof(IAxisPanel))]
    [TemplatePart(Name = "PART_BottomScaleCanvas", Type = typeof(IAxisPanel))]
    [TemplatePart(Name = "PART_ModifierAxisCanvas", Type = typeof(Canvas))]
    [TemplatePart(Name = "PART_AxisRenderSurface", Type = typeof(HighSpeedRenderSurface))]
    [LicenseProvider(typeof(AxisQuasaliaLicenseProvider))]
    public class DoubleScaleNumericAxis : NumericAxis
    {
        /// <summary>
        /// Divisors used to rank fine-scale labels: the more of them divide a label's index, the
        /// higher its culling priority.
        /// </summary>
        private static readonly int[] CullingDivisors = new[] { 2, 4, 8, 16, 32 };

        /// <summary>
        /// Turns the scale bands on the axis's own surface on or off; it defaults to true, and a
        /// change calls OnDependencyPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty DrawAxisScaleBandsProperty = DependencyProperty.Register(
            "DrawAxisScaleBands", typeof(bool), typeof(DoubleScaleNumericAxis), new PropertyMetadata(true, OnAxisPropertyChanged));

        public static readonly DependencyProperty AxisBandsFrequencyProperty = DependencyProperty.Register(
            "AxisBandsFrequency", typeof(AxisBandsFrequency), typeof(DoubleScaleNumericAxis), new PropertyMetadata(AxisBandsFrequency.Auto, InvalidateParent));

        /// <summary>
        /// Label provider for the fine scale; when it is null, the axis's LabelProvider is used for
        /// those labels as well.
        /// </summary>
        public static readonly DependencyProperty BottomScaleLabelProviderProperty = DependencyProperty.Register(
            "BottomScaleLabelProvider", typeof(ILabelProvider), typeof(DoubleScaleNumericAxis), new PropertyMetadata(default(ILabelProvider), OnBottomScaleLabelProviderChanged));

        /// <summary>
        /// Produces the fine-scale ticks; see MinorTickProvider, which returns the minor tick
        /// positions as its major ticks.
        /// </summary>
        private ITickProvider _minorScaleTickProvider;
        private ITickCoordinatesProvider _minorScaleTickCoordinatesProvider;
        private IAxisPanel _bottomScalePanel;
        private IRenderSurface2D _axisRenderSurface;
        private ContentControl _axisRenderSurfaceHost;
        /// <summary>
        /// Label offset computed once per OnDrawAxis and shared by both label callbacks.
        /// </summary>
        private float _labelOffset;
        private TickCoordinates _majorScaleTickCoords;
        private TickCoordinates _minorScaleTickCoords;
        /// <summary>
        /// Refers to the same coordinates as _minorScaleTickCoords, so bands on the chart follow
        /// the fine scale.
        /// </summary>
        private TickCoordinates _bandTickCoords;
        /// <summary>
        /// True only while DrawBottomScaleLabels runs, so that UpdateAxisLabel calls made meanwhile
        /// use BottomScaleLabelProvider.
        /// </summary>
        private bool _isDrawingBottomScale;

        public DoubleScaleNumericAxis()
        {
            DefaultStyleKey = typeof(DoubleScaleNumericAxis);
            // SetCurrentValue installs the defaults without replacing a local value, so styles and
            // bindings can still override them.
            SetCurrentValue(TickProviderProperty, new MajorOnlyTickProvider());
            // This provider accepts every coordinate as in bounds, so coarse ticks that fall
            // outside the visible range still get coordinates.
            SetCurrentValue(TickCoordinatesProviderProperty, new AlwaysInBoundsTickCoordinatesProvider());
            SetCurrentValue(LabelProviderProperty, new DoubleScaleNumericAxisTopScaleLabelProvider());
            SetCurrentValue(BottomScaleLabelProviderProperty, new DoubleScaleNumericAxisBottomScaleLabelProvider());
            _minorScaleTickProvider = new MinorTickProvider();
            _minorScaleTickCoordinatesProvider = new DefaultTickCoordinatesProvider();
            // The fine-scale coordinates provider is owned by this axis and not by a dependency
            // property, so it is initialised here against this axis.
            _minorScaleTickCoordinatesProvider.Init(this);
            // The surface is created once and placed in the template's host in OnApplyTemplate, so
            // it survives a re-templating.
            _axisRenderSurface = new HighSpeedRenderSurface();
        }

        public bool DrawAxisScaleBands
        {
            get => (bool) GetValue(DrawAxisScaleBandsProperty);
            set => SetValue(DrawAxisScaleBandsProperty, value);
        }

        public AxisBandsFrequency AxisBandsFrequency
        {
            get => (AxisBandsFrequency) GetValue(AxisBandsFrequencyProperty);
            set => SetValue(AxisBandsFrequencyProperty, value);
        }

        public ILabelProvider BottomScaleLabelProvider
        {
            get => (ILabelProvider) GetValue(BottomScaleLabelProviderProperty);
            set => SetValue(BottomScaleLabelProviderProperty, value);
        }

        public override void OnApplyTemplate()
        {
            _axisContainer = GetAndAssertTemplateChild<StackPanel>("PART_AxisContainer");

            _axisPanel = GetAndAssertTemplateChild<IAxisPanel>("PART_TopScaleCanvas");

            _bottomScalePanel = GetAndAssertTemplateChild<IAxisPanel>("PART_BottomScaleCanvas");

            _axisRenderSurfaceHost = GetAndAssertTemplateChild<ContentControl>("PART_AxisRenderSurface");
            if (_axisRenderSurfaceHost != null)
            {
                _axisRenderSurfaceHost.Content = _axisRenderSurface;
            }

            ((AxisPanel)_axisPanel).AddLabels = DrawTopScaleLabels;
            ((AxisPanel)_axisPanel).AxisRendered = OnTopScaleRendered;
            ((AxisPanel)_bottomScalePanel).AddLabels = DrawBottomScaleLabels;
            ((AxisPanel)_bottomScalePanel).AxisRendered = OnBottomScaleRendered;

            _modifierAxisCanvas = GetAndAssertTemplateChild<ModifierAxisCanvas>("PART_ModifierAxisCanvas");
            _modifierAxisCanvas.Axis = this;

            // Gives a freshly templated axis a range, so that CalculateDelta and the tick
            // providers have a VisibleRange to read.
            if (VisibleRange == null)
                SetCurrentValue(VisibleRangeProperty, GetUndefinedRange());
        }

        /// <summary>
        /// Returns zero for every tick, so DrawScaleBands starts with its first band skipped.
        /// </summary>
        private decimal GetBottomScaleBandIndex(double tick)
        {
            return decimal.Zero;
        }

        private decimal GetTopScaleBandIndex(double tick)
        {
            return decimal.Zero;
        }

        /// <summary>
        /// Picks the coarse (major) and fine (minor) steps from the visible span. For a span of
        /// 250: powFloor is 3, d is 100, leadingDigit is 2 and fineUnits is 25, so the major step is 100 and the
        /// minor step is 20. A span of 150 gives a minor step of 10 because fineUnits is 15. A span of
        /// 800 gives leadingDigit of 8, so the major step is 1000 and the minor step is 100.
        /// </summary>
        protected override void CalculateDelta()
        {
            var axisLength = VisibleRange.Diff.ToDouble();
            // For a span of 1 or more, powFloor is the number of digits before the decimal point.
            // For spans below 1 it is zero or negative, and d becomes a negative power of ten.
            var powFloor = Math.Floor(Math.Log10(axisLength) + 1d);
            var d = Math.Pow(10.0, powFloor - 1.0);
            var leadingDigit = Math.Truncate(axisLength / d);
            var fineUnits = Math.Truncate(axisLength / (d / 10.0));
            // Spans whose leading digit is 1 to 4 keep d as the coarse step. Larger leading digits
            // move up one decade. A zero span makes d zero and leadingDigit NaN, so the else branch sets
            // both deltas to zero.
            if (leadingDigit > 0.0 && leadingDigit <= 4.0)
            {
                MajorDelta = d;
                MinorDelta = fineUnits >= 23.0 ? d / 5.0 : d / 10.0;
            }
            else
            {
                MajorDelta = d * 10.0;
                MinorDelta = d;
            }
        }

        protected override TickCoordinates CalculateTicks()
        {
            // The coarse set comes from the base path through MajorOnlyTickProvider, so its ticks
            // fall on MajorDelta.
            _majorScaleTickCoords = base.CalculateTicks();
            IList<double> majorTicks = _minorScaleTickProvider.GetMajorTicks(this);
            IList<double> minorTicks = _minorScaleTickProvider.GetMinorTicks(this);
            // The fine set uses MinorDelta positions as its major ticks, so the fine scale's
            // labels and gridlines use MajorTicks and MajorTickCoordinates.
            _minorScaleTickCoords = _minorScaleTickCoordinatesProvider.GetTickCoordinates(minorTicks, majorTicks);

            if (AxisBandsFrequency != AxisBandsFrequency.Auto)
            {
                _minorScaleTickCoordinatesProvider.GetTickCoordinates(null, majorTicks);
            }

            _bandTickCoords = _minorScaleTickCoords;

            // Only the coarse set goes back to the base class. The fine set and the band set are
            // read from the fields.
            return _majorScaleTickCoords;
        }

        private int GetCullingPriority(double tick, int index)
        {
            // For example, index 0 gives 5, index 8 gives 3 (2, 4, 8), index 6 gives 1 and index 3
            // gives 0, so every 32nd label ranks highest.
            return CullingDivisors.Count(divisor => index % divisor == 0);
        }

        private void DrawBottomScaleTickLabels(AxisCanvas canvas, TickCoordinates tickCoords, float offset)
        {
            base.DrawTickLabels(canvas, tickCoords, offset);
            // The cast and the indexing below assume that the canvas holds one DefaultTickLabel
            // per major tick, in tick order, from index 0.
            if (canvas.Children.IsNullOrEmptyList()) return;

            var majorTickCount = tickCoords.MajorTickCoordinates.Length;
            for (int index = 0; index < majorTickCount; ++index)
            {
                var labelControl = (DefaultTickLabel) canvas.Children[index];
                double majorTick = tickCoords.MajorTicks[index];
                labelControl.CullingPriority = GetCullingPriority(majorTick, index);
            }
        }

        private void DrawTopScaleTickLabels(AxisCanvas canvas, TickCoordinates tickCoords, float offset)
        {
            base.DrawTickLabels(canvas, tickCoords, offset);
        }

        /// <summary>
        /// Left empty so the base drawing path adds no labels. Labels come only from the panel
        /// callbacks, which call base.DrawTickLabels directly.
        /// </summary>
        protected sealed override void DrawTickLabels(AxisCanvas canvas, TickCoordinates tickCoords, float offset)
        {
        }

        protected override void UpdateAxisLabel(DefaultTickLabel label, IComparable value, ILabelProvider labelProvider)
        {
            // The bottom provider is chosen by the _isDrawingBottomScale flag rather than by a
            // parameter, so the flag must be set around the bottom scale's label drawing.
            base.UpdateAxisLabel(label, value, !_isDrawingBottomScale ? labelProvider : BottomScaleLabelProvider ?? labelProvider);
        }

        /// <summary>
        /// Draws both scales from the stored fields and ignores the tickCoords argument.
        /// </summary>
        protected override void OnDrawAxis(TickCoordinates tickCoords)
        {
            // Only X axes are drawn; any other axis throws before anything is drawn.
            if (!IsXAxis) throw new InvalidOperationException(GetType().Name + " can only be used vertically.");
            _labelOffset = (float)GetOffsetForLabels();
            // The bottom provider gets its begin-draw call here. The base path only knows
            // LabelProvider.
            BottomScaleLabelProvider?.OnBeginAxisDraw();
            AxisPanel.DrawTicks(_majorScaleTickCoords, _labelOffset, true);
            _bottomScalePanel.DrawTicks(_minorScaleTickCoords, _labelOffset, true);
            // When labels are off, the labels are cleared on both panels; Clear handles the top
            // panel.
            if (!DrawLabels)
            {
                Clear();
                _bottomScalePanel.ClearLabels();
            }
            AxisPanel.Invalidate();
            _bottomScalePanel.Invalidate();
        }

        protected override void DrawGridLines(
          IRenderContext2D renderContext,
          TickCoordinates tickCoords)
        {
            if (renderContext == null)
                return;
            // Bands on the chart follow the fine scale. The brush is rebuilt only when it is
            // missing or of a type the current render context cannot use.
            if (DrawMajorBands && !_bandTickCoords.MajorTicks.IsNullOrEmpty())
            {
                if (_axisBandsBrush == null || !renderContext.IsCompatibleType<IBrush2D>(_axisBandsBrush))
                {
                    _axisBandsBrush?.Dispose();
                    _axisBandsBrush = renderContext.CreateBrush(AxisBandsFill, 1.0);
                }
                renderContext.Layers[RenderLayer.AxisBands].Enqueue(() => DrawBands(renderContext, _bandTickCoords.MajorTicks, _bandTickCoords.MajorTickCoordinates, _axisBandsBrush));
            }
            if (DrawMajorGridLines && !_minorScaleTickCoords.MajorTickCoordinates.IsNullOrEmpty())
            {
                // Fine-scale gridlines use MinorGridLineStyle but are queued on the major-gridline
                // layer.
                _minorGridlinesPen = GetGridlinesPen(renderContext, _minorGridlinesPen, MinorGridLineStyle);
                renderContext.Layers[RenderLayer.AxisMajorGridlines].Enqueue(() => base.DrawGridLines(renderContext, _minorGridlinesPen, _minorScaleTickCoords.MajorTickCoordinates));
            }

            var axisBandsProvider = AxisBandsProvider;

            axisBandsProvider?.DrawAxisBands(renderContext, tickCoords);


            // The axis's own surface is cleared and redrawn in full every pass. Its layers are
            // flushed inside the using block, so the queued lambdas run before the context is
            // disposed.
            using (var rc = _axisRenderSurface.GetRenderContext())
            {
                rc.Clear();

                if (DrawAxisScaleBands)
                    rc.Layers[RenderLayer.AxisBands].Enqueue(() => DrawAxisScaleMajorBands(rc, _majorScaleTickCoords, _minorScaleTickCoords));

                rc.Layers[RenderLayer.AxisMajorGridlines].Enqueue(() => DrawAxisScaleGridLines(rc, _majorScaleTickCoords));
                rc.Layers.Flush();
            }
        }

        /// <summary>
        /// Splits the axis surface into two horizontal halves. The first argument's bands fill the
        /// lower half, from Height/2 to Height, and the second's fill the upper half.
        /// AxisAlignment.Top swaps the halves.
        /// </summary>
        protected virtual void DrawAxisScaleMajorBands(
          IRenderContext2D axisRenderContext,
          TickCoordinates bottomScaleTickCoords,
          TickCoordinates topScaleTickCoords)
        {
            double topStart = 0.0;
            double topEnd = axisRenderContext.ViewportSize.Height / 2.0;
            double bottomStart = topEnd;
            double bottomEnd = axisRenderContext.ViewportSize.Height;
            if (AxisAlignment == AxisAlignment.Top)
            {
                ValueSwapper.Swap(ref topStart, ref bottomStart);
                ValueSwapper.Swap(ref topEnd, ref bottomEnd);
            }
            // The emptiness check protects DrawScaleBands, which reads ticks[0].
            if (!bottomScaleTickCoords.MajorTicks.IsNullOrEmpty())
                DrawScaleBands(axisRenderContext, bottomScaleTickCoords.MajorTicks, bottomScaleTickCoords.MajorTickCoordinates, bottomStart, bottomEnd, GetBottomScaleBandIndex);
            if (!topScaleTickCoords.MajorTicks.IsNullOrEmpty())
                DrawScaleBands(axisRenderContext, topScaleTickCoords.MajorTicks, topScaleTickCoords.MajorTickCoordinates, topStart, topEnd, GetTopScaleBandIndex);
        }

        /// <summary>
        /// Fills every other gap between consecutive coordinates, across the strip from bandTop to
        /// bandBottom. getBandIndex applied to the first tick decides whether the first gap is
        /// filled. For example, with coordinates 10, 30 and 50 and an even index: the edge-to-10
        /// gap is skipped, 10 to 30 is filled, 30 to 50 is skipped, and the gap from 50 to the far
        /// edge is filled after the loop.
        /// </summary>
        private void DrawScaleBands(IRenderContext2D renderContext, double[] ticks, float[] coordinates, double bandTop, double bandBottom, Func<double, decimal> getBandIndex)
        {
            if (renderContext == null)
                return;
            // A new brush is created on each call and disposed in the finally block.
            IBrush2D iBrush2D = renderContext.CreateBrush(AxisBandsFill);
            try
            {
                float axisOffset = (float) GetAxisOffset();
                // val1 and val2 are the two outer edges. A horizontal axis runs from 0 to the
                // viewport width; otherwise the edges come from the axis offset and ActualHeight.
                float val1 = IsHorizontalAxis ? 0.0f : (float) axisOffset + (float) ActualHeight;
                float val2 = !IsHorizontalAxis ? axisOffset : (float) renderContext.ViewportSize.Width;
                // Flipping exactly one of the two settings swaps the edges, so the first gap
                // starts at the other end.
                if (FlipCoordinates ^ IsAxisFlipped)
                    ValueSwapper.Swap(ref val1, ref val2);
                bool skipBand = getBandIndex(ticks[0]) % 2M == Decimal.Zero;
                for (int index = 0; index < coordinates.Length; ++index)
                {
                    float bandStart = index == 0 ? val1 : coordinates[index - 1];
                    float bandEnd = coordinates[index];
                    if (!skipBand)
                        FillBand(renderContext, iBrush2D, bandStart, bandEnd, bandTop, bandBottom);
                    skipBand = !skipBand;
                }

                // Closes the range after the last coordinate, so the alternation continues to the
                // far edge.
                if (!skipBand)
                    FillBand(renderContext, iBrush2D, val2, coordinates.Last(), bandTop, bandBottom);
            }
            finally
            {
                iBrush2D?.Dispose();
            }
        }

        private void FillBand(IRenderContext2D renderContext, IBrush2D brush, float start, float end, double top, double bottom)
        {
            if (renderContext == null)
                return;
            // X follows the axis and Y spans the band's strip, so the rectangle covers one band
            // within one half of the surface.
            Point topLeft = new Point(start, top);
            Point bottomRight = new Point(end, bottom);
            renderContext.FillRectangle(brush, topLeft, bottomRight, 0.0);
        }

        protected virtual void DrawAxisScaleGridLines(IRenderContext2D axisRenderContext, TickCoordinates tickCoords)
        {
            // With no coordinates, nothing is drawn, not even the pen setup.
            if (tickCoords.MajorTickCoordinates.IsNullOrEmpty())
                return;
            DrawScaleGridLines(axisRenderContext, MajorGridLineStyle, tickCoords.MajorTickCoordinates);
        }

        private void DrawScaleGridLines(IRenderContext2D renderContext, Style style, IEnumerable<float> coordinates)
        {
            double lineStart;
            double lineEnd;
            // Gridlines use the same half as the coarse bands passed to DrawAxisScaleMajorBands:
            // the upper half under AxisAlignment.Top and the lower half otherwise.
            if (AxisAlignment == AxisAlignment.Top)
            {
                lineStart = 0.0;
                lineEnd = renderContext.ViewportSize.Height / 2.0;
            }
            else
            {
                lineStart = renderContext.ViewportSize.Height / 2.0;
                lineEnd = renderContext.ViewportSize.Height;
            }

            var lineToStyle = LineToStyle;
            // LineToStyle is a shared object, so its Style and theme are reset on every call
            // before a pen is built from it.
            lineToStyle.Style = style;
            ThemeManager.SetTheme(lineToStyle, ThemeManager.GetTheme(this));
            IPen2D styledPen = renderContext.GetStyledPen(lineToStyle, false);
            try
            {
                // A missing or fully transparent pen means nothing is drawn. The finally block
                // still disposes the pen.
                if (styledPen == null || styledPen.Color.A == 0) return;
                foreach (float optimalBakedCoordinate in coordinates)
                    DrawScaleGridLine(renderContext, styledPen, optimalBakedCoordinate, lineStart, lineEnd);
            }
            finally
            {
                styledPen?.Dispose();
            }
        }

        private void DrawScaleGridLine(IRenderContext2D renderContext, IPen2D pen, float coordinate, double lineStart, double lineEnd)
        {
            // The line goes to the axis surface's context, but drawing stops when the chart's
            // RenderSurface is null.
            var r = RenderSurface;
            if (r == null)
                return;
            float strokeThickness = pen.StrokeThickness;
            // Each end is extended by the stroke thickness. For example, with a viewport height of
            // 40, the lower-half line runs from 19 to 41 for a thickness of 1.
            Point p1 = new Point(coordinate, lineStart - strokeThickness);
            Point p2 = new Point(coordinate, lineEnd + strokeThickness);
            renderContext.DrawLine(pen, p1, p2);
        }

        private static void OnAxisPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is DoubleScaleNumericAxis axis))
                return;
            axis.OnDependencyPropertyChanged();
        }

        private static void OnBottomScaleLabelProviderChanged(
          DependencyObject d,
          DependencyPropertyChangedEventArgs e)
        {
            if (!(d is DoubleScaleNumericAxis doubleScaleNumericAxis))
                return;
            // A new provider is bound to this axis before it is used; a null value falls back to
            // LabelProvider when labels are updated.
            if (e.NewValue is ILabelProvider labelProvider)
                labelProvider.Init(doubleScaleNumericAxis);
            doubleScaleNumericAxis.OnDependencyPropertyChanged();
        }

        private void DrawTopScaleLabels(AxisCanvas canvas)
        {
            // The top scale uses the coarse tick set and the shared offset set in OnDrawAxis.
            if (IsValidForDrawing() && IsShown())
                DrawTopScaleTickLabels(canvas, _majorScaleTickCoords, _labelOffset);
        }

        private void OnTopScaleRendered()
        {
            if (IsValidForDrawing() && IsShown())
                InvalidateParentSurface();
        }

        private void DrawBottomScaleLabels(AxisCanvas canvas)
        {
            // The flag is set before the validity check and cleared after it, so it is false again
            // whether or not labels were drawn.
            _isDrawingBottomScale = true;
            if (IsValidForDrawing() && IsShown())
                DrawBottomScaleTickLabels(canvas, _minorScaleTickCoords, _labelOffset);
            _isDrawingBottomScale = false;
        }

        private void OnBottomScaleRendered()
        {
            if (IsValidForDrawing() && IsShown())
                InvalidateParentSurface();
        }

        internal class AlwaysInBoundsTickCoordinatesProvider : DefaultTickCoordinatesProvider
        {
            protected override bool IsInBounds(double coord)
            {
                return true;
            }
        }

        internal class MajorOnlyTickProvider : NumericTickProvider
        {
            public override IList<double> GetMajorTicks(IAxisParams axis)
            {
                // Major ticks fall on MajorDelta. The delta is built as minor first, then major.
                return GetMajorTicks(axis.VisibleRange.AsDoubleRange(), new DoubleAxisDelta(axis.MinorDelta.ToDouble(), axis.MajorDelta.ToDouble()));
            }

            public override IList<double> GetMinorTicks(IAxisParams axis)
            {
                // No minor ticks, so the coarse scale draws only its major ticks.
                return null;
            }
        }

        internal class MinorTickProvider : NumericTickProvider
        {
            public override IList<double> GetMajorTicks(IAxisParams axis)
            {
                // Returns the base minor ticks, at MinorDelta, as this provider's major ticks.
                // This makes the fine scale's positions the major set for its coordinates, labels
                // and gridlines.
                return GetMinorTicks(axis.VisibleRange.AsDoubleRange(), new DoubleAxisDelta(axis.MinorDelta.ToDouble(), axis.MajorDelta.ToDouble()));
            }

            public override IList<double> GetMinorTicks(IAxisParams axis)
            {
                return null;
            }
        }
    }
}
