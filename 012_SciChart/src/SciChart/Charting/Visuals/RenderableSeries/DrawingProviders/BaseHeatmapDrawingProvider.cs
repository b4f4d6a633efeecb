/*
 * Draws a 2D array heatmap series in one of two ways: as one stretched texture, or as one filled
 * rectangle per cell on a fallback render context. It can also centre value labels in the cells.
 * OnDraw is the entry point: it turns the visible axis ranges into cell index ranges and a pixel
 * rectangle. It then stores shared fields: the z-value snapshot, and the first cell index, step
 * and cell count for each screen direction. The texture, rectangle and label paths read these
 * fields, so OnDraw must set them first. Subclasses supply the cell edges in pixels and the
 * texture's colour data, while the base walks cells from the top left, swaps axes for vertical
 * charts and gets each cell's colour from the colour map and an optional palette provider.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Keeps the texture and its colour buffer between draws, and makes them again only when the
    /// cell count, texture size or render context type changes.
    /// </summary>
    public abstract class BaseHeatmapDrawingProvider<TRenderableSeries> : BaseDrawingProvider<TRenderableSeries>
        where TRenderableSeries : IHeatmapRenderableSeries
    {
        private ITexture2D _texture;
        /// <summary>
        /// -1 matches no real width × height, so the first texture draw always allocates
        /// _colorData.
        /// </summary>
        private int _textureCellCount = -1;
        protected int[] _colorData;
        /// <summary>
        /// Snapshot of the series' z values, indexed [vertical, horizontal] in data order; OnDraw
        /// takes it again on each draw that gets past the visibility check.
        /// </summary>
        protected double[,] _zValues;

        /// <summary>
        /// Data index of the top-left cell along the screen's horizontal direction, the step
        /// between adjacent screen columns (+1 or -1), and how many columns are drawn; the vertical
        /// fields below mean the same for rows.
        /// </summary>
        protected int _horStartInd;
        protected int _horCellCount;
        protected int _horInc;

        protected int _vertStartInd;
        protected int _vertCellCount;
        protected int _vertInc;

        /// <summary>
        /// True when the chart is vertical; GetColor and GetCellZValue then swap the indices they
        /// receive back into data order.
        /// </summary>
        protected bool _isVertical;

        protected BaseHeatmapDrawingProvider(TRenderableSeries renderableSeries) : base(renderableSeries)
        {
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            // The colour map is rebuilt with the current opacity on every draw, before any early
            // return.
            RenderableSeries.ColorMap.InitializeColorMap(RenderableSeries.Opacity);

            var series = RenderableSeries;
            var heatmapDataSeries = (IArrayHeatmapDataSeries)series.DataSeries;

            _isVertical = renderPassData.IsVerticalChart;

            var xIndexRange = heatmapDataSeries.GetXIndicesRange(RenderableSeries.XAxis.VisibleRange);
            var yIndexRange = heatmapDataSeries.GetYIndicesRange(RenderableSeries.YAxis.VisibleRange);

            // Each index range is widened by one, so the value at the new Max gives the far edge
            // of the last cell rather than its start.
            xIndexRange.Max += 1;
            yIndexRange.Max += 1;

            var xLeftData = heatmapDataSeries.GetXValueAsDouble(xIndexRange.Min);
            var xRightData = heatmapDataSeries.GetXValueAsDouble(xIndexRange.Max);
            var yTopData = heatmapDataSeries.GetYValueAsDouble(yIndexRange.Min);
            var yBottomData = heatmapDataSeries.GetYValueAsDouble(yIndexRange.Max);

            var left = renderPassData.XCoordinateCalculator.GetCoordinate(xLeftData);
            var right = renderPassData.XCoordinateCalculator.GetCoordinate(xRightData);
            var top = renderPassData.YCoordinateCalculator.GetCoordinate(yTopData);
            var bottom = renderPassData.YCoordinateCalculator.GetCoordinate(yBottomData);

            // Axes can run either way, so the corners are sorted to make left <= right and top <=
            // bottom.
            if (right < left)
            {
                ValueSwapper.Swap(ref left, ref right);
            }

            if (bottom < top)
            {
                ValueSwapper.Swap(ref top, ref bottom);
            }

            // On a vertical chart X data runs along screen y and Y data along screen x, so the
            // sorted pairs are exchanged.
            if (_isVertical)
            {
                ValueSwapper.Swap(ref left, ref top);
                ValueSwapper.Swap(ref right, ref bottom);
            }

            var width = right - left;
            var height = bottom - top;

            var size = renderContext.ViewportSize;
            var empty = width <= 0 || height <= 0;
            // Nothing is drawn, and _zValues keeps its previous snapshot, when the rectangle has
            // no area or lies wholly outside the viewport.
            if (left > size.Width || top > size.Height || right < 0 || bottom < 0 || empty)
            {
                return;
            }

            _zValues = heatmapDataSeries.GetZValuesAsDoubles();

            var isXFlipped = renderPassData.XCoordinateCalculator.HasFlippedCoordinates;
            var isYFlipped = renderPassData.YCoordinateCalculator.HasFlippedCoordinates;

            var horRange = xIndexRange;
            var vertRange = yIndexRange;

            var isHorFlipped = isXFlipped;
            var isVertFlipped = isYFlipped;

            // start index is set to top left
            _horStartInd = isHorFlipped ? horRange.Max - 1 : horRange.Min;
            _vertStartInd = isVertFlipped ? vertRange.Min : vertRange.Max - 1;

            // Screen rows go downward, so unflipped rows start at the highest Y index and step -1.
            // With Y indices 0..3 (Max 4 after widening), rows visit 3, 2, 1, 0; unflipped columns
            // start at Min and step +1.
            _horInc = isXFlipped ? -1 : 1;
            _vertInc = isYFlipped ? 1 : -1;

            // On vertical charts, screen columns walk Y data and rows walk X data, so steps, flips
            // and ranges trade places and the start indices are worked out again from the swapped
            // ranges.
            if (_isVertical)
            {
                ValueSwapper.Swap(ref _horInc, ref _vertInc);

                isHorFlipped = isYFlipped;
                isVertFlipped = isXFlipped;

                horRange = yIndexRange;
                vertRange = xIndexRange;

                _horStartInd = isHorFlipped ? horRange.Min : horRange.Max - 1;
                _vertStartInd = isVertFlipped ? vertRange.Max - 1 : vertRange.Min;
            }

            _horCellCount = horRange.Diff;
            _vertCellCount = vertRange.Diff;

            var rect = new Rect(left, top, width, height);
            // Fallback contexts get one rectangle per cell; every other context gets a single
            // texture stretched over rect.
            if (IsFallbackRenderContext(renderContext))
            {
                DrawHeatmapAsRects(renderContext, rect);
            }
            else
            {
                DrawHeatmapAsTexture(renderContext, rect);
            }

            // Labels are drawn last so they sit on top of the cells.
            if (RenderableSeries.DrawTextInCell)
            {
                DrawHeatmapLabels(renderContext, rect);
            }
        }

        protected abstract void DrawHeatmapAsTexture(IRenderContext2D renderContext, Rect heatmapRect);

        /// <summary>
        /// Texture path shared by subclasses. It fills _colorData through GetColorDataForTexture
        /// using the start, step and count fields OnDraw set, then uploads the buffer and stretches
        /// the texture over destinationRect.
        /// </summary>
        protected virtual void DrawHeatmapAsTexture(IRenderContext2D renderContext, Rect destinationRect, int textureWidth, int textureHeight, bool isUniform)
        {
            var currentTextureCellCount = textureWidth * textureHeight;
            // The buffer is reallocated only when width × height changes, so a 10×20 texture drawn
            // after a 20×10 one reuses it.
            if (currentTextureCellCount != _textureCellCount)
            {
                _textureCellCount = currentTextureCellCount;
                _colorData = new int[_textureCellCount];
            }

            GetColorDataForTexture(_horStartInd, textureWidth, _horInc, _vertStartInd, textureHeight, _vertInc);

            bool resizeTexture;
            // A new texture is needed when none exists, when its size differs, or when it was made
            // by a render context of another type.
            if (_texture == null || _texture.Width != textureWidth || _texture.Height != textureHeight ||
                !renderContext.IsCompatibleType<ITexture2D>(_texture))
            {
                resizeTexture = true;
            }
            else
            {
                resizeTexture = false;
            }

            // The factory disposes the old texture before creating one at the new size.
            _texture = ResourceHelper.RecreateIf(_texture, resizeTexture, () =>
            {
                _texture.SafeDispose();
                return GetTexture(renderContext, textureWidth, textureHeight);
            });

            _texture.SetData(_colorData);

            // UseLinearTextureFiltering chooses blended scaling between cells; otherwise point
            // filtering gives hard cell edges.
            renderContext.DrawTexture(_texture, destinationRect, RenderableSeries.UseLinearTextureFiltering ? TextureFiltering.Linear : TextureFiltering.Point, isUniform);
        }

        protected abstract void GetColorDataForTexture(int xStartInd, int textureWidth, int xInc, int yStartInd, int textureHeight, int yInc);

        protected ITexture2D GetTexture(IRenderContext2D renderContext, int textureWidth, int textureHeight, TextureFormats textureFormat = TextureFormats.Bgra8)
        {
            return renderContext.CreateTexture(textureWidth, textureHeight, textureFormat);
        }

        /// <summary>
        /// Visits every drawn cell in screen order, top row first and left to right within each
        /// row. For each cell it passes the vertical and horizontal data indices and the pixel
        /// rectangle to action.
        /// </summary>
        private void FetchHeatmapCells(Rect rect, Action<int, int, Rect> action)
        {
            var top = (int)rect.Top;
            for (int zInd = 0; zInd < _vertCellCount; zInd++)
            {
                var left = (int)rect.Left;
                // Subclass offsets take the loop counter, not the data index, and return the far
                // edge of that row or column; coordinates are truncated to whole pixels.
                var bottom = (int)GetVerticalOffset(zInd);
                var h = Math.Abs(bottom - top);
                var zIndex = _vertStartInd + zInd * _vertInc;
                for (int xInd = 0; xInd < _horCellCount; xInd++)
                {
                    var xIndex = _horStartInd + xInd * _horInc;

                    var right = (int)GetHorizontalOffset(xInd);
                    var w = Math.Abs(right - left);
                    var cell = new Rect(left, top, w, h);

                    action(zIndex, xIndex, cell);

                    // Each cell starts one pixel before the previous one ended, so neighbours
                    // overlap by a pixel and leave no gap; rows do the same below.
                    left = right - 1;
                }

                top = bottom - 1;
            }
        }

        protected abstract double GetHorizontalOffset(int xInd);

        protected abstract double GetVerticalOffset(int yInd);

        /// <summary>
        /// Writes each cell's formatted z value centred in the cell, but only when the text fits
        /// inside it.
        /// </summary>
        protected virtual void DrawHeatmapLabels(IRenderContext2D renderContext, Rect heatmapRect)
        {
            var renderableSeries = RenderableSeries;
            var textColor = renderableSeries.TextColor;
            var alternateTextColor = renderableSeries.AlternateTextColor;
            var opacity = renderableSeries.Opacity;
            // Text alpha is scaled by the series opacity and truncated: A = 255 at opacity 0.5
            // gives 127.
            textColor.A = (byte)(textColor.A * opacity);
            alternateTextColor.A = (byte)(alternateTextColor.A * opacity);
            var fontSize = (float)renderableSeries.FontSize;
            var fontFamily = renderableSeries.FontFamily;
            var fontWeight = renderableSeries.FontWeight;
            var fontStyle = renderableSeries.FontStyle;
            var paletteProvider = renderableSeries.PaletteProvider as IHeatmapPaletteProvider;
            var heatmapDataSeries = renderableSeries.DataSeries as IArrayHeatmapDataSeries;
            var colorMap = renderableSeries.ColorMap;

            FetchHeatmapCells(heatmapRect, (zInd, xInd, cellRect) =>
            {
                double zValue = GetCellZValue(zInd, xInd);
                // NaN marks a missing value or a cell outside the snapshot; such cells get no
                // label.
                if (double.IsNaN(zValue))
                {
                    return;
                }

                var cellTextColor = textColor;
                if (RenderableSeries.UseAlternateTextColor)
                {
                    Color cellColor = GetColor(heatmapDataSeries, zValue, zInd, xInd, colorMap, paletteProvider, opacity).ToColor();
                    // Weighted brightness picks the alternate colour for light cells: white scores
                    // 255 > 128 and gets AlternateTextColor, black scores 0 and keeps TextColor.
                    cellTextColor = cellColor.R * 0.299 + cellColor.G * 0.587 + cellColor.B * 0.114 > 128 ? alternateTextColor : textColor;
                }

                var text = RenderableSeries.FormatDataValue(zValue, xInd, zInd);

                var textSize = renderContext.MeasureText(text, fontSize, fontFamily, fontWeight, fontStyle);

                // Text that would touch or pass the cell edges is skipped rather than clipped.
                if (textSize.Width >= cellRect.Width || textSize.Height >= cellRect.Height)
                {
                    return;
                }

                var textPt = new Point();
                textPt.X = cellRect.Left + (cellRect.Width - textSize.Width) / 2d;
                textPt.Y = cellRect.Top + (cellRect.Height - textSize.Height) / 2d;

                renderContext.DrawText(textPt, text, fontSize, fontFamily, fontWeight, fontStyle, cellTextColor);
            });
        }

        /// <summary>
        /// Fallback drawing: a brush is created and a rectangle filled for every cell.
        /// </summary>
        protected virtual void DrawHeatmapAsRects(IRenderContext2D renderContext, Rect heatmapRect)
        {
            var heatmapDataSeries = RenderableSeries.DataSeries as IArrayHeatmapDataSeries;
            var colorMap = RenderableSeries.ColorMap;
            var paletteProvider = RenderableSeries.PaletteProvider as IHeatmapPaletteProvider;
            var opacity = RenderableSeries.Opacity;

            FetchHeatmapCells(heatmapRect, (zInd, xInd, cellRect) =>
            {
                var color = GetColor(heatmapDataSeries, zInd, xInd, colorMap, paletteProvider, opacity);
                renderContext.FillRectangle(renderContext.CreateBrush(color.ToColor()), cellRect.TopLeft, cellRect.BottomRight);
            });
        }

        /// <summary>
        /// Finds the colour of the cell at screen-walk indices; on vertical charts it first swaps
        /// them back to data order.
        /// </summary>
        protected int GetColor(IHeatmapDataSeries heatmapDataSeries, int yInd, int xInd,
            HeatmapColorPalette colorPalette, IHeatmapPaletteProvider pp, double opacity)
        {
            var horInd = xInd;
            var verInd = yInd;
            if (_isVertical)
            {
                ValueSwapper.Swap(ref horInd, ref verInd);
            }

            int rows = _zValues.GetLength(1);
            int cols;
            // Dimension 1 of _zValues bounds the horizontal index and dimension 0 the vertical
            // one; an index past either bound gives a transparent cell.
            if (horInd >= rows || verInd >= (cols = _zValues.GetLength(0)))
            {
                return Colors.Transparent.ToInt();
            }

            var zValue = _zValues[verInd, horInd];
            return GetColor(heatmapDataSeries, zValue, verInd, horInd, colorPalette, pp, opacity);
        }

        /// <summary>
        /// Starts from the colour map's colour for zValue. A palette provider may replace it, and
        /// it receives the cell's metadata when the series has any.
        /// </summary>
        protected int GetColor(IHeatmapDataSeries heatmapDataSeries, double zValue, int yIndex, int xIndex,
            HeatmapColorPalette colorPalette, IHeatmapPaletteProvider pp, double opacity)
        {
            var color = colorPalette.GetColor(zValue);
            if (pp != null)
            {
                var pointMetadata = heatmapDataSeries.HasMetadata ? heatmapDataSeries.Metadata[yIndex, xIndex] : null;
                var paletteColor = pp.OverrideCellColor(RenderableSeries, xIndex, yIndex, zValue, color.ToColor(), pointMetadata);
                if (paletteColor != null)
                {
                    // An overriding colour takes the series opacity, as the colour map's colours
                    // do.
                    color = ColorLookupTable.ScaleAlpha(paletteColor.Value.ToInt(), opacity);
                }
            }

            return color;
        }

        /// <summary>
        /// Uses the same index swap and bounds check as GetColor, but returns the raw z value, or
        /// NaN past the array bounds so callers skip the cell.
        /// </summary>
        internal double GetCellZValue(int yInd, int xInd)
        {
            var horInd = xInd;
            var verInd = yInd;
            if (_isVertical)
            {
                ValueSwapper.Swap(ref horInd, ref verInd);
            }

            int rows = _zValues.GetLength(1);
            int cols;
            if (horInd >= rows || verInd >= (cols = _zValues.GetLength(0)))
            {
                return double.NaN;
            }

            return _zValues[verInd, horInd];
        }

        /// <summary>
        /// OnDraw uses this to choose the rectangle path over the texture path.
        /// </summary>
        private bool IsFallbackRenderContext(IRenderContext2D renderContext)
        {
            // Checks whether the render context implements the fallback interface.
            return renderContext is IFallbackRenderContext;
        }
    }
}
