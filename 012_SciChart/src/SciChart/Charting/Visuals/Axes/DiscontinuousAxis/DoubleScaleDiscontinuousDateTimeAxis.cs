/*
 * Draws a date/time X axis with two label rows: a bottom row of small time divisions from the
 * inherited tick pipeline, and a top row of larger divisions from a second tick provider held in
 * fields. CalculateTicks fills the bottom, top and band tick coordinate fields, and the other
 * methods read them. So it must run before OnDrawAxis, DrawGridLines and the label callbacks.
 * OnDrawAxis draws ticks on both panels. The panels' AddLabels callbacks then draw each row's
 * labels, with a flag that makes UpdateAxisLabel use the top-scale label provider. DrawGridLines
 * paints chart bands and gridlines and also renders scale bands and gridlines onto the axis's own
 * render surface.
 */
namespace SciChart.Charting.Visuals.Axes.DiscontinuousAxis
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using SciChart.Charting.Licensing;
    using SciChart.Charting.Numerics;
    using SciChart.Charting.Numerics.Calendars;
    using SciChart.Charting.Numerics.CoordinateProviders;
    using SciChart.Charting.Numerics.TickProviders;
    using SciChart.Charting.Themes;
    using SciChart.Charting.Visuals.Axes.AxisBandProviders;
    using SciChart.Charting.Visuals.Axes.LabelProviders;
    using SciChart.Core.Extensions;
    using SciChart.Core.Framework;
    using SciChart.Drawing.Common;
    using SciChart.Drawing.HighSpeedRasterizer;

    /// <summary>
    /// Represents an axis on a <see cref="SciChartSurface"/> which has a <see cref="SciChart.Charting.Visuals.Axes.AxisAlignment.Bottom"/>
    /// alignment and plots <see cref="DateTime"/> values with a two-scale calendar layout, where the bottom scale defines small
    /// time divisions, like hours, and the top scale defines bigger divisions, like days, weeks and so on and is dynamically selected according
    /// to the available space.
    /// <para>Use the <see cref="DiscontinuousDateTimeAxis"/> to make a simple discontinuous date/time axis.</para>
    /// <para>Use the <see cref="DoubleScaleDiscontinuousDateTimeAxis"/> to make a two-scale discontinuous date/time axis.</para>
    /// <para>Use the <see cref="IDiscontinuousDateTimeCalendar"/> to configure the axis itself.</para>
    /// </summary>
    [TemplatePart(Name = "PART_AxisContainer", Type = typeof(StackPanel))]
    [TemplatePart(Name = "PART_TopScaleCanvas", Type = typeof(IAxisPanel))]
    [TemplatePart(Name = "PART_BottomScaleCanvas", Type = typeof(IAxisPanel))]
    [TemplatePart(Name = "PART_ModifierAxisCanvas", Type = typeof(Canvas))]
    [TemplatePart(Name = "PART_AxisRenderSurface", Type = typeof(HighSpeedRenderSurface))]
    [LicenseProvider(typeof(AxisQuasaliaLicenseProvider))]
    public class DoubleScaleDiscontinuousDateTimeAxis : DiscontinuousDateTimeAxis
    {
        #region Properties

        /// <summary>
        /// Dependency property registration for <see cref="DrawAxisScaleBands"/>
        /// </summary>
        public static readonly DependencyProperty DrawAxisScaleBandsProperty =
            DependencyProperty.Register("DrawAxisScaleBands", typeof(bool), typeof(DoubleScaleDiscontinuousDateTimeAxis), new PropertyMetadata(true, OnDependencyPropertyChanged));

        /// <summary>
        /// Dependency property registration for <see cref="AxisBandsFrequency"/>
        /// </summary>
        public static readonly DependencyProperty AxisBandsFrequencyProperty =
            DependencyProperty.Register("AxisBandsFrequency", typeof(AxisBandsFrequency), typeof(DoubleScaleDiscontinuousDateTimeAxis), new PropertyMetadata(AxisBandsFrequency.Auto, InvalidateParent));

        /// <summary>
        /// Dependency property registration for <see cref="TopScaleLabelProvider"/>
        /// </summary>
        public static readonly DependencyProperty TopScaleLabelProviderProperty =
            DependencyProperty.Register("TopScaleLabelProvider", typeof(ILabelProvider), typeof(DoubleScaleDiscontinuousDateTimeAxis), new PropertyMetadata(null, TopScaleLabelProvider_Changed));

        /// <summary>
        /// Divisors used to turn a band-spacing value into a culling priority, which is the number
        /// of these values that divide it exactly. For example, 8 gives 3 (2, 4, 8), 6 gives 1, any
        /// odd value gives 0, and 0 gives 5.
        /// </summary>
        private static readonly int[] _sequentialCountValues = new[] { 2, 4, 8, 16, 32 };

        /// <summary>
        /// Alternate tick provider for the larger top-row divisions. It is a plain field rather
        /// than a dependency property, so it is created in the constructor.
        /// </summary>
        private ITickProvider _topScaleTickProvider;
        private ITickCoordinatesProvider _topScaleTickCoordinatesProvider;
        private IAxisPanel _topScaleAxisPanel;
        private IRenderSurface2D _topScaleHighSpeedRenderSurface;
        private ContentControl _topScaleRenderSurface;
        /// <summary>
        /// Label offset cached by OnDrawAxis and reused by the label callbacks, which the panels
        /// invoke later.
        /// </summary>
        private float _tickOffset;
        /// <summary>
        /// Bottom-row ticks from base.CalculateTicks. This is also the value CalculateTicks
        /// returns.
        /// </summary>
        private TickCoordinates _bottomScaleTickCoordinates;
        private TickCoordinates _topScaleTickCoordinates;
        /// <summary>
        /// Chart band coordinates. With Auto frequency they are the top-row coordinates; otherwise
        /// they are computed for the chosen fixed frequency.
        /// </summary>
        private TickCoordinates _axisBandsTickCoordinates;
        /// <summary>
        /// True only while the top-row label callback runs, so UpdateAxisLabel can choose
        /// TopScaleLabelProvider.
        /// </summary>
        private bool _topScaleLabel;

        /// <summary>
        /// Gets or sets whether the axis should draw bands around the axis scale area
        /// </summary>
        /// <remarks>Set to <c>True</c> to draw a band around the Axis or <c>False</c> to disable this feature</remarks>
        public bool DrawAxisScaleBands
        {
            get { return (bool)GetValue(DrawAxisScaleBandsProperty); }
            set { SetValue(DrawAxisScaleBandsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the frequency of the axis bands
        /// </summary>
        public AxisBandsFrequency AxisBandsFrequency
        {
            get { return (AxisBandsFrequency)GetValue(AxisBandsFrequencyProperty); }
            set { SetValue(AxisBandsFrequencyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tick mark label provider for the top scale
        /// </summary>
        public ILabelProvider TopScaleLabelProvider
        {
            get { return (ILabelProvider)GetValue(TopScaleLabelProviderProperty); }
            set { SetValue(TopScaleLabelProviderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tick provider for the top scale
        /// </summary>
        public ITickCoordinatesProvider TopScaleTickCoordinatesProvider
        {
            get { return this._topScaleTickCoordinatesProvider; }
            set
            {
                // A non-null provider is bound to this axis through Init before it is used; null
                // is stored without Init.
                this._topScaleTickCoordinatesProvider = value;
                if (value != null)
                {
                    value.Init(this);
                }
            }
        }

        #endregion

        /// <summary>
        /// Normal constructor
        /// </summary>
        public DoubleScaleDiscontinuousDateTimeAxis()
        {
            // SetCurrentValue sets defaults without replacing the value source, so styles or
            // bindings can still supply these providers. The top-scale providers are plain fields,
            // so Init is called here directly because their setter is bypassed. The render surface
            // is created now so OnApplyTemplate can host it.
            this.DefaultStyleKey = typeof(DoubleScaleDiscontinuousDateTimeAxis);
            SetCurrentValue(TickProviderProperty, new DiscontinuousDateTimeMajorTickProvider());
            SetCurrentValue(TickCoordinatesProviderProperty, new UnboundedTickCoordinatesProvider());
            SetCurrentValue(LabelProviderProperty, new DoubleScaleDiscontinuousAxisBottomScaleLabelProvider());
            SetCurrentValue(TopScaleLabelProviderProperty, new DoubleScaleDiscontinuousAxisTopScaleLabelProvider());
            this._topScaleTickProvider = new DiscontinuousDateTimeAltMajorTickProvider();
            this._topScaleTickCoordinatesProvider = new DefaultTickCoordinatesProvider();
            this._topScaleTickCoordinatesProvider.Init(this);
            this._topScaleHighSpeedRenderSurface = new HighSpeedRenderSurface();
        }

        /// <summary>
        /// Called when any part of the axis template is applied
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The bottom-row panel goes into the inherited _axisPanel, so base drawing such as
            // Clear and AxisPanel targets the bottom row, while the top row gets its own panel.
            this._axisContainer = this.GetAndAssertTemplateChild<StackPanel>("PART_AxisContainer");
            this._axisPanel = this.GetAndAssertTemplateChild<IAxisPanel>("PART_BottomScaleCanvas");
            this._topScaleAxisPanel = this.GetAndAssertTemplateChild<IAxisPanel>("PART_TopScaleCanvas");
            this._topScaleRenderSurface = this.GetAndAssertTemplateChild<ContentControl>("PART_AxisRenderSurface");

            // Hosts the top-scale surface created in the constructor. The callbacks wired next
            // send each panel's label drawing to its own row method and send layout cycles to
            // Invalidate.
            if (this._topScaleRenderSurface != null)
            {
                this._topScaleRenderSurface.Content = this._topScaleHighSpeedRenderSurface;
            }

            ((AxisPanel)this._axisPanel).AddLabels = this.DrawBottomScaleLabels;
            ((AxisPanel)this._axisPanel).OnLayoutCycle = this.Invalidate;

            ((AxisPanel)this._topScaleAxisPanel).AddLabels = this.DrawTopScaleLabels;
            ((AxisPanel)this._topScaleAxisPanel).OnLayoutCycle = this.Invalidate;

            this._modifierAxisCanvas = this.GetAndAssertTemplateChild<ModifierAxisCanvas>("PART_ModifierAxisCanvas");
            this._modifierAxisCanvas.ParentAxis = this;

            // An unset VisibleRange is replaced with an undefined range so that tick calculation
            // has a range to work from.
            if (this.VisibleRange == null)
            {
                this.SetCurrentValue(VisibleRangeProperty, GetUndefinedRange());
            }
        }

        /// <summary>
        /// Called when the calendar is changed, allowing the axis to respond to calendar changes
        /// </summary>
        protected override void OnCalendarChanged(IDiscontinuousDateTimeCalendar oldCalendar, IDiscontinuousDateTimeCalendar newCalendar)
        {
        }

        /// <summary>
        /// Computes the visible range and tickrange based on actual size
        /// </summary>
        protected override void CalculateDelta()
        {
            // The deltas are fixed at 1 minute and 1 hour, whatever the size. The major delta then
            // feeds the band-spacing helpers used for culling and band parity.
            this.MinorDelta = TimeSpan.FromMinutes(1);
            this.MajorDelta = TimeSpan.FromHours(1);
        }

        /// <summary>
        /// Maps a tick value to a decimal spacing through func, then counts the divisors of that
        /// spacing. For example, a spacing of 4 gives priority 2 (divisible by 2 and 4).
        /// </summary>
        private int GetSequentialCountFromNumber(double dbl, Func<double, decimal> func)
        {
            decimal value = func(dbl);
            return _sequentialCountValues.Count(count => value % count == 0);
        }

        /// <summary>
        /// Bottom-row spacing, computed from the calendar, visible range, MaxAutoTicks and major
        /// delta. It drives both label culling and the band parity in DrawAxisBands.
        /// </summary>
        private decimal GetBottomAxisCullingPriority(double dbl)
        {
            return AxisBandsHelper.GetBandSpacing(this.Calendar, this.VisibleRange, this.MaxAutoTicks, this.MajorDelta.ToDouble(), dbl);
        }

        /// <summary>
        /// Top-row counterpart that uses the adaptive spacing. It is used the same way for top
        /// labels and top-row bands.
        /// </summary>
        private decimal GetTopAxisCullingPriority(double dbl)
        {
            return AxisBandsHelper.GetAdaptiveBandSpacing(this.Calendar, this.VisibleRange, this.MaxAutoTicks, this.MajorDelta.ToDouble(), dbl);
        }

        /// <summary>
        /// Returns tick index to get major tick band index by its value
        /// </summary>
        protected override decimal GetMajorTickIndex(double tick)
        {
            // The band index comes from the selected AxisBandsFrequency together with the
            // calendar, visible range, MaxAutoTicks and MinorsPerMajor.
            return
                AxisBandsHelper.GetBandSpacingForFrequency(
                    this.AxisBandsFrequency, this.Calendar, VisibleRange, this.MaxAutoTicks, this.MinorsPerMajor, tick);
        }

        /// <summary>
        /// Generates an array of tick X values and screen coordinates from the Axis VisibilityRange and requested number of ticks MaxAutoTicks, MaxMinorTicks
        /// </summary>
        /// <returns>A struct containing double[] MajorTicks, float[] MajorTickCoordinates, double[] MinorTicks and float[] MinorTickCoordinates </returns>
        protected override TickCoordinates CalculateTicks()
        {
            // Bottom-row ticks come from the providers set on the base properties (by default the
            // major tick and unbounded coordinate providers from the constructor).
            this._bottomScaleTickCoordinates = base.CalculateTicks();
            var axisParams = this; //This is required to calculate discontinuous tick numbers on the axis
            // The top row asks its own provider for major and minor ticks, then converts them to
            // screen coordinates with the top coordinate provider.
            var majorTicks = this._topScaleTickProvider.GetMajorTicks(axisParams);
            var minorTicks = this._topScaleTickProvider.GetMinorTicks(axisParams);
            this._topScaleTickCoordinates = this._topScaleTickCoordinatesProvider.GetTickCoordinates(minorTicks, majorTicks);

            // With Auto, the chart bands follow the top row's larger divisions. Otherwise the
            // helper yields band values for the fixed frequency, and the main coordinate provider
            // converts them with no minor ticks.
            if (this.AxisBandsFrequency == AxisBandsFrequency.Auto)
            {
                this._axisBandsTickCoordinates = this._topScaleTickCoordinates;
            }
            else
            {
                var vals = AxisBandsHelper.GetBandsForFrequency(
                    this.AxisBandsFrequency, this.Calendar, VisibleRange.AsDoubleRange(), this.MaxAutoTicks, this.MinorsPerMajor);

                this._axisBandsTickCoordinates = this.TickCoordinatesProvider.GetTickCoordinates(null, vals);
            }

            // Only the bottom-row coordinates go back to the base. The top-row and band results
            // reach the drawing code through fields.
            return this._bottomScaleTickCoordinates;
        }

        /// <summary>
        /// Draws the tick labels for the top scale
        /// </summary>
        private void DrawTopScaleLabels(AxisCanvas canvas, TickCoordinates tickCoords, float offset)
        {
            // The base creates the label elements. The loop below then assigns each one a culling
            // priority, reading canvas children by tick index, so it relies on one child per major
            // tick in order.
            base.DrawTickLabels(canvas, tickCoords, offset);

            // With no labels created there is nothing to prioritise.
            if (canvas.Children.IsNullOrEmptyList())
            {
                return;
            }

            int tickCount = tickCoords.MajorTickCoordinates.Length, tickIndex = 0;
            double labelOffset;

            for (; tickIndex < tickCount; tickIndex++)
            {
                var tickLabel = (DefaultTickLabel)canvas.Children[tickIndex];
                labelOffset = tickCoords.MajorTicks[tickIndex];

                // A higher priority comes from a spacing divisible by more of 2, 4, 8, 16, 32. For
                // example, a spacing of 16 gives 4.
                tickLabel.CullingPriority = GetSequentialCountFromNumber(labelOffset, GetTopAxisCullingPriority);
            }
        }

        /// <summary>
        /// Draws the tick labels for the bottom scale
        /// </summary>
        private void DrawBottomScaleLabels(AxisCanvas canvas, TickCoordinates tickCoords, float offset)
        {
            // The bottom labels get the same priority pass and are also repositioned so they are
            // centred between ticks.
            base.DrawTickLabels(canvas, tickCoords, offset);

            if (canvas.Children.IsNullOrEmptyList())
            {
                return;
            }

            float[] majorTickCoordinates = tickCoords.MajorTickCoordinates;
            int tickCount = tickCoords.MajorTickCoordinates.Length,
                tickIndex = 0;

            bool removeFirstLabel = false,
                 removeLastLabel = false;

            double labelOffset;
            float x;
            for (; tickIndex < tickCount; tickIndex++)
            {
                var tickLabel = (DefaultTickLabel)canvas.Children[tickIndex];
                labelOffset = tickCoords.MajorTicks[tickIndex];

                tickLabel.CullingPriority = GetSequentialCountFromNumber(labelOffset, GetBottomAxisCullingPriority);

                // A tick left of the visible area is clamped to 0, so the first label centres
                // within the visible part of its interval.
                x = Math.Max(majorTickCoordinates[tickIndex], 0);
                // The last interval ends at the width of the axis render surface, because there is
                // no next tick.
                var secondCoord = tickIndex < tickCount - 1 ? majorTickCoordinates[tickIndex + 1] : _topScaleHighSpeedRenderSurface.ActualWidth;
                // Centres the label in its interval. For example, x = 100, next = 160 and offset =
                // 0 give 100 + 30 = 130.
                tickLabel.Position = new Point(x + (secondCoord - x) / 2 - offset, 0);
                // Only the first and last labels are measured, since only they can be cut off by
                // an edge. A label at least as wide as its interval is marked. For example, a
                // first tick at -20 is clamped to 0; with the next tick at 40 the width is 40, so
                // a 55-wide label is marked.
                if (tickIndex == 0 || tickIndex == tickCount - 1)
                {
                    tickLabel.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    var desiredSize = tickLabel.DesiredSize;
                    var width = secondCoord - Math.Max(x, 0);
                    if (desiredSize.Width >= width)
                    {
                        // These flags are only ever raised, never cleared, so a label found too
                        // wide stays marked for removal. A single label is both first and last, and
                        // is marked (and removed) once, as the first.
                        removeFirstLabel = removeFirstLabel || tickIndex == 0;
                        removeLastLabel = removeLastLabel || tickIndex > 0 && tickIndex == tickCount - 1;
                    }
                }
            }

            // Removal waits until after the loop so that child indices match tick indices while
            // iterating. The last label is then found from the current count, which already
            // reflects any first-label removal.
            if (removeFirstLabel)
            {
                RemoveTickLabel(canvas, 0);
            }

            if (removeLastLabel)
            {
                RemoveTickLabel(canvas, canvas.Children.Count - 1);
            }
        }

        /// <summary>
        /// Sealed as a no-op so the base pipeline draws no labels; labels come only from the two
        /// panel callbacks.
        /// </summary>
        protected sealed override void DrawTickLabels(AxisCanvas canvas, TickCoordinates tickCoords, float offset)
        {
            // Everything is handled in DrawBottomScaleLabels and DrawTopScaleLabels
        }

        protected override void UpdateAxisLabel(DefaultTickLabel label, IComparable value, ILabelProvider labelProvider)
        {
            // During top-row drawing, TopScaleLabelProvider is used, falling back to the given
            // provider when it is null.
            base.UpdateAxisLabel(label, value, this._topScaleLabel ? TopScaleLabelProvider ?? labelProvider : labelProvider);
        }

        /// <summary>
        /// Called internally to draw the axis to the window
        /// </summary>
        protected override void OnDrawAxis(TickCoordinates tickCoords)
        {
            // The two-row layout is horizontal only, so any non-X use is rejected.
            if (!this.IsXAxis)
            {
                throw new InvalidOperationException(GetType().Name + " only supports X-Axis");
            }

            // Computed once per draw and cached for the label callbacks that run later.
            this._tickOffset = (float)this.GetOffsetForLabels();

            // Both rows draw ticks from the coordinates stored by CalculateTicks, not from the
            // tickCoords argument.
            this.AxisPanel.DrawTicks(this._bottomScaleTickCoordinates, this._tickOffset, true);
            this._topScaleAxisPanel.DrawTicks(this._topScaleTickCoordinates, this._tickOffset, true);

            // With labels disabled, both rows are emptied: Clear for the bottom (base) panel and
            // ClearLabels for the top.
            if (!this.DrawLabels)
            {
                this.Clear();
                this._topScaleAxisPanel.ClearLabels();
            }

            // Both panels are invalidated so each row redraws.
            this.AxisPanel.Invalidate();
            this._topScaleAxisPanel.Invalidate();
        }

        /// <summary>
        /// Called internally to render axis bands (if specified) and axis gridlines to the axis surface
        /// </summary>
        protected override void DrawGridLines(IRenderContext2D renderContext, TickCoordinates tickCoords)
        {
            // Without a render context, neither the chart area nor the axis scale surface is
            // drawn.
            if (renderContext == null)
            {
                return;
            }

            // axis bands
            if (this.DrawMajorBands)
            {
                // Chart bands use _axisBandsTickCoordinates. The cached brush is rebuilt, and the
                // old one disposed, when it is missing or not compatible with the current context
                // type.
                if (!this._axisBandsTickCoordinates.MajorTicks.IsNullOrEmpty())
                {
                    if (this._axisBandsBrush == null || !renderContext.IsCompatibleType<IBrush2D>(this._axisBandsBrush))
                    {
                        var previousBrush = (IDisposable)this._axisBandsBrush;
                        if (previousBrush == null)
                        {
                        }
                        else
                        {
                            previousBrush.Dispose();
                        }

                        this._axisBandsBrush = renderContext.CreateBrush(this.AxisBandsFill, 1d);
                    }

                    // The drawing is deferred to the AxisBands layer, so the lambda reads the
                    // field when the layer is flushed.
                    renderContext.Layers[RenderLayer.AxisBands].Enqueue(() => this.DrawBands(renderContext, this._axisBandsTickCoordinates.MajorTicks, this._axisBandsTickCoordinates.MajorTickCoordinates, this._axisBandsBrush));
                }
            }

            // Chart gridlines follow the top row's major ticks (the larger divisions). The pen is
            // cached in _minorGridlinesPen and built from MinorGridLineStyle.
            if (this.DrawMajorGridLines && !this._topScaleTickCoordinates.MajorTickCoordinates.IsNullOrEmpty())
            {
                this._minorGridlinesPen = GetGridlinesPen(renderContext, this._minorGridlinesPen, this.MinorGridLineStyle);
                renderContext.Layers[RenderLayer.AxisMajorGridlines].Enqueue(() => base.DrawGridLines(renderContext, this._minorGridlinesPen, this._topScaleTickCoordinates.MajorTickCoordinates));
            }

            // A custom band provider, when set, receives the tickCoords passed into this call.
            var axisBandsProvider = this.AxisBandsProvider;
            if (axisBandsProvider != null)
            {
                axisBandsProvider.DrawAxisBands(renderContext, tickCoords);
            }

            // A second render context on the axis's own surface is cleared on each draw. Its
            // layers are flushed inside the using block so that drawing completes before the
            // context is disposed.
            using (var scaleRenderContext = this._topScaleHighSpeedRenderSurface.GetRenderContext())
            {
                scaleRenderContext.Clear();

                if (this.DrawAxisScaleBands)
                {
                    // Scale bands are drawn for both rows, each in its own half of the surface.
                    scaleRenderContext.Layers[RenderLayer.AxisBands].Enqueue(() => this.DrawAxisScaleMajorBands(scaleRenderContext, this._bottomScaleTickCoordinates, _topScaleTickCoordinates));
                }

                // Scale gridlines are drawn only at bottom-row major ticks.
                scaleRenderContext.Layers[RenderLayer.AxisMajorGridlines].Enqueue(() => this.DrawAxisScaleGridLines(scaleRenderContext, this._bottomScaleTickCoordinates));
                scaleRenderContext.Layers.Flush();
            }
        }

        /// <summary>
        /// Draws the axis scale background bands between major ticks
        /// </summary>
        /// <param name="axisRenderContext">The axis render context</param>
        /// <param name="bottomScaleTickCoords">Coordinates of ticks on the bottom axis</param>
        /// <param name="topScaleTickCoords">Coordinates of ticks on the top axis</param>
        protected virtual void DrawAxisScaleMajorBands(IRenderContext2D axisRenderContext, TickCoordinates bottomScaleTickCoords, TickCoordinates topScaleTickCoords)
        {
            // Splits the surface height into halves: the top row takes 0 to h/2 and the bottom row
            // takes h/2 to h. For h = 40 that gives 0–20 and 20–40. With Top alignment the swaps
            // move the top row to 20–40 and the bottom row to 0–20.
            double topTop = 0d, topBottom, bottomTop, bottomBottom;
            Size actualSize = axisRenderContext.ViewportSize;
            topBottom = actualSize.Height / 2d;
            bottomTop = topBottom;
            Size bottomScaleBounds = axisRenderContext.ViewportSize;
            bottomBottom = bottomScaleBounds.Height;

            if (this.AxisAlignment == AxisAlignment.Top)
            {
                ValueSwapper.Swap(ref topTop, ref bottomTop);
                ValueSwapper.Swap(ref topBottom, ref bottomBottom);
            }

            // Each row draws only when it has ticks, which DrawAxisBands needs because it reads
            // ticks[0].
            if (!bottomScaleTickCoords.MajorTicks.IsNullOrEmpty())
            {
                this.DrawAxisBands(axisRenderContext, bottomScaleTickCoords.MajorTicks, bottomScaleTickCoords.MajorTickCoordinates, bottomTop, bottomBottom, GetBottomAxisCullingPriority);
            }

            if (!topScaleTickCoords.MajorTicks.IsNullOrEmpty())
            {
                this.DrawAxisBands(axisRenderContext, topScaleTickCoords.MajorTicks, topScaleTickCoords.MajorTickCoordinates, topTop, topBottom, GetTopAxisCullingPriority);
            }
        }

        /// <summary>
        /// Fills alternating intervals between ticks within the vertical range
        /// axisScaleTop–axisScaleBottom. The parity of func applied to the first tick decides
        /// whether the first interval is filled. The brush is created per call and disposed at the
        /// end.
        /// </summary>
        private void DrawAxisBands(IRenderContext2D renderContext, double[] ticks, float[] majorTickCoordinates, double axisScaleTop, double axisScaleBottom, Func<double, decimal> func)
        {
            if (renderContext == null)
            {
                return;
            }

            using (var brush2D = renderContext.CreateBrush(this.AxisBandsFill, 1d))
            {
                // On a horizontal axis the band extent runs from 0 to the viewport width.
                // Otherwise it is derived from the axis offset and height.
                float majorTickStart = (float)this.GetAxisOffset();
                float topPoint = this.IsHorizontalAxis ? 0f : majorTickStart + (float)this.ActualHeight;
                float bottomPoint = this.IsHorizontalAxis ? (float)renderContext.ViewportSize.Width : majorTickStart;

                // Flipping by exactly one of the two settings reverses which edge starts the band
                // sequence.
                if (this.FlipCoordinates ^ this.IsAxisFlipped)
                {
                    ValueSwapper.Swap(ref topPoint, ref bottomPoint);
                }

                // An odd spacing fills the first interval. For example, func(ticks[0]) = 3 fills
                // edge-to-tick0, skips tick0–tick1, fills tick1–tick2, and so on.
                bool drawBand = func(ticks[0]) % 2 != 0;
                for (int i = 0; i < majorTickCoordinates.Length; ++i)
                {
                    // Interval i runs from the previous tick (or the start edge for i = 0) to tick
                    // i.
                    float start = i == 0 ? topPoint : majorTickCoordinates[i - 1];
                    float finish = majorTickCoordinates[i];
                    if (drawBand)
                    {
                        DrawBand(renderContext, brush2D, start, finish, axisScaleTop, axisScaleBottom);
                    }

                    drawBand = !drawBand;
                }

                // After the loop, drawBand holds the state for the trailing interval from the last
                // tick to the far edge.
                if (drawBand)
                {
                    DrawBand(renderContext, brush2D, bottomPoint, majorTickCoordinates.Last(), axisScaleTop, axisScaleBottom);
                }
            }
        }

        /// <summary>
        /// Fills one band as a rectangle from (left, top) to (right, bottom).
        /// </summary>
        private void DrawBand(IRenderContext2D renderContext, IBrush2D axisBandsBrush, float left, float right, double axisScaleTop, double axisScaleBottom)
        {
            if (renderContext == null)
            {
                return;
            }

            var rectTopLeft = new Point(left, axisScaleTop);
            var rectBottomRight = new Point(right, axisScaleBottom);
            renderContext.FillRectangle(axisBandsBrush, rectTopLeft, rectBottomRight);
        }

        /// <summary>
        /// Draws the axis scale gridlines
        /// </summary>
        /// <param name="axisRenderContext">The axis render context</param>
        /// <param name="tickCoords">Coordinates of ticks on the bottom axis</param>
        protected virtual void DrawAxisScaleGridLines(IRenderContext2D axisRenderContext, TickCoordinates tickCoords)
        {
            // Gridlines are skipped when there are no major tick coordinates.
            if (!tickCoords.MajorTickCoordinates.IsNullOrEmpty())
            {
                DrawAxisScaleGridLines(axisRenderContext, this.MajorGridLineStyle, tickCoords.MajorTickCoordinates);
            }
        }

        private void DrawAxisScaleGridLines(IRenderContext2D renderContext, Style style, IEnumerable<float> gridTicks)
        {
            // LineToStyle is a shared style holder. The axis theme is copied onto it so the styled
            // pen matches the axis.
            LineToStyle.Style = style;
            ThemeManager.SetTheme(this.LineToStyle, ThemeManager.GetTheme(this));

            // Gridlines span the bottom half (h/2 to h) by default and the top half (0 to h/2)
            // with Top alignment.
            Size bounds = renderContext.ViewportSize;
            double topPoint = bounds.Height / 2d;
            bounds = renderContext.ViewportSize;
            double bottomPoint = bounds.Height;
            if (this.AxisAlignment == AxisAlignment.Top)
            {
                topPoint = 0d;
                bounds = renderContext.ViewportSize;
                bottomPoint = bounds.Height / 2d;
            }

            using (IPen2D pen2D = renderContext.GetStyledPen(this.LineToStyle, false))
            {
                // A missing or fully transparent pen means there is nothing to draw.
                if (pen2D == null || pen2D.Color.A == 0)
                {
                    return;
                }

                foreach (float x in gridTicks)
                {
                    this.DrawGridLine(renderContext, pen2D, x, topPoint, bottomPoint);
                }
            }
        }

        /// <summary>
        /// Extends the line by one stroke thickness past both ends so the ends are fully covered.
        /// For example, with thickness 1, top 20 and bottom 40, the line runs from 19 to 41.
        /// Nothing is drawn while RenderSurface is null.
        /// </summary>
        private void DrawGridLine(IRenderContext2D renderContext, IPen2D pen, float x, double top, double bottom)
        {
            var renderSurface = this.RenderSurface;
            if (renderSurface == null)
            {
                return;
            }

            float thickness = pen.StrokeThickness;
            Point to = new Point(x, top - thickness);
            Point from = new Point(x, bottom + thickness);

            renderContext.DrawLine(pen, to, from);
        }

        /// <summary>
        /// Called when DependencyProperties are changed
        /// </summary>
        private static void OnDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Routes the static callback to the instance so the axis redraws.
            var axis = d as DoubleScaleDiscontinuousDateTimeAxis;

            if (axis != null)
            {
                axis.OnDependencyPropertyChanged();
            }
        }

        /// <summary>
        /// Dependency property change handler for <see cref="TopScaleLabelProviderProperty"/>
        /// </summary>
        private static void TopScaleLabelProvider_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = d as DoubleScaleDiscontinuousDateTimeAxis;

            if (axis == null)
            {
                return;
            }

            // The new provider is bound to this axis before the redraw. A null value skips Init
            // but still triggers the redraw.
            if (e.NewValue is ILabelProvider labelProvider)
            {
                labelProvider.Init(axis);
            }

            axis.OnDependencyPropertyChanged();
        }

        /// <summary>
        /// Bottom-row callback: labels are drawn only when the axis is drawable and shown.
        /// </summary>
        private void DrawBottomScaleLabels(AxisCanvas axisCanvas)
        {
            if (IsValidForDrawing() && IsShown())
            {
                this.DrawBottomScaleLabels(axisCanvas, this._bottomScaleTickCoordinates, this._tickOffset);
            }
        }

        private void DrawTopScaleLabels(AxisCanvas axisCanvas)
        {
            // The flag is raised for the duration of the top-row drawing so that UpdateAxisLabel
            // selects the top provider, then reset so bottom-row updates use the default.
            this._topScaleLabel = true;
            if (IsValidForDrawing() && IsShown())
            {
                this.DrawTopScaleLabels(axisCanvas, this._topScaleTickCoordinates, this._tickOffset);
            }

            this._topScaleLabel = false;
        }

        /// <summary>
        /// Layout-cycle callback from both panels. It invalidates the parent surface only when the
        /// axis can be drawn and is shown.
        /// </summary>
        private void Invalidate()
        {
            if (IsValidForDrawing() && IsShown())
            {
                this.InvalidateParentSurface();
            }
        }
    }
}
