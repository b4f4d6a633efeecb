/*
 * Draws a heatmap whose cells have unequal widths and heights by turning the data series' per-cell
 * X and Y sizes into pixel edge positions that the base heatmap provider reads. The texture,
 * rectangle and label paths each first call FillOffsets on the unclipped heatmap rect. That fills
 * _horOffsets and _verOffsets with the far edge of each visible cell, measured from the clipped
 * rect's origin, and stores that origin. The texture path then paints each pixel with the colour
 * of the cell whose edges enclose it. The rect and label paths get viewport edges through
 * GetHorizontalOffset and GetVerticalOffset.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    using System.Windows;

    using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Charting.Visuals.PaletteProviders;
    using SciChart.Core;
    using SciChart.Core.Extensions;
    using SciChart.Drawing.Common;

    public class NonUniformHeatmapSeriesDrawingProvider : BaseHeatmapDrawingProvider<FastNonUniformHeatmapRenderableSeries>
    {
        /// <summary>
        /// Far edge of each visible cell along that axis, relative to the clipped origin. Rebuilt
        /// by every FillOffsets call and read by index of cell.
        /// </summary>
        double[] _horOffsets;
        double[] _verOffsets;
        private double _sciChartVerOffset;
        private double _sciChartHorOffset;

        public NonUniformHeatmapSeriesDrawingProvider(FastNonUniformHeatmapRenderableSeries renderableSeries)
             : base(renderableSeries)
        {
        }

        protected override void DrawHeatmapAsTexture(IRenderContext2D renderContext, Rect heatmapRect)
        {
            var viewportSize = renderContext.ViewportSize;

            // Clip the rect to the viewport: a rect from -10 to 300 in a 250-wide viewport gives
            // horMin 0, horMax 250 and a 250-pixel texture width.
            var horMin  = heatmapRect.Left < 0 ? 0 : heatmapRect.Left;

            var vertMin = heatmapRect.Top < 0 ? 0 : heatmapRect.Top;

            double horMax = heatmapRect.Right > viewportSize.Width ? viewportSize.Width : heatmapRect.Right;

            double vertMax = heatmapRect.Bottom > viewportSize.Height ? viewportSize.Height : heatmapRect.Bottom;

            var horCount = (int)(horMax - horMin).RoundOff();
            var vertCount = (int)(vertMax - vertMin).RoundOff();

            if(horCount<=0 || vertCount <=0)
                 return;

            // The offsets are built against the whole rect, so cells cut by the viewport edges keep
            // their size and position; only the texture takes the clipped rect.
            FillOffsets(heatmapRect);

            // The texture covers only the clipped pixels, sized to the rounded counts so one
            // colour entry matches one pixel.
            heatmapRect = new Rect(horMin, vertMin, horCount, vertCount);

            base.DrawHeatmapAsTexture(renderContext, heatmapRect,horCount,vertCount,false);
        }

        void FillOffsets(Rect heatmapRect)
        {
            var heatmapDataSeries = RenderableSeries.DataSeries as INonUniformHeatmapDataSeries;

            var horMin = heatmapRect.Left;

            // How far the rect sticks out left of or above the viewport, passed negated so the
            // first edges start before the clipped origin.
            double horOffset = horMin < 0 ? -horMin : 0;
            double vertOffset = heatmapRect.Top < 0 ? -heatmapRect.Top : 0;


            // For a vertical heatmap the data's Y sizes run across the screen, so the two arrays
            // swap roles.
            var xOffsets = _isVertical ? heatmapDataSeries.YOffsets : heatmapDataSeries.XOffsets;
            var yOffsets = _isVertical ? heatmapDataSeries.XOffsets : heatmapDataSeries.YOffsets;

            _horOffsets = FillOffsets(xOffsets, heatmapRect.Width, _horStartInd, _horCellCount, _horInc, -horOffset);
            _verOffsets = FillOffsets(yOffsets, heatmapRect.Height, _vertStartInd, _vertCellCount, _vertInc, -vertOffset);

            _sciChartHorOffset = heatmapRect.Left < 0 ?  0 : heatmapRect.Left;
            _sciChartVerOffset = heatmapRect.Top < 0 ? 0 : heatmapRect.Top;
        }

        //Fills horizontal or vertical offset array taking into accoundt currently visible part
        private double[] FillOffsets(double[] rawOffsets, double rectLen, int offsetsStartInd, int offsetsCount, int offsetsInc, double visibleRangeOffset)
        {
             var totalLen = 0d;

             var i = offsetsStartInd;

             // With a category or index X axis, every cell is given the same size on both axes and
             // the raw sizes are ignored.
             int mainFillDirection = RenderableSeries.XAxis is ICategoryAxis || RenderableSeries.XAxis is IIndexAxis ? 1 : 0;

             var cellCount = 0;

             while (cellCount < offsetsCount)
             {
                totalLen += rawOffsets[i];
                i += offsetsInc;
                cellCount++;
             }

            var lenCoeff = 1 / totalLen;

            var offsets = new double[offsetsCount];

            var pos = visibleRangeOffset;

            i = 0;

            double coeff;

            // Each entry is the running far edge of cell i; raw sizes 1, 2, 1 with rectLen 100 and
            // visibleRangeOffset -10 give totalLen 4 and edges 15, 65, 90, or about 23.3, 56.7, 90
            // when all cells get equal size.
            while (i < offsetsCount - 1)
            {
                var ind = i * offsetsInc + offsetsStartInd;

                coeff = (mainFillDirection == 1) ? rectLen / offsetsCount : rawOffsets[ind] * lenCoeff * rectLen;

                pos += coeff;

                offsets[i] = pos;

                i++;
            }

            // The last edge is set directly rather than summed, so rounding in the running total
            // can't leave it short of or past the rect end.
            offsets[offsetsCount - 1] = rectLen + visibleRangeOffset; 

            return offsets;
        }

        
        /// <summary>
        /// Walks the cell edges in step with the pixels: v and r are the current vertical and
        /// horizontal cell, and a cell's data index is its start index plus the cell number times
        /// the increment.
        /// </summary>
        protected override void GetColorDataForTexture(int xStartInd, int textureWidth, int xInc, int yStartInd, int textureHeight, int yInc)
        {
            var paletteProvider = RenderableSeries.PaletteProvider as IHeatmapPaletteProvider;

            var series = RenderableSeries.DataSeries as IArrayHeatmapDataSeries;

            var colorMap = RenderableSeries.ColorMap;

            int v = 0;    // current cell vertical index

            var currectCellTop = _verOffsets[v];

            // Colours of the cells in the current cell row; once its first pixel row is done, the
            // flag is set and later pixel rows copy from here instead of calling GetColor.
            int[] vertColorsCache = new int[_horCellCount];

            bool hasExclusivePalletteCash = false;

            var opacity = RenderableSeries.Opacity;

            int xInd = xStartInd;

            int yInd = yStartInd;

            for (int h = 0; h < textureHeight; h++)
            {
                int r = 0;    // current cell horizontal index

                double sciChartCurrectCellLeft = _horOffsets[r];

                // Pixel row h has passed the far edge of cell v, so move to the next cell row and
                // clear the flag so its colours are recomputed.
                if (h > currectCellTop)
                {
                    hasExclusivePalletteCash = false;

                    v++;

                    currectCellTop = _verOffsets[v];

                    // the pixel row lies beyond the next cell too, retry it with the following one
                    if (h - currectCellTop > double.Epsilon && (int)currectCellTop + 1 == h)
                    {
                        h--;
                        continue;
                    }
                }

                int currentColor;

                if (hasExclusivePalletteCash)
                    currentColor = vertColorsCache[r];
                else
                {
                    xInd = xStartInd + r * xInc;

                    yInd = yStartInd + v * yInc;

                    currentColor = GetColor(series, yInd, xInd, colorMap, paletteProvider, opacity);

                    vertColorsCache[r] = currentColor;
                }

                for (int stop = 0; stop < textureWidth; stop++)
                {
                    // Pixel column passed cell r's far edge: step to the next cell and take its
                    // colour from the cache or the data.
                    if (stop > sciChartCurrectCellLeft)
                    {
                        r++;

                        sciChartCurrectCellLeft = _horOffsets[r];

                        // the pixel lies beyond the next cell too, retry it with the following one
                        if (stop - sciChartCurrectCellLeft > double.Epsilon && (int)sciChartCurrectCellLeft + 1 == stop)
                        {
                            stop--;
                            continue;
                        }

                        if (hasExclusivePalletteCash)
                            currentColor = vertColorsCache[r];
                        else
                        {
                            xInd = xStartInd + r * xInc;
                            currentColor = GetColor(series, yInd, xInd, colorMap, paletteProvider, opacity);
                            vertColorsCache[r] = currentColor;
                        }
                    }

                    _colorData[h * textureWidth + stop] = currentColor;
                }

                hasExclusivePalletteCash = true;
            }
        }

        protected override void DrawHeatmapAsRects(IRenderContext2D renderContext, Rect heatmapRect)
        {
            // Rects and labels are placed from the same offsets, so they are rebuilt for this rect
            // before the base draws.
            FillOffsets(heatmapRect);

            base.DrawHeatmapAsRects(renderContext, heatmapRect);
        }

        protected override void DrawHeatmapLabels(IRenderContext2D renderContext, Rect heatmapRect)
        {
            FillOffsets(heatmapRect);

            base.DrawHeatmapLabels(renderContext, heatmapRect);
        }

        /// <summary>
        /// Viewport edge of cell xInd: offsets 25, 75, 100 for a rect starting at 20 become 45, 95,
        /// 120.
        /// </summary>
        protected override double GetHorizontalOffset(int xInd)
        {
            return _horOffsets[xInd] + _sciChartHorOffset;
        }

        protected override double GetVerticalOffset(int yInd)
        {
            return _verOffsets[yInd] + _sciChartVerOffset;
        }
        
    }
}
