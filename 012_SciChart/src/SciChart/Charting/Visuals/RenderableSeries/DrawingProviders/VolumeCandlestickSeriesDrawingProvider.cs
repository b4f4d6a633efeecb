/*
 * Draws a volume-style candlestick series: each candle's body runs from the Y-zero line to the
 * close, with wicks to the high and low, and optional high/low text labels. OnDraw checks the
 * point series type, sets up up/down pens and brushes that live only for the draw call, and
 * derives an even candle width. DrawSeries then draws a zero line across the data range and loops
 * over the points, choosing up or down styling by the sign of the close. Palette providers may
 * override stroke and fill per point.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class VolumeCandlestickSeriesDrawingProvider : BaseDrawingProvider<FastVolumeCandlestickRenderableSeries>
    {
        private int _lastRenderedCandleIndex;
        private IPen2D _strokeUpPen;
        private IPen2D _strokeDownPen;
        private IBrush2D _fillUpBrush;
        private IBrush2D _fillDownBrush;

        public VolumeCandlestickSeriesDrawingProvider(FastVolumeCandlestickRenderableSeries renderableSeries) : base(renderableSeries)
        {
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            RenderableSeries.AssertPointSeriesType<OhlcPointSeries>("Cannot visualize DataSeries of type {0} using {1} - Expected Type={2}");

            // The pens and brushes are stored in fields so DrawSeries can read them. They are
            // disposed when this block ends, so they are only valid during this OnDraw call.
            using (var helper = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            using (_strokeUpPen = helper.GetPen(RenderableSeries.StrokeUp))
            using (_strokeDownPen = helper.GetPen(RenderableSeries.StrokeDown))
            using (_fillUpBrush = renderContext.CreateBrush(RenderableSeries.FillUp, RenderableSeries.Opacity, TextureMappingMode.PerPrimitive))
            using (_fillDownBrush = renderContext.CreateBrush(RenderableSeries.FillDown, RenderableSeries.Opacity, TextureMappingMode.PerPrimitive))
            {
                renderContext.SetPrimitivesCachingEnabled(true);
                // Absolute width in pixels from the width provider, truncated to int; without a
                // provider it is 0.
                RenderableSeries.LastCandleWidth = (int) (RenderableSeries.DataPointWidthProvider?.GetAbsoluteDataPointWidth(renderPassData.PointRange, renderPassData.XCoordinateCalculator) ?? 0);
                // Keeps the width only if it is even and greater than 1, otherwise subtracts one:
                // 10 stays 10, 9 becomes 8, 1 becomes 0. An even width splits evenly about the
                // centre X.
                RenderableSeries.LastCandleWidth = RenderableSeries.LastCandleWidth > 1 && RenderableSeries.LastCandleWidth % 2 == 0 ? RenderableSeries.LastCandleWidth : RenderableSeries.LastCandleWidth - 1;

                var pointSeries = renderPassData.PointSeries;
                var viewportSize = renderContext.ViewportSize;
                var end = pointSeries.Count;

                if (pointSeries.Count > 1)
                {
                    var xValues = pointSeries.XValues;
                    var minXValue = xValues[0];
                    var maxXValue = xValues[pointSeries.Count - 1];
                    var start = renderPassData.XCoordinateCalculator.GetCoordinate(minXValue).RoundToInt();
                    var maxCoord = renderPassData.XCoordinateCalculator.GetCoordinate(maxXValue).RoundToInt();
                    // Compares the first and last candle centres with the viewport edges; each one
                    // off-screen trims one from the end count.
                    var clipOverhang = start < 0;
                    var clipOverflow = maxCoord > viewportSize.Width;

                    end -= clipOverflow ? 1 : 0;
                    end -= clipOverhang ? 1 : 0;
                    _lastRenderedCandleIndex = end;
                }

                DrawSeries(renderContext, renderPassData,
                    RenderableSeries.PaletteProvider as IStrokePaletteProvider,
                    RenderableSeries.PaletteProvider as IFillPaletteProvider, helper
                );

                renderContext.SetPrimitivesCachingEnabled(false);
            }
        }

        private void DrawSeries(IRenderContext2D renderContext,
            IRenderPassData renderPassData,
            IStrokePaletteProvider strokePP,
            IFillPaletteProvider fillPP,
            IBrushPenFactory brushPenHelper)
        {
            bool isVerticalChart = renderPassData.IsVerticalChart;

            double angle = RenderableSeries.GetChartRotationAngle(renderPassData);

            OhlcPointSeries ohlcPointSeries = renderPassData.PointSeries as OhlcPointSeries;
            Values<int> idx = ohlcPointSeries.Indexes;
            Values<double> xs = ohlcPointSeries.XValues;
            Values<double> highs = ohlcPointSeries.HighValues;
            Values<double> lows = ohlcPointSeries.LowValues;
            Values<double> closes = ohlcPointSeries.YValues;

            int pointCount = ohlcPointSeries.Count;
            Size viewportSize = renderContext.ViewportSize;
            renderContext.SetPrimitivesCachingEnabled(false);
            ISeriesDrawingHelper provider = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);
            // Pixel position of Y = 0; candle bodies grow up or down from here.
            int yZero = renderPassData.YCoordinateCalculator.GetCoordinate(0).RoundToInt();

            // Works out to LastCandleWidth / DataPointWidth, the full slot per point. A 20 px
            // candle at DataPointWidth 0.8 gives 25 px.
            double candleSpacing = RenderableSeries.LastCandleWidth / (RenderableSeries.DataPointWidth * 100d) * 100d;
            // Half the gap around the body; with the numbers above, (25 - 20) / 2 = 2.5 px, used
            // to centre labels across the slot rather than the body.
            double lastHalfCandleWidth = (candleSpacing - RenderableSeries.LastCandleWidth) / 2d;

            bool hasMetadata = RenderableSeries.DataSeries.HasMetadata;
            IList<IPointMetadata> metadata = RenderableSeries.DataSeries.Metadata;

            Color foreground = RenderableSeries.Foreground;
            // Text colour keeps the series opacity by scaling the alpha channel.
            foreground.A = (byte)(foreground.A * RenderableSeries.Opacity);

            var sampleTextSize = renderContext.MeasureText(StringResources.GetString(59427), RenderableSeries.FontSize, RenderableSeries.FontFamily, RenderableSeries.FontWeight, RenderableSeries.FontStyle);
            // A sample string is measured once; labels are only tried when the slot is at least as
            // wide as it.
            bool canDrawLabels = candleSpacing >= sampleTextSize.Width;

            if (pointCount > 1)
            {
                using (var zeroLinePen = RenderContextExtensions.GetStyledPen(renderContext, RenderableSeries.ZeroLine, false))
                {
                    var start = renderPassData.XCoordinateCalculator.GetCoordinate(xs[0]).RoundToInt();
                    var end = renderPassData.XCoordinateCalculator.GetCoordinate(xs[pointCount - 1]).RoundToInt();
                    renderContext.DrawLine(zeroLinePen,
                        new Point(start, yZero),
                        new Point(end, yZero));
                }
            }

            for (int i = 0; i < pointCount; ++i)
            {
                int x = renderPassData.XCoordinateCalculator.GetCoordinate(xs[i]).RoundToInt();

                // Candles whose centre falls outside the viewport horizontally are skipped,
                // including partly visible edge candles.
                if (x < 0 || x > viewportSize.Width) continue;

                double highCoord = renderPassData.YCoordinateCalculator.GetCoordinate(highs[i]);
                double lowCoord = renderPassData.YCoordinateCalculator.GetCoordinate(lows[i]);
                double closeCoord = renderPassData.YCoordinateCalculator.GetCoordinate(closes[i]);

                // Any NaN among high, low or close skips the whole candle.
                if (highCoord.IsNaN() || closeCoord.IsNaN() || lowCoord.IsNaN() ) continue;


                int left = (x - RenderableSeries.LastCandleWidth * 0.5).RoundToInt();
                int right = (x + RenderableSeries.LastCandleWidth * 0.5).RoundToInt();

                double adjLeft = left - lastHalfCandleWidth;
                // Direction comes from the sign of the close value, not from comparison with an
                // open.
                bool upCandle = closes[i] >= 0;

                var strokePen = upCandle ? _strokeUpPen : _strokeDownPen;
                var fillBrush = upCandle ? _fillUpBrush : _fillDownBrush;

                int index = idx[i];
                IPointMetadata pointMetadata = hasMetadata ? metadata[index] : null;
                if (strokePP != null)
                {
                    var strokeColor = strokePP.OverrideStrokeColor(RenderableSeries, index, pointMetadata);
                    // A palette stroke colour replaces the up/down pen for this point only.
                    strokePen = strokeColor.HasValue ? brushPenHelper.CreatePen(new Color?(strokeColor.Value)) : strokePen;
                }

                IBrush2D overrideFillBrush = null;
                if (fillPP != null)
                {
                    var fillColor = fillPP.OverrideFillBrush(RenderableSeries, index, pointMetadata);
                    // A palette fill brush is made for this point only and disposed at the end of
                    // the iteration.
                    overrideFillBrush = fillColor != null ? renderContext.CreateBrush(fillColor, RenderableSeries.Opacity, TextureMappingMode.PerPrimitive) : null;
                    fillBrush = overrideFillBrush ?? fillBrush;
                }

                // Body height is the distance from zero to close. With yZero 200: close at 150
                // (up) gives top 150, bottom 200; close at 260 (down) gives top 200, bottom 260.
                double anchorValue = Math.Abs(closeCoord - yZero);
                double topPosition = upCandle ? yZero - anchorValue : yZero;
                double bottomPosition = topPosition + anchorValue;
                // A wick is drawn only when its coordinate is not exactly 0; the high wick joins
                // the body top.
                if (!highCoord.Equals(0))
                {
                    provider.DrawLine(PathGeometryHelper.SwapPointXY(new Point(x, highCoord), isVerticalChart), PathGeometryHelper.SwapPointXY(new Point(x, topPosition), isVerticalChart), strokePen);

                    if (canDrawLabels)
                    {
                        var high = highs[i];
                        var formattedHighTextAnnotation = high.ToString(RenderableSeries.TextFormatting, CultureInfo.CurrentUICulture);
                        var highTextSize = renderContext.MeasureText(formattedHighTextAnnotation, RenderableSeries.FontSize, RenderableSeries.FontFamily, RenderableSeries.FontWeight, RenderableSeries.FontStyle);
                        // Text must fit within the slot; it is centred in it and placed above the
                        // high by its height plus VerticalBarSpacing.
                        if (highTextSize.Width < candleSpacing)
                        {
                            var textStart = new Point
                            {
                                X = adjLeft + (candleSpacing - highTextSize.Width) / 2d,
                                Y = highCoord - highTextSize.Height - RenderableSeries.VerticalBarSpacing
                            };
                            renderContext.DrawText(textStart, formattedHighTextAnnotation, RenderableSeries.FontSize, RenderableSeries.FontFamily, RenderableSeries.FontWeight, RenderableSeries.FontStyle, foreground);
                        }
                    }
                }

                // The low wick joins the body bottom, and its label sits VerticalBarSpacing below
                // the low.
                if (!lowCoord.Equals(0))
                {
                    provider.DrawLine(PathGeometryHelper.SwapPointXY(new Point(x, bottomPosition), isVerticalChart), PathGeometryHelper.SwapPointXY(new Point(x, lowCoord), isVerticalChart), strokePen);

                    if (canDrawLabels)
                    {
                        var low = lows[i];
                        var formattedLowTextAnnotation = low.ToString(RenderableSeries.TextFormatting, CultureInfo.CurrentUICulture);
                        var lowTextSize = renderContext.MeasureText(formattedLowTextAnnotation, RenderableSeries.FontSize, RenderableSeries.FontFamily, RenderableSeries.FontWeight, RenderableSeries.FontStyle);
                        if (lowTextSize.Width < candleSpacing)
                        {
                            var textPosition = new Point
                            {
                                X = adjLeft + (candleSpacing - lowTextSize.Width) / 2d,
                                Y = lowCoord + RenderableSeries.VerticalBarSpacing
                            };
                            renderContext.DrawText(textPosition, formattedLowTextAnnotation, RenderableSeries.FontSize, RenderableSeries.FontFamily, RenderableSeries.FontWeight, RenderableSeries.FontStyle, foreground);
                        }
                    }
                }

                // The body spans the rounded left and right edges around x, with the corners
                // swapped for vertical charts.
                var bodyStart = PathGeometryHelper.SwapPointXY(new Point(left, topPosition), isVerticalChart);
                var bodyEnd = PathGeometryHelper.SwapPointXY(new Point(right, bottomPosition), isVerticalChart);

                provider.DrawBox(bodyStart, bodyEnd, fillBrush, strokePen, angle);
                // Only the per-point override brush is disposed here; the shared up/down brushes
                // belong to OnDraw's using block.
                overrideFillBrush?.Dispose();
            }
        }
    }
}
