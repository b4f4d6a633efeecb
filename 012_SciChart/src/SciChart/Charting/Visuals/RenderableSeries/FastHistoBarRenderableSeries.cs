/*
 * Draws bid/ask volume histogram bars for OHLC data on top of the candlestick series it extends.
 * The HistogramMode callback swaps the delegate on one shared DrawHistoBarStrategy, which the
 * drawing provider built in the constructor holds. Each mode method works out the two corners of
 * each bar and passes them to DrawHistogramBar, which may apply a palette style override, draws
 * the box and then may draw a centred volume label. A MarketProfileSeriesHelper holds a copy of
 * TickSize, kept in step by two change callbacks. The Y range padding and the visible index range
 * both come from that helper.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.MarketProfileSeries;
using SciChart.Data.Extensions;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Drawing.Extensions;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using SciChart.Core.Framework;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// A specialized series type for creating Bid-Ask HistoGrams.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastHistoBarRenderableSeries : FastCandlestickRenderableSeries, IMarketProfileRenderableSeries
    {
        /// <summary>
        /// Defines the <see cref="MarketProfileSeriesHelper"/> dependency property
        /// </summary>
        public static readonly DependencyProperty MarketProfileSeriesHelperProperty = 
            DependencyProperty.Register(nameof(MarketProfileSeriesHelper), typeof(MarketProfileSeriesHelper), typeof(FastHistoBarRenderableSeries), 
                new PropertyMetadata(null, OnMarketProfileSeriesHelperChanged));
        /// <summary>
        /// Defines the TicSize property
        /// </summary>
        public static readonly DependencyProperty TickSizeProperty = 
            DependencyProperty.Register(nameof(TickSize), typeof(double), typeof (FastHistoBarRenderableSeries), new PropertyMetadata(0.3, OnTickSizeChanged));

        /// <summary>
        /// Defines the HorizontalBarSpacing property
        /// </summary>
        public static readonly DependencyProperty HorizontalBarSpacingProperty = DependencyProperty.Register(nameof(HorizontalBarSpacing), typeof(double), typeof (FastHistoBarRenderableSeries), new PropertyMetadata(5.0, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the VerticalBarSpacing property
        /// </summary>
        public static readonly DependencyProperty VerticalBarSpacingProperty = DependencyProperty.Register(nameof(VerticalBarSpacing), typeof(double), typeof (FastHistoBarRenderableSeries), new PropertyMetadata(default(double), OnInvalidateParentSurface));

        /// <summary>
        /// Defines the MaximumHistoBarCandles property
        /// </summary>
        public static readonly DependencyProperty MaxHistoBarCandlesProperty = DependencyProperty.Register(nameof(MaxHistoBarCandles), typeof (int), typeof (FastHistoBarRenderableSeries), new PropertyMetadata(default(int), OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="AskBarStyle"/> dependency property
        /// </summary>
        public static readonly DependencyProperty AskBarStyleProperty = DependencyProperty.Register(nameof(AskBarStyle), typeof (Style), typeof (FastHistoBarRenderableSeries), new PropertyMetadata(null));

        /// <summary>
        /// Defines the <see cref="BidBarStyle"/> dependency property
        /// </summary>
        public static readonly DependencyProperty BidBarStyleProperty = DependencyProperty.Register(nameof(BidBarStyle), typeof (Style), typeof (FastHistoBarRenderableSeries), new PropertyMetadata(null));

        /// <summary>
        /// Defines the <see cref="HistogramModeProperty"/> dependency property
        /// </summary>
        public static readonly DependencyProperty HistogramModeProperty =
            DependencyProperty.Register(nameof(HistogramMode), typeof (HistogramMode), typeof (FastHistoBarRenderableSeries),
                new PropertyMetadata(HistogramMode.CumulativeVolume, (o, info) =>
                {
                    // Runs whenever HistogramMode changes and picks which of the three mode
                    // methods the shared strategy will call for each bar.
                    var renderableSeries = o as FastHistoBarRenderableSeries;
                    if (renderableSeries != null)
                    {
                        var histogramMode = renderableSeries.HistogramMode;
                        // A value outside the three handled modes leaves the previous delegate in
                        // place, but the surface is still invalidated below.
                        if (histogramMode == HistogramMode.CumulativeVolume)
                        {
                            renderableSeries.barDrawMethod.DrawHistoBar = renderableSeries.DrawHistogramBarForCumulativeMode;
                        }
                        else if (histogramMode == HistogramMode.MarketProfile)
                        {
                            renderableSeries.barDrawMethod.DrawHistoBar = renderableSeries.DrawHistoBarForMarketProfileMode;
                        }
                        else if (histogramMode == HistogramMode.VolumeLadder)
                        {
                            renderableSeries.barDrawMethod.DrawHistoBar = renderableSeries.DrawHistogramBarForVolumeLadder;
                        }
                    }
                    // Invalidation comes after the delegate swap, so the redraw it triggers
                    // already uses the new mode method.
                    OnInvalidateParentSurface(o, info);
                }));

        /// <summary>
        /// Defines the <see cref="ShowCandlesticksProperty"/> dependency property
        /// </summary>
        public static readonly DependencyProperty ShowCandlesticksProperty = DependencyProperty.Register(nameof(ShowCandlesticks), typeof(bool), typeof(FastHistoBarRenderableSeries), new PropertyMetadata(true, OnInvalidateParentSurface));

        /// <summary>
        /// Backing field for the DrawingProviders override, filled once in the constructor.
        /// </summary>
        private IEnumerable<ISeriesDrawingProvider> seriesDrawingProviders;

        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders {
            get { return seriesDrawingProviders; }
            protected set { seriesDrawingProviders = value; }
        }
        /// <summary>
        /// The constructor hands this same instance to the drawing provider, so when the mode
        /// callback replaces DrawHistoBar the provider sees it without being rebuilt.
        /// </summary>
        private readonly DrawHistoBarStrategy barDrawMethod = new DrawHistoBarStrategy();
        /// <summary>
        /// Bar whose Style is bound to AskBarStyle; the cumulative mode uses it for a positive
        /// bid-minus-ask difference, and volume ladder and market profile use it for the bid side.
        /// </summary>
        private readonly HistogramBar upCandle;
        /// <summary>
        /// Bar whose Style is bound to BidBarStyle; used for ask-side bars and for cumulative
        /// differences of zero or less.
        /// </summary>
        private readonly HistogramBar downCandle;
        /// <summary>
        /// Scratch bar reused for every palette override, so its Style and BarScale are overwritten
        /// on each bar that gets one.
        /// </summary>
        private readonly HistogramBar customStyleCandle;
        /// <summary>
        /// Reassigned on every DrawHistogramBar call from the current render context and render
        /// pass data.
        /// </summary>
        private ISeriesDrawingHelper seriesDrawingHelper;
        /// <summary>
        /// Culture used to format bar volume labels.
        /// </summary>
        private readonly IFormatProvider format = CultureInfo.CurrentUICulture;
        /// <summary>
        /// Always true, so labels are suppressed only by a BarScale of zero or less, by
        /// MarketProfile mode, or by text that does not fit.
        /// </summary>
        private readonly bool showLabel = true;
        /// <summary>
        /// Backs MaxBarHeight; being a plain field, setting it does not invalidate the surface.
        /// </summary>
        private double histoMaxHeight = 70;

        /// <summary>
        /// Creates an instance of <see cref="FastHistoBarRenderableSeries"/>
        /// </summary>
        public FastHistoBarRenderableSeries()
        {
            // The three bars share this series' DataContext one way so their own bindings resolve
            // against the same context; only the up and down bars get style bindings, because the
            // scratch bar's Style is set per draw.
            this.DefaultStyleKey = typeof (FastHistoBarRenderableSeries);
            upCandle = new HistogramBar{RenderableSeries = this};
            downCandle = new HistogramBar {RenderableSeries = this};
            customStyleCandle = new HistogramBar { RenderableSeries = this };
            upCandle.Databind(FrameworkElement.DataContextProperty, this, FrameworkElement.DataContextProperty.Name, BindingMode.OneWay);
            downCandle.Databind(FrameworkElement.DataContextProperty, this, FrameworkElement.DataContextProperty.Name, BindingMode.OneWay);
            customStyleCandle.Databind(FrameworkElement.DataContextProperty, this, FrameworkElement.DataContextProperty.Name, BindingMode.OneWay);
            upCandle.Databind(FrameworkElement.StyleProperty, this, AskBarStyleProperty.Name, BindingMode.OneWay);
            downCandle.Databind(FrameworkElement.StyleProperty, this, BidBarStyleProperty.Name, BindingMode.OneWay);
            // Drawing starts in cumulative mode, the HistogramMode default, since the mode callback
            // runs only when the value changes.
            barDrawMethod.DrawHistoBar = DrawHistogramBarForCumulativeMode;
            // A single provider receives both styled bars and the shared strategy.
            DrawingProviders = new[] { new HistoBarSeriesDrawingProvider(this, upCandle, downCandle, barDrawMethod) };
            // Setting the helper fires its change callback, which subscribes to the helper's
            // TickSizeChanged event and copies TickSize (0.3 by default) into it.
            SetCurrentValue(MarketProfileSeriesHelperProperty, new MarketProfileSeriesHelper());
            SetCurrentValue(BaseRenderableSeries.ResamplingModeProperty, ResamplingMode.None);
        }

        public MarketProfileSeriesHelper MarketProfileSeriesHelper
        {
            get { return (MarketProfileSeriesHelper) GetValue(MarketProfileSeriesHelperProperty); }
            set { SetValue(MarketProfileSeriesHelperProperty, value); }
        }

        public double TickSize
        {
            get { return (double) GetValue(TickSizeProperty); }
            set { SetValue(TickSizeProperty, value); }
        }

        public HistogramMode HistogramMode

        {
            get { return (HistogramMode)GetValue(HistogramModeProperty); }
            set { SetValue(HistogramModeProperty, value); }
        }

        public bool ShowCandlesticks
        {
            get { return (bool)GetValue(ShowCandlesticksProperty); }
            set { SetValue(ShowCandlesticksProperty, value); }
        }

        public Style BidBarStyle
        {
            get { return (Style)GetValue(BidBarStyleProperty); }
            set { SetValue(BidBarStyleProperty, value); }
        }

        public Style AskBarStyle
        {
            get { return (Style)GetValue(AskBarStyleProperty); }
            set { SetValue(AskBarStyleProperty, value); }
        }

        public int MaxHistoBarCandles
        {
            get { return (int)GetValue(MaxHistoBarCandlesProperty); }
            set { SetValue(MaxHistoBarCandlesProperty, value); }
        }

        public double VerticalBarSpacing
        {
            get { return (double)GetValue(VerticalBarSpacingProperty); }
            set { SetValue(VerticalBarSpacingProperty, value); }
        }

        public double HorizontalBarSpacing
        {
            get { return (double)GetValue(HorizontalBarSpacingProperty); }
            set { SetValue(HorizontalBarSpacingProperty, value); }
        }

        public double MaxBarHeight
        {
            get { return histoMaxHeight; }
            set { histoMaxHeight = value; }
        }

        /// <summary>
        /// A null helper disables drawing, since GetYRange and GetIndicesRange dereference it
        /// without a check.
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            return MarketProfileSeriesHelper != null && base.GetIsValidForDrawing();
        }

        private void DrawHistogramBarForCumulativeMode(IRenderContext2D renderContext, float xAxisCoord, double xCoord, double barThickness, double cumWidth, double yCoord, long totalBidSize, long totalAskSize, double pixelsPerVolumeUnit, double yPrice, double volumeBarHeight)
        {
            var xLeft = yCoord + HorizontalBarSpacing;
            var barTop = xAxisCoord - xCoord;
            var barBottom = xAxisCoord + xCoord;
            var bidAskDifference = totalBidSize - totalAskSize;
            // The bar's styling follows the sign of the difference: bid 120 and ask 80 give 40 and
            // the up bar, while a tie gives 0 and the down bar with zero width.
            var growthDirection = bidAskDifference <= 0 ? downCandle : upCandle;
            // Pulling the top and bottom edges in by half the stroke keeps the outline inside the
            // band between barTop and barBottom.
            var drawStrokeOffset = growthDirection.StrokeThickness / 2;
            double xBidAskCoordLeft;
            Point nextPointAsk;

            // The bar starts at xLeft and its width is the size of the difference times the
            // per-unit scale of the larger side. Vertically it spans xAxisCoord ± xCoord. For
            // example, 100 and 4 give 96 to 104.
            xBidAskCoordLeft = xLeft + Math.Abs(bidAskDifference) * (bidAskDifference > 0 ? pixelsPerVolumeUnit : yPrice);
            nextPointAsk = new Point(xBidAskCoordLeft, barTop + drawStrokeOffset);
            Point nextPointBid = new Point(xLeft, barBottom - drawStrokeOffset);

            // The signed difference is passed as the volume; the label shows its absolute value.
            DrawHistogramBar(renderContext, growthDirection, bidAskDifference, nextPointBid, nextPointAsk, xLeft, showLabel);
        }

        /// <summary>
        /// Draws the two sides apart: the bid bar grows rightwards from yCoord plus the spacing,
        /// and the ask bar grows leftwards from cumWidth minus the spacing.
        /// </summary>
        private void DrawHistogramBarForVolumeLadder(IRenderContext2D renderContext, float xAxisCoord, double xCoord,
            double barThickness, double cumWidth, double yCoord, long totalBidSize, long totalAskSize,
            double pixelsPerVolumeUnit, double yPrice, double volumeBarHeight)
        {
            var askXCoord = cumWidth - HorizontalBarSpacing;
            var bidXCoord = yCoord + HorizontalBarSpacing;
            var halfCandleHeightAsk = xAxisCoord - xCoord;
            var halfCandleHeightBid = xAxisCoord + xCoord;

            // A side with zero or negative size draws nothing. For example, bid 10 at
            // pixelsPerVolumeUnit 2 with yCoord 100 and spacing 5 spans x 105 to 125.
            if (totalBidSize > 0)
            {
                var upCandleHalfWidth = upCandle.StrokeThickness / 2;
                var bottomRight = new Point(bidXCoord + totalBidSize * pixelsPerVolumeUnit, halfCandleHeightBid - upCandleHalfWidth);
                var topLeft = new Point(bidXCoord, halfCandleHeightAsk + upCandleHalfWidth);
                DrawHistogramBar(renderContext, upCandle, totalBidSize, bottomRight, topLeft, bidXCoord, showLabel);
            }
            if (totalAskSize > 0)
            {
                var downCandleHalfWidth = downCandle.StrokeThickness / 2;
                var bottomRight = new Point(askXCoord, halfCandleHeightBid - downCandleHalfWidth);
                // The ask bar's left edge is its right edge minus size times yPrice, so larger ask
                // volume extends further left.
                var topLeft = new Point(askXCoord - totalAskSize * yPrice, halfCandleHeightAsk + downCandleHalfWidth);
                DrawHistogramBar(renderContext, downCandle, totalAskSize, bottomRight, topLeft, askXCoord - barThickness, showLabel);
            }
        }

        /// <summary>
        /// Stacks the bid bar and then the ask bar end to end, both scaled by volumeBarHeight. For
        /// example, bid 3 and ask 2 at 4 pixels each from xLeft 105 give 105–117 and 117–125.
        /// </summary>
        private void DrawHistoBarForMarketProfileMode(IRenderContext2D renderContext, float xAxisCoord, double xCoord,
            double barThickness, double cumWidth, double yCoord, long totalBidSize, long totalAskSize,
            double pixelsPerVolumeUnit, double yPrice, double volumeBarHeight)
        {
            var xLeft = yCoord + HorizontalBarSpacing;
            var barTop = xAxisCoord - xCoord;
            var barBottom = xAxisCoord + xCoord;
            var bidWidth = totalBidSize * volumeBarHeight;
            var askWidth = totalAskSize * volumeBarHeight;
            // The half-stroke inset applies only to a side with nonzero volume.
            var upCandleHalfWidth = totalBidSize != 0 ? upCandle.StrokeThickness / 2 : 0d;
            var downCandleHalfWidth = totalAskSize != 0 ? downCandle.StrokeThickness / 2 : 0d;
            var bidRight = xLeft + bidWidth;
            var askRight = bidRight + askWidth;

            var topLeft = new Point(xLeft, barTop + upCandleHalfWidth);
            var bottomRight = new Point(bidRight, barBottom - upCandleHalfWidth);
            if (bidWidth > 0)
            {
                // No label appears in this mode, because DrawHistogramBar returns before the text
                // step when the mode is MarketProfile.
                DrawHistogramBar(renderContext, upCandle, totalBidSize, bottomRight, topLeft, 0, showLabel);
            }

            topLeft = new Point(bidRight, barTop + downCandleHalfWidth);
            bottomRight = new Point(askRight, barBottom - downCandleHalfWidth);
            if (askWidth > 0)
            {
                DrawHistogramBar(renderContext, downCandle, totalAskSize, bottomRight, topLeft, 0, showLabel);
            }
        }

        /// <summary>
        /// OrdinaryOverride to Draw a Histogram bar
        /// </summary>
        protected virtual void DrawHistogramBar(IRenderContext2D renderContext, HistogramBar barStyling, double volume,
            Point barBottomRightCoord, Point barTopLeftCoord, double volumeXCoord, bool drawLabel)
        {
            // A palette provider of this interface can replace the style of any single bar, based
            // on its volume, side and mode.
            var myBidAsk = (PaletteProvider as IHistoBarPaletteProvider);
            if (myBidAsk != null)
            {
                // The up bar is reported as Ask and any other bar as Bid.
                var bidOrAsk = barStyling == upCandle ? BidOrAsk.Ask : BidOrAsk.Bid;
                var myCandleStyle = myBidAsk.OverrideBarStyle(this, volume, bidOrAsk, HistogramMode);
                if (myCandleStyle != null)
                {
                    customStyleCandle.Style = myCandleStyle;
                    // BarScale is copied from the original bar so the label size stays the same
                    // under an overridden style.
                    customStyleCandle.BarScale = barStyling.BarScale;
                    barStyling = customStyleCandle;
                }
            }
            var fill = barStyling.Fill;

            // The pen and brush are disposed as soon as the box is drawn; the label uses neither.
            using (var pen = renderContext.GetStyledPen(barStyling.StrokeLine, true))
            using (var fillBrush = renderContext.CreateBrush(fill, Opacity, TextureMappingMode.PerPrimitive))
            {
                seriesDrawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, CurrentRenderPassData);
                seriesDrawingHelper.DrawBox(PathGeometryHelper.SwapPointXY(barTopLeftCoord, false), PathGeometryHelper.SwapPointXY(barBottomRightCoord, false), fillBrush, pen, 0d);
            }
            // Draw Label
            var reqBarDim = new Rect(barTopLeftCoord, barBottomRightCoord);
            // The absolute value keeps cumulative mode's negative differences from being labelled
            // with a minus sign.
            var tickValue = Math.Abs(volume);
            var label = tickValue.ToString(barStyling.TextFormatting, format);
            var mode = HistogramMode;
            // BarScale serves as the label's font size, so a value of zero or less turns labels
            // off.
            drawLabel &= barStyling.BarScale > 0;
            if (mode.Equals(HistogramMode.MarketProfile) || !drawLabel)
                return;
            // Check Text fits?
            var reqTxtDim = renderContext.MeasureText(label, barStyling.BarScale, FontFamily, FontWeight, FontStyle);
            // The label is dropped when it is as wide or as tall as the bar plus its stroke
            // thickness. For example, text 30 wide cannot go in a bar 25 wide with stroke 1.
            if (reqTxtDim.Width >= reqBarDim.Width + barStyling.StrokeThickness ||
                reqTxtDim.Height >= reqBarDim.Height + barStyling.StrokeThickness) return;
            // Centres the text in the bar on both axes.
            var textPos = new Point
            {
                X = reqBarDim.Left + (reqBarDim.Width - reqTxtDim.Width)/2,
                Y = reqBarDim.Top + (reqBarDim.Height - reqTxtDim.Height)/2
            };

            var colorTemp = barStyling.Foreground;
            // The text alpha is scaled by the series Opacity: an alpha of 255 at Opacity 0.5 gives
            // 127, because the byte cast truncates 127.5.
            colorTemp.A = (byte) (colorTemp.A*Opacity);
            renderContext.DrawText(textPos, label, barStyling.BarScale, FontFamily, FontWeight, FontStyle, colorTemp);
        }

        /// <summary>
        /// Pads the candlestick Y range by one helper tick on each side, so bars at the extreme
        /// prices are not clipped. For example, 100–110 with tick 0.3 becomes 99.7–110.3.
        /// </summary>
        public override IRange GetYRange(IRange xRange, bool getPositiveRange)
        {
            var yRange = base.GetYRange(xRange, getPositiveRange).AsDoubleRange();
            yRange.Min -= MarketProfileSeriesHelper.TickSize;
            yRange.Max += MarketProfileSeriesHelper.TickSize;

            return yRange;
        }

        /// <summary>
        /// The helper decides which indices are visible for the given X range instead of the base
        /// series.
        /// </summary>
        public override IndexRange GetIndicesRange(IRange xRange)
        {
            return MarketProfileSeriesHelper.GetIndexRange(DataSeries, xRange);
        }
        

        protected override void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            // Null is let through so the series can be cleared; any other non-OHLC series throws
            // before the base class sees it.
            if (newDataSeries!= null && !(newDataSeries is IOhlcDataSeries))
                    throw new InvalidOperationException(string.Format("{0} does not support DataSeries of type {1}! Expect IOhlcDataSeries", GetType().Name, typeof(IOhlcDataSeries)));

            base.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
        }

        /// <summary>
        /// Handler for the helper's TickSizeChanged event; it requests a redraw of the parent
        /// surface.
        /// </summary>
        private void OnTickSizeChanged(object sender, EventArgs e)
        {
            OnInvalidateParentSurface("TickSizeChanged");
        }

        private static void OnMarketProfileSeriesHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries = d as FastHistoBarRenderableSeries;
            if (renderableSeries == null) return;

            var oldValue = e.OldValue as MarketProfileSeriesHelper;
            // Unsubscribing from the old helper stops it from triggering redraws of this series
            // after it has been replaced.
            if (oldValue != null) oldValue.TickSizeChanged -= renderableSeries.OnTickSizeChanged;

            var newValue = e.NewValue as MarketProfileSeriesHelper;
            if (newValue != null)
            {
                newValue.TickSizeChanged += renderableSeries.OnTickSizeChanged;
                // Copying TickSize into the new helper makes the two agree at once, rather than
                // waiting for the next TickSize change.
                newValue.TickSize = renderableSeries.TickSize;
            }
   
        }

        /// <summary>
        /// Forwards TickSize into the helper. This callback does not invalidate the surface itself;
        /// a redraw, if any, comes through the helper's TickSizeChanged event subscribed above.
        /// </summary>
        private static void OnTickSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var renderableSeries = d as FastHistoBarRenderableSeries;

            if (renderableSeries != null && renderableSeries.MarketProfileSeriesHelper != null)
            {
                renderableSeries.MarketProfileSeriesHelper.TickSize = renderableSeries.TickSize;
            }
        }
    }
}
