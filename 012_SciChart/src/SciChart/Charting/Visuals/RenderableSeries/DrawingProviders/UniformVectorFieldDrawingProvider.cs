/*
 * Draws a regularly gridded vector field as arrows. OnDraw rejects empty or non-grid data, then,
 * when a positive culling cell size is set, lays a grid of screen cells over the visible part of
 * the data range. It projects each grid column and row to the screen once and fills the shared
 * _drawIndices buffer with flat grid indices, through either CollectVisibleIndices or
 * CollectCulledIndices. It then hands those indices to one of four draw loops, chosen by colour
 * mode, palette provider and arrowhead fill. Every draw step reads its settings from one
 * VectorFieldDrawData value built at the start of the draw. The screen-coordinate and cell buffers
 * are instance fields reused from one draw to the next.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Vector-field drawing provider specialised for vector-field data series laid out on a regular grid.
    /// </summary>
    /// <remarks>
    /// The screen coordinates of the grid columns and rows are projected once per draw. Points outside
    /// the viewport and zero-length vectors are skipped. When a positive culling cell size is set, only
    /// the vector with the largest magnitude in each screen cell is drawn.
    /// </remarks>
    public class UniformVectorFieldDrawingProvider : VectorFieldDrawingProviderBase
    {
        /// <summary>
        /// Screen x of each grid column, indexed by xIndex; only the first XCount entries are valid
        /// for the current draw, since EnsureCapacity may leave the array longer.
        /// </summary>
        private double[] _screenX;
        /// <summary>
        /// Screen y of each grid row, indexed by yIndex; like _screenX, only the first YCount
        /// entries belong to the current draw.
        /// </summary>
        private double[] _screenY;
        /// <summary>
        /// Largest magnitude seen so far in each culling cell, using the same cellX *
        /// CullingYCellCount + cellY layout as the cell indices; cleared to zero at the start of
        /// each culled collection.
        /// </summary>
        private double[] _cullingCellMagnitudes;

        /// <summary>
        /// Initializes a new instance of the <see cref="UniformVectorFieldDrawingProvider"/> class.
        /// </summary>
        /// <param name="renderableSeries">The vector-field renderable series.</param>
        public UniformVectorFieldDrawingProvider(VectorFieldRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        /// <inheritdoc/>
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var rs = this.RenderableSeries;
            // Nothing is drawn when the series has no vector-field data or the data holds no
            // points.
            if (rs.DataSeries is not VectorFieldDataSeriesBase data || data.Count == 0)
            {
                return;
            }

            // Only data that exposes grid geometry (counts, starts, steps and the dx/dy arrays)
            // can be drawn by this provider; other vector-field data is ignored here.
            if (data is not IVectorFieldSource source)
            {
                return;
            }

            // Magnitudes share the flat layout xIndex * YCount + yIndex used for every index in
            // this class.
            var magnitudes = data.GetCachedMagnitudes();

            var cullingCellSizePx = rs.CullingCellSizePx;

            var viewport = renderContext.ViewportSize;
            var viewportWidth = viewport.Width;
            var viewportHeight = viewport.Height;

            var xCalculator = renderPassData.XCoordinateCalculator;
            var yCalculator = renderPassData.YCoordinateCalculator;

            // Defaults for the no-culling case, where the cell origin is unused and a single cell
            // is reported; xStep and yStep hold cell counts along x and y, not grid steps.
            var visXMin = 0.0;
            var visYMin = 0.0;
            var xStep = 1;
            var yStep = 1;
            var cullingCellSize = cullingCellSizePx;

            // With a positive culling cell size, the visible part of the data range is split into
            // screen cells; each cell keeps at most one vector.
            if (cullingCellSizePx > 0)
            {
                // The data range is projected to pixels so that cells cover only the part of the
                // viewport the data can occupy.
                var xRange = data.XRange;
                var yRange = data.YRange;
                var curveXMin = xCalculator.GetCoordinate((double)xRange.Min);
                var curveXMax = xCalculator.GetCoordinate((double)xRange.Max);
                var curveYMin = yCalculator.GetCoordinate((double)yRange.Min);
                var curveYMax = yCalculator.GetCoordinate((double)yRange.Max);

                // Min and Max let either end of a range be the smaller pixel value, so flipped
                // axes work; the result is then clamped to the viewport, for example data spanning
                // -50 to 300 px in a 200 px wide viewport gives a visible span of 0 to 200.
                visXMin = System.Math.Max(0, System.Math.Min(curveXMin, curveXMax));
                visYMin = System.Math.Max(0, System.Math.Min(curveYMin, curveYMax));
                var visXMax = System.Math.Min(viewportWidth, System.Math.Max(curveXMin, curveXMax));
                var visYMax = System.Math.Min(viewportHeight, System.Math.Max(curveYMin, curveYMax));
                var visWidth = visXMax - visXMin;
                var visHeight = visYMax - visYMin;

                // The number of cells is the floor of the span divided by the cell size, plus one,
                // so a partial cell at the far edge still counts: a 500 px span with 40 px cells
                // gives 12 + 1 = 13 columns. A span of zero or less, as when the data lies
                // entirely off-screen, gives one cell.
                xStep = visWidth > 0 ? (int)(visWidth / cullingCellSizePx) + 1 : 1;
                yStep = visHeight > 0 ? (int)(visHeight / cullingCellSizePx) + 1 : 1;

                // Never use more cells than there are data points: enlarge the cells instead.
                var candidateCount = xStep * yStep;
                if (candidateCount > data.Count)
                {
                    // Scaling the cell edge by the square root of the excess scales the cell count
                    // by about that excess. Example: a 400 × 400 px span with 10 px cells gives 41
                    // × 41 = 1681 cells, and with 100 points the edge becomes 10 × sqrt(16.81) =
                    // 41 px, so each side has (int)(400 / 41) + 1 = 10 cells, which is 100 in all.
                    cullingCellSize = cullingCellSizePx * System.Math.Sqrt((double)candidateCount / data.Count);
                    xStep = visWidth > 0 ? (int)(visWidth / cullingCellSize) + 1 : 1;
                    yStep = visHeight > 0 ? (int)(visHeight / cullingCellSize) + 1 : 1;
                }
            }

            // With culling enabled this is the number of cell slots, and so the upper bound on how
            // many arrows can be drawn.
            var candidateTotal = xStep * yStep;
            var isCullingEnabled = cullingCellSizePx > 0;

            // The arrowhead width is passed as half of the series' ArrowHeadWidth; min and max
            // visible lengths are squared inside the constructor.
            var draw = new VectorFieldDrawData(
                source.GetDxSource(),
                source.GetDySource(),
                magnitudes,
                xCalculator,
                yCalculator,
                rs.LengthMode,
                rs.MagnitudeScale,
                rs.PixelLength,
                rs.ArrowHeadLength,
                rs.ArrowHeadWidth * 0.5,
                viewportWidth,
                viewportHeight,
                rs.MinVisibleLengthPx,
                rs.MaxVisibleLengthPx,
                source.XCount,
                source.YCount,
                source.XStart,
                source.XStep,
                source.YStart,
                source.YStep,
                data.HasMetadata,
                isCullingEnabled,
                cullingCellSize,
                xStep,
                yStep,
                candidateTotal,
                visXMin,
                visYMin);

            // Screen coordinates of the grid columns and rows, computed once per draw.
            EnsureCapacity(ref _screenX, draw.XCount);
            // Computing each column and row once costs XCount + YCount coordinate calls rather
            // than one per point: a 100 × 200 grid needs 300 calls instead of 20000. The draw
            // loops reuse these arrays too.
            for (var i = 0; i < draw.XCount; i++)
            {
                _screenX[i] = draw.XCalculator.GetCoordinate(draw.XStart + i * draw.XStep);
            }

            EnsureCapacity(ref _screenY, draw.YCount);
            for (var i = 0; i < draw.YCount; i++)
            {
                _screenY[i] = draw.YCalculator.GetCoordinate(draw.YStart + i * draw.YStep);
            }

            // _drawCount is the number of valid leading entries in _drawIndices, and the draw
            // loops read only that many.
            _drawCount = draw.IsCullingEnabled
                ? CollectCulledIndices(in draw)
                : CollectVisibleIndices(in draw);
            var colorMode = rs.ColorMode;
            var paletteProvider = rs.PaletteProvider as IStrokePaletteProvider;
            var isArrowHeadFilled = rs.IsArrowHeadFilled;

            // A single pen, and for filled heads a single brush of the same stroke colour, is
            // enough only in solid mode with no stroke palette provider; any other combination
            // takes the per-point colour path.
            if (colorMode == VectorColorMode.Solid && paletteProvider == null)
            {
                var pen = GetOrCreatePen(renderContext, rs.Stroke);

                if (!isArrowHeadFilled)
                {
                    DrawShaftOnly(renderContext, in draw, pen, _drawIndices, _drawCount, _screenX, _screenY);
                }
                else
                {
                    DrawShaftAndArrowhead(renderContext, in draw, pen, GetOrCreateBrush(renderContext, rs.Stroke), _drawIndices, _drawCount, _screenX, _screenY);
                }
            }
            else if (!isArrowHeadFilled)
            {
                // In this path paletteProvider can still be null when the colour mode is not
                // Solid; it is passed on to ResolveColor as it is.
                DrawShaftOnlyPerPointColor(renderContext, in draw, rs, data, paletteProvider, _drawIndices, _drawCount, _screenX, _screenY);
            }
            else
            {
                DrawShaftAndArrowheadPerPointColor(renderContext, in draw, rs, data, paletteProvider, _drawIndices, _drawCount, _screenX, _screenY);
            }
        }

        // Collects the grid indices of all non-zero vectors inside the viewport.
        private int CollectVisibleIndices(in VectorFieldDrawData dp)
        {
            // XCount * YCount is the most indices this pass can store, which happens when every
            // point is visible and non-zero.
            EnsureCapacity(ref _drawIndices, dp.XCount * dp.YCount);
            var count = 0;
            for (var xIndex = 0; xIndex < dp.XCount; xIndex++)
            {
                var curveX = _screenX[xIndex];

                // cull away points off the left or right of the viewport
                if (curveX < 0 || curveX > dp.ViewportWidth)
                {
                    continue;
                }

                for (var yIndex = 0; yIndex < dp.YCount; yIndex++)
                {
                    var curveY = _screenY[yIndex];

                    // cull away points off the top or bottom of the viewport
                    if (curveY < 0 || curveY > dp.ViewportHeight)
                    {
                        continue;
                    }

                    // Flat index with x outer and y inner: with YCount 5, the point at xIndex 2
                    // and yIndex 3 is 13.
                    var index = xIndex * dp.YCount + yIndex;
                    // Magnitudes below double.Epsilon, which include zero and any negative value,
                    // produce no arrow.
                    if (dp.Magnitudes[index] < double.Epsilon)
                    {
                        continue;
                    }

                    // Indices are stored in column order, x outer and y inner, and arrows are
                    // drawn in that order.
                    _drawIndices[count++] = index;
                }
            }

            return count;
        }

        // Keeps, per culling cell, the grid index of the visible vector with the largest magnitude.
        private int CollectCulledIndices(in VectorFieldDrawData dp)
        {
            // Both buffers need one slot per cell: _drawIndices[cell] holds the winning grid index
            // of that cell until the compaction step below.
            EnsureCapacity(ref _cullingCellMagnitudes, dp.CullingCellCount);
            EnsureCapacity(ref _drawIndices, dp.CullingCellCount);
            // Clearing to zero matters because the winner test is a strict greater-than: any
            // stored magnitude that is still zero marks a cell with no candidate.
            System.Array.Clear(_cullingCellMagnitudes, 0, dp.CullingCellCount);

            for (var xIndex = 0; xIndex < dp.XCount; xIndex++)
            {
                var curveX = _screenX[xIndex];
                // Off-viewport and zero-length points are rejected exactly as in
                // CollectVisibleIndices, so culling only chooses among points that would otherwise
                // be drawn.
                if (curveX < 0 || curveX > dp.ViewportWidth)
                {
                    continue;
                }

                for (var yIndex = 0; yIndex < dp.YCount; yIndex++)
                {
                    var curveY = _screenY[yIndex];
                    if (curveY < 0 || curveY > dp.ViewportHeight)
                    {
                        continue;
                    }

                    var index = xIndex * dp.YCount + yIndex;
                    var magnitude = dp.Magnitudes[index];
                    if (magnitude < double.Epsilon)
                    {
                        continue;
                    }

                    // The cell is measured from the visible origin found in OnDraw; Min keeps the
                    // index within the cell count, so a point on the far edge of the span lands in
                    // the last cell. With a 41 px cell and origin 0, a point at x 205 falls in
                    // column 5.
                    var cellX = System.Math.Min((int)((curveX - dp.CullingOriginX) / dp.CullingCellSize), dp.CullingXCellCount - 1);
                    var cellY = System.Math.Min((int)((curveY - dp.CullingOriginY) / dp.CullingCellSize), dp.CullingYCellCount - 1);
                    // The cell index uses the same x-outer layout as grid indices, with
                    // CullingYCellCount as the stride.
                    var cell = cellX * dp.CullingYCellCount + cellY;

                    // The strict comparison keeps the first point met when two points in a cell
                    // have equal magnitudes, and that point has the lower xIndex, or the lower
                    // yIndex in the same column.
                    if (magnitude > _cullingCellMagnitudes[cell])
                    {
                        _cullingCellMagnitudes[cell] = magnitude;
                        _drawIndices[cell] = index;
                    }
                }
            }

            // Occupied cells are compacted in place to the front of _drawIndices. This is sound
            // because count never exceeds cell, so each write lands on a slot that has already
            // been read.
            var count = 0;
            for (var cell = 0; cell < dp.CullingCellCount; cell++)
            {
                // Stored magnitudes are at least double.Epsilon, so a value greater than zero
                // marks a cell with a winner.
                if (_cullingCellMagnitudes[cell] > 0)
                {
                    _drawIndices[count++] = _drawIndices[cell];
                }
            }

            return count;
        }

        /// <summary>Draws shaft-only single-stroke arrows with one pen.</summary>
        private static void DrawShaftOnly(IRenderContext2D renderContext, in VectorFieldDrawData dp, IPen2D pen, int[] drawIndices, int count, double[] xCoord, double[] yCoord)
        {
            for (var i = 0; i < count; i++)
            {
                var index = drawIndices[i];
                // The flat index is decoded back into grid coordinates, inverting xIndex * YCount
                // + yIndex: index 13 with YCount 5 gives column 2 and row 3.
                var xIndex = index / dp.YCount;
                var yIndex = index % dp.YCount;
                var startX = xCoord[xIndex];
                var startY = yCoord[yIndex];
                // The data-space position of the grid point, so that endpoint computation can work
                // in data units as well as in pixels.
                var gridX = dp.XStart + xIndex * dp.XStep;
                var gridY = dp.YStart + yIndex * dp.YStep;
                var magnitude = dp.Magnitudes[index];
                // The dx and dy arrays are indexed [xIndex, yIndex], unlike the flat magnitude
                // array.
                var vx = dp.VectorX[xIndex, yIndex];
                var vy = dp.VectorY[xIndex, yIndex];
                ComputeVectorEndpoints(gridX, gridY, vx, vy, magnitude, startX, startY, dp.XCalculator, dp.YCalculator, dp.LengthMode, dp.MagnitudeScale, dp.PixelLength, out var endX, out var endY);
                var dx = endX - startX;
                var dy = endY - startY;
                var dSq = dx * dx + dy * dy;
                // Arrows whose projected length rounds to nothing are skipped, which also keeps
                // the arrowhead computation from working with a near-zero length.
                if (dSq < double.Epsilon)
                {
                    continue;
                }
                // A limit of -1 means no limit. A 4 px minimum is stored as 16, so a 3 px arrow
                // with dSq 9 is dropped. Comparing squared values avoids a square root for each
                // point.
                if (dp.MinVisibleLengthSquared > 0 && dSq < dp.MinVisibleLengthSquared)
                {
                    continue;
                }
                // Arrows longer than the maximum are dropped, not shortened.
                if (dp.MaxVisibleLengthSquared > 0 && dSq > dp.MaxVisibleLengthSquared)
                {
                    continue;
                }

                ComputeArrowHead(dx, dy, dSq, dp.ArrowHeadLength, dp.ArrowHeadWidth, endX, endY, out var arrowLeftX, out var arrowLeftY, out var arrowRightX, out var arrowRightY);
                // One open polyline draws the whole arrow: start to tip, tip to the left wing,
                // back to the tip, then to the right wing. This takes one line call for each
                // arrow.
                using (var lineContext = renderContext.BeginLine(pen, startX, startY))
                {
                    lineContext
                        .MoveTo(endX, endY)
                        .MoveTo(arrowLeftX, arrowLeftY)
                        .MoveTo(endX, endY)
                        .MoveTo(arrowRightX, arrowRightY);
                }
            }
        }

        /// <summary>Draws filled shaft-and-arrowhead arrows with one pen and brush.</summary>
        private static void DrawShaftAndArrowhead(IRenderContext2D renderContext, in VectorFieldDrawData dp, IPen2D pen, IBrush2D brush, int[] drawIndices, int count, double[] xCoord, double[] yCoord)
        {
            // The same per-point decode and length filtering as DrawShaftOnly, followed by a line
            // for the shaft and a filled triangle for the head.
            for (var i = 0; i < count; i++)
            {
                var index = drawIndices[i];
                var xIndex = index / dp.YCount;
                var yIndex = index % dp.YCount;
                var startX = xCoord[xIndex];
                var startY = yCoord[yIndex];
                var gridX = dp.XStart + xIndex * dp.XStep;
                var gridY = dp.YStart + yIndex * dp.YStep;
                var magnitude = dp.Magnitudes[index];
                var vx = dp.VectorX[xIndex, yIndex];
                var vy = dp.VectorY[xIndex, yIndex];
                ComputeVectorEndpoints(gridX, gridY, vx, vy, magnitude, startX, startY, dp.XCalculator, dp.YCalculator, dp.LengthMode, dp.MagnitudeScale, dp.PixelLength, out var endX, out var endY);
                var dx = endX - startX;
                var dy = endY - startY;
                var dSq = dx * dx + dy * dy;
                if (dSq < double.Epsilon)
                {
                    continue;
                }
                if (dp.MinVisibleLengthSquared > 0 && dSq < dp.MinVisibleLengthSquared)
                {
                    continue;
                }
                if (dp.MaxVisibleLengthSquared > 0 && dSq > dp.MaxVisibleLengthSquared)
                {
                    continue;
                }

                ComputeArrowHead(dx, dy, dSq, dp.ArrowHeadLength, dp.ArrowHeadWidth, endX, endY, out var arrowLeftX, out var arrowLeftY, out var arrowRightX, out var arrowRightY);
                // The shaft is a separate two-point line, because the head is drawn as a polygon
                // rather than as stroke segments.
                using (var lineContext = renderContext.BeginLine(pen, startX, startY))
                {
                    lineContext.MoveTo(endX, endY);
                }
                // The polygon starts at the tip and returns to it through both wings, closing a
                // triangle filled with the shared brush.
                using (var ctx = renderContext.BeginPolygon(brush, endX, endY, 0d))
                {
                    ctx.MoveTo(arrowLeftX, arrowLeftY)
                        .MoveTo(arrowRightX, arrowRightY)
                        .MoveTo(endX, endY);
                }
            }
        }

        /// <summary>Draws shaft-only single-stroke lines in per-point palette colours.</summary>
        private void DrawShaftOnlyPerPointColor(IRenderContext2D renderContext, in VectorFieldDrawData dp, VectorFieldRenderableSeries rs, VectorFieldDataSeriesBase dataSeries, IStrokePaletteProvider paletteProvider, int[] drawIndices, int count, double[] xCoord, double[] yCoord)
        {
            // Colour map and colour mode are read once, before the loop, rather than for each
            // point.
            var cmap = rs.ColorMap;
            var colorMode = rs.ColorMode;
            for (var i = 0; i < count; i++)
            {
                var index = drawIndices[i];
                var xIndex = index / dp.YCount;
                var yIndex = index % dp.YCount;
                var startX = xCoord[xIndex];
                var startY = yCoord[yIndex];
                var gridX = dp.XStart + xIndex * dp.XStep;
                var gridY = dp.YStart + yIndex * dp.YStep;
                var magnitude = dp.Magnitudes[index];
                var vx = dp.VectorX[xIndex, yIndex];
                var vy = dp.VectorY[xIndex, yIndex];
                ComputeVectorEndpoints(gridX, gridY, vx, vy, magnitude, startX, startY, dp.XCalculator, dp.YCalculator, dp.LengthMode, dp.MagnitudeScale, dp.PixelLength, out var endX, out var endY);
                var dx = endX - startX;
                var dy = endY - startY;
                var dSq = dx * dx + dy * dy;
                if (dSq < double.Epsilon)
                {
                    continue;
                }
                if (dp.MinVisibleLengthSquared > 0 && dSq < dp.MinVisibleLengthSquared)
                {
                    continue;
                }
                if (dp.MaxVisibleLengthSquared > 0 && dSq > dp.MaxVisibleLengthSquared)
                {
                    continue;
                }

                // Outside ByMagnitude mode, zero is passed in place of the magnitude for colour
                // resolution.
                var colorMagnitude = colorMode == VectorColorMode.ByMagnitude ? magnitude : 0d;
                // Metadata is indexed with the same flat grid index as the magnitudes and is
                // passed only when the series reports that it has metadata.
                var metadata = dp.HasMetadata ? dataSeries.Metadata[index] : null;
                var color = ResolveColor(rs, colorMode, cmap, paletteProvider, index, vx, vy, colorMagnitude, metadata);
                // A pen is requested for each arrow, using the colour resolved for that point.
                var pen = GetOrCreatePen(renderContext, color);
                ComputeArrowHead(dx, dy, dSq, dp.ArrowHeadLength, dp.ArrowHeadWidth, endX, endY, out var arrowLeftX, out var arrowLeftY, out var arrowRightX, out var arrowRightY);
                using (var lineContext = renderContext.BeginLine(pen, startX, startY))
                {
                    lineContext
                        .MoveTo(endX, endY)
                        .MoveTo(arrowLeftX, arrowLeftY)
                        .MoveTo(endX, endY)
                        .MoveTo(arrowRightX, arrowRightY);
                }
            }
        }

        /// <summary>Draws filled shaft-and-arrowhead arrows in per-point palette colours.</summary>
        private void DrawShaftAndArrowheadPerPointColor(IRenderContext2D renderContext, in VectorFieldDrawData dp, VectorFieldRenderableSeries rs, VectorFieldDataSeriesBase dataSeries, IStrokePaletteProvider paletteProvider, int[] drawIndices, int count, double[] xCoord, double[] yCoord)
        {
            // Same flow as DrawShaftOnlyPerPointColor, except that each arrow also gets a brush in
            // its resolved colour to fill the head.
            var cmap = rs.ColorMap;
            var colorMode = rs.ColorMode;

            for (var i = 0; i < count; i++)
            {
                var index = drawIndices[i];
                var xIndex = index / dp.YCount;
                var yIndex = index % dp.YCount;
                var startX = xCoord[xIndex];
                var startY = yCoord[yIndex];
                var gridX = dp.XStart + xIndex * dp.XStep;
                var gridY = dp.YStart + yIndex * dp.YStep;
                var magnitude = dp.Magnitudes[index];
                var vx = dp.VectorX[xIndex, yIndex];
                var vy = dp.VectorY[xIndex, yIndex];
                ComputeVectorEndpoints(gridX, gridY, vx, vy, magnitude, startX, startY, dp.XCalculator, dp.YCalculator, dp.LengthMode, dp.MagnitudeScale, dp.PixelLength, out var endX, out var endY);
                var dx = endX - startX;
                var dy = endY - startY;
                var dSq = dx * dx + dy * dy;
                if (dSq < double.Epsilon)
                {
                    continue;
                }
                if (dp.MinVisibleLengthSquared > 0 && dSq < dp.MinVisibleLengthSquared)
                {
                    continue;
                }
                if (dp.MaxVisibleLengthSquared > 0 && dSq > dp.MaxVisibleLengthSquared)
                {
                    continue;
                }

                var colorMagnitude = colorMode == VectorColorMode.ByMagnitude ? magnitude : 0d;
                var metadata = dp.HasMetadata ? dataSeries.Metadata[index] : null;
                var color = ResolveColor(rs, colorMode, cmap, paletteProvider, index, vx, vy, colorMagnitude, metadata);
                var pen = GetOrCreatePen(renderContext, color);
                // The pen and the brush share one colour, so the shaft and the filled head match.
                var brush = GetOrCreateBrush(renderContext, color);
                ComputeArrowHead(dx, dy, dSq, dp.ArrowHeadLength, dp.ArrowHeadWidth, endX, endY, out var arrowLeftX, out var arrowLeftY, out var arrowRightX, out var arrowRightY);
                // The shaft is drawn first and the head polygon second, so the head is painted on
                // top where they overlap at the tip.
                using (var lineContext = renderContext.BeginLine(pen, startX, startY))
                {
                    lineContext.MoveTo(endX, endY);
                }
                using (var ctx = renderContext.BeginPolygon(brush, endX, endY, 0d))
                {
                    ctx.MoveTo(arrowLeftX, arrowLeftY)
                        .MoveTo(arrowRightX, arrowRightY)
                        .MoveTo(endX, endY);
                }
            }
        }

        /// <summary>
        /// Immutable bundle of every per-draw setting. It is passed with the in modifier, so the
        /// draw loops read one instance by reference instead of copying its many fields at each
        /// call.
        /// </summary>
        private readonly struct VectorFieldDrawData
        {
            /// <summary>
            /// Grid-shaped x and y components from the source, indexed [xIndex, yIndex].
            /// </summary>
            public readonly double[,] VectorX;
            public readonly double[,] VectorY;
            /// <summary>
            /// Flat per-point magnitudes, indexed xIndex * YCount + yIndex.
            /// </summary>
            public readonly double[] Magnitudes;
            public readonly ICoordinateCalculator<double> XCalculator;
            public readonly ICoordinateCalculator<double> YCalculator;
            public readonly VectorLengthMode LengthMode;
            public readonly double MagnitudeScale;
            public readonly double PixelLength;
            public readonly double ArrowHeadLength;
            /// <summary>
            /// Already halved by OnDraw before it is stored here.
            /// </summary>
            public readonly double ArrowHeadWidth;
            public readonly double ViewportWidth;
            public readonly double ViewportHeight;
            /// <summary>
            /// Squared pixel length limits, where -1 turns the limit off; both are set in the
            /// constructor.
            /// </summary>
            public readonly double MinVisibleLengthSquared;
            public readonly double MaxVisibleLengthSquared;
            public readonly int XCount;
            public readonly int YCount;
            /// <summary>
            /// Data-space origin and spacing of the grid; point i along x sits at XStart + i *
            /// XStep.
            /// </summary>
            public readonly double XStart;
            public readonly double XStep;
            public readonly double YStart;
            public readonly double YStep;
            public readonly bool HasMetadata;
            public readonly bool IsCullingEnabled;
            /// <summary>
            /// Cell edge in pixels after any enlargement in OnDraw, so it can be larger than the
            /// series' CullingCellSizePx.
            /// </summary>
            public readonly double CullingCellSize;
            public readonly int CullingXCellCount;
            public readonly int CullingYCellCount;
            public readonly int CullingCellCount;
            /// <summary>
            /// Pixel position of the left and top edges of the visible data span, from which cell
            /// columns and rows are counted.
            /// </summary>
            public readonly double CullingOriginX;
            public readonly double CullingOriginY;

            public VectorFieldDrawData(
                double[,] vectorX,
                double[,] vectorY,
                double[] magnitudes,
                ICoordinateCalculator<double> xCalculator,
                ICoordinateCalculator<double> yCalculator,
                VectorLengthMode lengthMode,
                double magnitudeScale,
                double pixelLength,
                double arrowHeadLength,
                double arrowHeadWidth,
                double viewportWidth,
                double viewportHeight,
                double minLengthPx,
                double maxLengthPx,
                int xCount,
                int yCount,
                double xStart,
                double xStep,
                double yStart,
                double yStep,
                bool hasMetadata,
                bool isCullingEnabled,
                double cullingCellSize,
                int cullingXCellCount,
                int cullingYCellCount,
                int cullingCellCount,
                double cullingOriginX,
                double cullingOriginY)
            {
                VectorX = vectorX;
                VectorY = vectorY;
                Magnitudes = magnitudes;
                XCalculator = xCalculator;
                YCalculator = yCalculator;
                LengthMode = lengthMode;
                MagnitudeScale = magnitudeScale;
                PixelLength = pixelLength;
                ArrowHeadLength = arrowHeadLength;
                ArrowHeadWidth = arrowHeadWidth;
                ViewportWidth = viewportWidth;
                ViewportHeight = viewportHeight;
                // A non-positive limit becomes -1, which the draw loops test with "> 0" to skip
                // the check entirely.
                MinVisibleLengthSquared = minLengthPx > 0 ? minLengthPx * minLengthPx : -1.0;
                MaxVisibleLengthSquared = maxLengthPx > 0 ? maxLengthPx * maxLengthPx : -1.0;
                XCount = xCount;
                YCount = yCount;
                XStart = xStart;
                XStep = xStep;
                YStart = yStart;
                YStep = yStep;
                HasMetadata = hasMetadata;
                IsCullingEnabled = isCullingEnabled;
                CullingCellSize = cullingCellSize;
                CullingXCellCount = cullingXCellCount;
                CullingYCellCount = cullingYCellCount;
                CullingCellCount = cullingCellCount;
                CullingOriginX = cullingOriginX;
                CullingOriginY = cullingOriginY;
            }
        }
    }
}
