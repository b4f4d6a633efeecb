/*
 * Draws a histogram of per-price volume bars inside each candle of a histo-bar chart, next to or
 * instead of the candlestick body. OnDraw first decides from the number of visible points whether
 * histograms are drawn at all, then hands over to the base candlestick drawing, which reaches the
 * DrawHistogram override. DrawHistogram sizes the bars from the series helper's tick coordinates
 * and the candle width, then calls DrawHistoBarStrategy, which passes each bar to the supplied
 * strategy object. The fields _barHeight, _showTimeConstraint and the ask and bid bar scales are
 * kept between calls, so one call's result feeds the next.
 */
using System;
using System.Globalization;
using System.Windows;

using SciChart.Charting.Model;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries.MarketProfileSeries;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// <see cref="CandlestickSeriesDrawingProvider"/> for Histo bars
    /// </summary>
    public class HistoBarSeriesDrawingProvider : CandlestickSeriesDrawingProvider
    {
        private const double OFFSET_X = 2d;
        private const float FONT_OFFSET = 5f;
        private readonly double _lineSpacing = SystemFonts.MessageFontFamily.LineSpacing;
        private readonly IFormatProvider _cultureInfo = CultureInfo.CurrentUICulture;
        private Size _measuredDataSize;
        private double _barHeight;
        private bool _showTimeConstraint;
        private readonly HistogramBar _askBar;
        private readonly HistogramBar _bidBar;
        private readonly DrawHistoBarStrategy _drawHistoBarStrategy;
        private readonly FastHistoBarRenderableSeries _renderableSeries;

        public HistoBarSeriesDrawingProvider(FastHistoBarRenderableSeries renderableSeries,
            HistogramBar askBar, HistogramBar bidBar, DrawHistoBarStrategy drawHistoBarStrategy) : base(renderableSeries)
        {
            _askBar = askBar;
            _drawHistoBarStrategy = drawHistoBarStrategy;
            _renderableSeries = renderableSeries;
            _bidBar = bidBar;
        }

        /// <inheritdoc />
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            // Apply constraint to limit max candles histo bar will be drawn
            var pointRange = renderPassData.PointRange;
            // Histograms are drawn only while the visible index range is no wider than
            // MaxHistoBarCandles, and candlesticks are forced on whenever histograms are off.
            var timeRenderConstraint = pointRange.Diff <= _renderableSeries.MaxHistoBarCandles;
            _drawHistograms = timeRenderConstraint;
            _showCandlesticks = _renderableSeries.ShowCandlesticks || !_drawHistograms;

            base.OnDraw(renderContext, renderPassData);
        }

        /// <inheritdoc />
        protected override void DrawHistogram(IRenderContext2D renderContext, OhlcSeriesPoint ohlcPoint, ref int xRight, ref int xLeft)
        {
            // Histograms switched off in OnDraw leave xLeft and xRight untouched, so the caller's
            // candle extent stays as it was.
            if (!_drawHistograms)
            {
                return;
            }
            MarketProfileSeriesHelper marketProfileSeriesHelper = _renderableSeries.MarketProfileSeriesHelper;

            var markerSeriesHelper = marketProfileSeriesHelper;
            ArgumentGuard.NotNull(markerSeriesHelper, StringResources.GetString(57971));

            // Calculate columns height
            CalculateBarHeight(markerSeriesHelper);
            // x is the candle's horizontal centre.
            double width = xRight - xLeft;
            double x = xLeft + width / 2.0;
            double offset = 0d;

            // Calculate columns max width
            var histoMaxWidth = _renderableSeries.HistogramMode == HistogramMode.VolumeLadder ? width / 2d : width;
            // Take into account if candlesticks are shown
            if (_showCandlesticks)
            {
                // A gap of at least 1 px each side is reserved for the candle body, e.g. width 40
                // gives offset max(2, 4)/2 = 2 and trims histoMaxWidth by 4, while width 10 gives
                // max(2, 1)/2 = 1.
                offset = Math.Max(OFFSET_X, width * 0.1) / 2d;
                histoMaxWidth -= offset * 2d;
            }
            var histoWidth = histoMaxWidth - _renderableSeries.HorizontalBarSpacing;
            var drawsHistoBar = x + histoMaxWidth >= 0
                           && x - histoMaxWidth <= renderContext.ViewportSize.Width;
            // Hysteresis: bars are hidden at 8 px or less, shown above 13 px, and a width between
            // keeps the previous call's state, which avoids flicker while zooming.
            if (histoWidth <= 8 && _showTimeConstraint)
            {
                _showTimeConstraint = false;
            }
            if (histoWidth > 13)
            {
                if (!_showTimeConstraint)
                {
                    _showTimeConstraint = true;
                }
            }

            // Candlesticks are turned on whenever the bars are hidden by width, and stay on once
            // set.
            _showCandlesticks |= !_showTimeConstraint;
            CandlestickMetaData metadata = RenderableSeries.DataSeries.HasMetadata
                ? RenderableSeries.DataSeries.Metadata[ohlcPoint.Index] as CandlestickMetaData
                : null;
            if (drawsHistoBar && metadata != null && metadata.maxIndex > 0 && _showTimeConstraint)
            {
                // xLeft and xRight are written back by ref, narrowing the caller's candle extent
                // to the body between the two histogram halves.
                xLeft = (x - offset).RoundToInt();
                xRight = (x + offset).RoundToInt();
                DrawHistoBarStrategy(renderContext, x, offset, histoWidth, markerSeriesHelper, metadata, histoMaxWidth, xLeft, xRight);
            }
            // Runs even when nothing was drawn or metadata is null.
            markerSeriesHelper.ClearCandleVolumes(metadata);
        }

        private void DrawHistoBarStrategy(IRenderContext2D renderContext, double x, double offset, double width, MarketProfileSeriesHelper markerSeriesHelper, CandlestickMetaData metadata, double histoMaxWidth, int xLeft, int xRight)
        {
            // Calculate columns max height
            CalculateMeasuredDataSize(width, markerSeriesHelper.maxBinVolume, markerSeriesHelper.dominantSide);
            // The ask and bid ratios fall back to 0 when the candle has no max or min time or the
            // maximum bin volume is zero.
            var binXRatio = width / markerSeriesHelper.maxBinVolume;
            var askdXRatio = (metadata.maxTime != 0) && (markerSeriesHelper.maxBinVolume != 0)
                ? binXRatio
                : 0d;
            var bidXRatio = (metadata.minTime != 0) && (markerSeriesHelper.maxBinVolume != 0)
                ? binXRatio
                : 0d;
            var totalXRatio = markerSeriesHelper.maxTotalVolume != 0 ? width / markerSeriesHelper.maxTotalVolume : 0d;
            var tickCoordinates = markerSeriesHelper.GetTickCoordinatesForCandle(metadata);
            var topOffset = (_barHeight / 2);
            // Index i selects the tick coordinate and the matching barTimes and barValues entries.
            for (int i = 0; i < tickCoordinates.Length; i++)
            {
                var point = tickCoordinates[i];
                _drawHistoBarStrategy.DrawHistoBar(renderContext, point, topOffset, width, xLeft, xRight,
                    metadata.barTimes[i], metadata.barValues[i], askdXRatio, bidXRatio, totalXRatio);
            }
        }

        private void CalculateBarHeight(MarketProfileSeriesHelper markerSeriesHelper)
        {
            float[] tickCoordinates = markerSeriesHelper.GetTickCoordinates();
            // Bar height is the pixel distance between the first two tick coordinates minus
            // VerticalBarSpacing, floored at 0; fewer than two ticks gives 0.
            _barHeight = tickCoordinates.Length > 1 ? tickCoordinates[0] - tickCoordinates[1] : 0d;
            _barHeight = Math.Max(_barHeight - _renderableSeries.VerticalBarSpacing, 0d);
        }

        private void CalculateMeasuredDataSize(double width, long widthValue, BidOrAsk bidOrAsk)
        {
            _measuredDataSize.Width = width < 0 ? 0 : width;
            _measuredDataSize.Height = _barHeight < 0 ? 0 : _barHeight;
            _askBar.BarScale = CalculateMaximumFontSize(_askBar.FontSize, _measuredDataSize.Height);
            _bidBar.BarScale = CalculateMaximumFontSize(_bidBar.FontSize, _measuredDataSize.Height);
            // The ask bar's text format is used only when ask is the dominant side and its text
            // scale is non-zero; otherwise the bid bar's is.
            HistogramBar histogramBar = bidOrAsk == BidOrAsk.Ask && _askBar.BarScale > 0f ? _askBar : _bidBar;
            var bar = histogramBar;
            var ratioStr = Math.Abs(widthValue).ToString(bar.TextFormatting, _cultureInfo);
            bool showValueText = bar.BarScale > 0f;
            if (showValueText)
            {
                var sizeOfValue = ratioStr.Measure(bar.BarScale);
                // Text must fit strictly inside the bar; if it does not, both scales are zeroed so
                // no bar shows value text.
                showValueText = sizeOfValue.Width < _measuredDataSize.Width && sizeOfValue.Height < _measuredDataSize.Height;
            }
            if (showValueText == false)
            {
                _bidBar.BarScale = _askBar.BarScale = 0f;
            }
        }

        /// <summary>
        /// Returns the configured font size unless a line of it would not fit the bar height, then
        /// shrinks to (height - 2) / lineSpacing with a 5 floor, e.g. lineSpacing 1.2, font 12,
        /// height 10 gives 8 / 1.2 ≈ 6.67, and height 6 gives 3.33, raised to 5.
        /// </summary>
        private float CalculateMaximumFontSize(double maximumHeight, double measuredHeight)
        {
            var result = (float)maximumHeight;
            if (maximumHeight * _lineSpacing >= measuredHeight)
            {
                measuredHeight -= 2d;
                result = (float)(measuredHeight / _lineSpacing);
                result = Math.Max(result, FONT_OFFSET);
            }

            return result;
        }
    }
}
