using System;
using System.Windows;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Draws a <see cref="FastMarketProfileRenderableSeries"/>: at each price level, the bid and
    /// then the ask volume that its MarketProfileSeriesHelper summed over the visible candles, as
    /// bars from the left of the viewport; the level with the most volume is MarketProfileWidth
    /// percent of the viewport wide.
    /// </summary>
    public class MarketProfileSeriesDrawingProvider : BaseDrawingProvider<FastMarketProfileRenderableSeries>
    {
        public MarketProfileSeriesDrawingProvider(FastMarketProfileRenderableSeries renderableSeries) : base(renderableSeries)
        {
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var series = RenderableSeries;
            var helper = series.MarketProfileSeriesHelper;
            var volumes = helper.binVolumes;
            // The helper sums the levels of the pass (see MarketProfileSeriesHelper.UpdateProfile);
            // without volume there is nothing to draw.
            if (volumes == null || helper.previousBinTotal == 0)
            {
                return;
            }

            var levels = helper.GetTickCoordinates();
            var isVertical = renderPassData.IsVerticalChart;
            var size = renderContext.ViewportSize;
            var widthPerVolume = (isVertical ? size.Height : size.Width) * series.MarketProfileWidth / 100d / helper.previousBinTotal;
            // Each bar fills the band between neighbouring levels, less VerticalBarOffset.
            var levelSpacing = levels.Length > 1 ? Math.Abs(levels[0] - levels[1]) : 0d;
            var halfHeight = Math.Max(levelSpacing - series.VerticalBarOffset, 0d) / 2d;
            var drawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);

            using (var bidPen = renderContext.GetStyledPen(series.BidLine, series.AntiAliasing))
            using (var askPen = renderContext.GetStyledPen(series.AskLine, series.AntiAliasing))
            using (var bidFill = renderContext.CreateBrush(series.FillBid, series.Opacity, TextureMappingMode.PerPrimitive))
            using (var askFill = renderContext.CreateBrush(series.FillAsk, series.Opacity, TextureMappingMode.PerPrimitive))
            {
                for (var i = 0; i < levels.Length; i++)
                {
                    var bidRight = volumes[i, 1] * widthPerVolume;
                    var askRight = bidRight + volumes[i, 0] * widthPerVolume;
                    DrawBar(drawingHelper, 0d, bidRight, levels[i], halfHeight, bidFill, bidPen, isVertical);
                    DrawBar(drawingHelper, bidRight, askRight, levels[i], halfHeight, askFill, askPen, isVertical);
                }
            }
        }

        private static void DrawBar(ISeriesDrawingHelper drawingHelper, double left, double right, double level, double halfHeight, IBrush2D fill, IPen2D stroke, bool isVertical)
        {
            if (right <= left)
            {
                return;
            }

            var topLeft = PathGeometryHelper.SwapPointXY(new Point(left, level - halfHeight), isVertical);
            var bottomRight = PathGeometryHelper.SwapPointXY(new Point(right, level + halfHeight), isVertical);
            drawingHelper.DrawBox(topLeft, bottomRight, fill, stroke, 0d);
        }
    }
}
