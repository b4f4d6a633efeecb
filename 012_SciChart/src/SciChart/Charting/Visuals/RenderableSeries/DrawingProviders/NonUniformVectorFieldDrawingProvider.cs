/*
 * Draws a vector field whose points need not lie on a regular grid, as one arrow per kept data
 * point. OnDraw maps every origin to screen floats, then writes the indices of the vectors to draw
 * into a reused index buffer. That buffer holds either every on-screen non-zero vector or, when a
 * pixel cell grid is valid, only the strongest vector per cell or a magnitude-weighted few per
 * cell kept in small min-heaps. The chosen indices then go to one of four drawing loops, chosen by
 * solid versus per-vector colour and open versus filled heads. Scratch arrays live in fields and
 * are reused from one draw to the next, so the collection steps must run after the screen arrays
 * are filled.
 */
using System;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Renders a vector field from flat per-point arrays. The culling decision and heap bookkeeping
    /// live here, while endpoint geometry and arrow heads come from ComputeVectorEndpoints and
    /// VectorFieldDrawingProviderBase.ComputeArrowHead.
    /// </summary>
    public class NonUniformVectorFieldDrawingProvider : VectorFieldDrawingProviderBase
    {
        /// <summary>
        /// Screen X of every vector origin, indexed by data index and refilled at the start of each
        /// OnDraw. The collectors and draw loops read it, so only its first VectorCount entries are
        /// current.
        /// </summary>
        private float[] _screenXs;

        /// <summary>
        /// Screen Y companion of _screenXs, with the same indexing and lifetime.
        /// </summary>
        private float[] _screenYs;

        /// <summary>
        /// Largest magnitude seen per cell in CollectMaxPerCell. It is cleared to zero on each
        /// pass, so zero marks a cell with no kept vector.
        /// </summary>
        private double[] _cellMaxMagnitudes;

        /// <summary>
        /// Data index of the vector that holds _cellMaxMagnitudes for the same cell. It is not
        /// cleared and is read only for cells whose magnitude is above zero, so stale values from
        /// an earlier draw are never emitted.
        /// </summary>
        private int[] _cellMaxIndices;

        /// <summary>
        /// One min-heap per cell for CollectTopPerCell, keyed on magnitude so the root is the
        /// weakest kept vector. Inner arrays are reallocated only when shorter than
        /// CullingMaxVectorsPerCell, and old entries past the live size are ignored.
        /// </summary>
        private CellEntry[][] _cellHeaps;

        /// <summary>
        /// Live entry count of each heap in _cellHeaps; zeroing it is what empties the heaps each
        /// draw.
        /// </summary>
        private int[] _cellHeapSizes;

        /// <summary>
        /// Number of visible non-zero vectors that fell into each cell, including those the heap
        /// dropped; it drives the per-cell quota.
        /// </summary>
        private int[] _cellVectorCounts;

        public NonUniformVectorFieldDrawingProvider(VectorFieldRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        /// <summary>
        /// Reads the flat data, builds the cell grid and one DrawParameters snapshot, projects
        /// every origin, selects indices, then draws. Nothing is drawn when the data series is
        /// missing, is not a VectorFieldDataSeriesBase, or is empty.
        /// </summary>
        public override void OnDraw(SciChart.Drawing.Common.IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            VectorFieldRenderableSeries vectorFieldRenderableSeries = base.RenderableSeries;
            SciChart.Charting.Model.DataSeries.VectorFieldDataSeriesBase vectorFieldDataSeriesBase = vectorFieldRenderableSeries.DataSeries as SciChart.Charting.Model.DataSeries.VectorFieldDataSeriesBase;
            if (vectorFieldDataSeriesBase == null || vectorFieldDataSeriesBase.Count == 0) return;
            // The explicit cast throws if the series does not implement IFlatVectorFieldData. The
            // flat arrays below are read only for their first count entries.
            IFlatVectorFieldData vectorFieldDataSeries = (IFlatVectorFieldData)vectorFieldDataSeriesBase;
            double[] xValues = vectorFieldDataSeries.GetFlatXValuesArrayForEditing();
            double[] yValues = vectorFieldDataSeries.GetFlatYValuesArrayForEditing();
            double[] vectorXs = vectorFieldDataSeries.GetFlatDXValuesArrayForEditing();
            double[] vectorYs = vectorFieldDataSeries.GetFlatDYValuesArrayForEditing();
            double[] magnitudes = vectorFieldDataSeries.GetCachedMagnitudesArrayForEditing();
            int count = vectorFieldDataSeriesBase.Count;
            SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> xCoordinateCalculator = renderPassData.XCoordinateCalculator;
            SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> yCoordinateCalculator = renderPassData.YCoordinateCalculator;
            System.Windows.Size size = renderContext.ViewportSize;
            double viewportWidth = size.Width;
            size = renderContext.ViewportSize;
            double viewportHeight = size.Height;
            double cullingCellSizePx = vectorFieldRenderableSeries.CullingCellSizePx;
            // The vector count is passed as the cell cap, so the grid is coarsened when it would
            // hold more cells than there are vectors. A non-positive CullingCellSizePx yields an
            // invalid grid and turns culling off.
            CellGrid cellGrid = ComputeCellGrid(vectorFieldDataSeriesBase, xCoordinateCalculator, yCoordinateCalculator, viewportWidth, viewportHeight, cullingCellSizePx, count);
            // ArrowHeadWidth is halved here, so the parameter carries half the series width. The
            // viewport size becomes MaxX and MaxY for the on-screen test, and the grid origin
            // becomes MinX and MinY for cell lookup.
            DrawParameters drawParameters = new DrawParameters(xValues, yValues, vectorXs, vectorYs, magnitudes, xCoordinateCalculator, yCoordinateCalculator, vectorFieldRenderableSeries.LengthMode, vectorFieldRenderableSeries.MagnitudeScale, vectorFieldRenderableSeries.PixelLength, vectorFieldRenderableSeries.ArrowHeadLength, vectorFieldRenderableSeries.ArrowHeadWidth * 0.5, viewportWidth, viewportHeight, vectorFieldRenderableSeries.MinVisibleLengthPx, vectorFieldRenderableSeries.MaxVisibleLengthPx, count, vectorFieldDataSeriesBase.HasMetadata, cellGrid.IsValid, cellGrid.CellSize, cellGrid.ColumnCount, cellGrid.RowCount, cellGrid.CellCount, cellGrid.OriginX, cellGrid.OriginY, vectorFieldRenderableSeries.CullingMaxVectorsPerCell);
            // Every origin gets a screen position, off-screen ones included, because the
            // collectors index these arrays by data index before they test bounds.
            EnsureCapacity(ref _screenXs, drawParameters.VectorCount);
            EnsureCapacity(ref _screenYs, drawParameters.VectorCount);
            // The origins go to screen one by one through the managed calculators: the native
            // calculator converts only indexed buffers, not a plain array into floats.
            for (int i = 0; i < drawParameters.VectorCount; i++)
            {
                _screenXs[i] = (float)drawParameters.XCalculator.GetCoordinate(drawParameters.XValues[i]);
                _screenYs[i] = (float)drawParameters.YCalculator.GetCoordinate(drawParameters.YValues[i]);
            }
            // Culling runs only when the grid is valid; otherwise every on-screen non-zero vector
            // is kept. Either path overwrites _drawIndices and returns how many entries are in
            // use.
            _drawCount = drawParameters.IsCullingEnabled ? CollectCulledIndices(in drawParameters) : CollectVisibleIndices(in drawParameters);
            VectorColorMode colorMode = vectorFieldRenderableSeries.ColorMode;
            SciChart.Charting.Visuals.PaletteProviders.IStrokePaletteProvider strokePaletteProvider = vectorFieldRenderableSeries.PaletteProvider as SciChart.Charting.Visuals.PaletteProviders.IStrokePaletteProvider;
            bool isArrowHeadFilled = vectorFieldRenderableSeries.IsArrowHeadFilled;
            // One pen, plus one brush for filled heads, serves all arrows only when colour is
            // solid and no stroke palette provider is set. Any other combination resolves a colour
            // per vector.
            if ((colorMode == VectorColorMode.Solid) && strokePaletteProvider == null)
            {
                SciChart.Drawing.Common.IPen2D pen = GetOrCreatePen(renderContext, vectorFieldRenderableSeries.Stroke);
                if (isArrowHeadFilled)
                    DrawFilledArrows(renderContext, in drawParameters, pen, GetOrCreateBrush(renderContext, vectorFieldRenderableSeries.Stroke), _drawIndices, _drawCount, _screenXs, _screenYs);
                else
                    DrawOpenArrows(renderContext, in drawParameters, pen, _drawIndices, _drawCount, _screenXs, _screenYs);
            }
            else
            {
                // Per-vector colour path: mode, colour map, palette provider and metadata feed
                // ResolveColor inside the loops.
                if (isArrowHeadFilled)
                    DrawFilledArrowsColored(renderContext, in drawParameters, vectorFieldRenderableSeries, vectorFieldDataSeriesBase, strokePaletteProvider, _drawIndices, _drawCount, _screenXs, _screenYs);
                else
                    DrawOpenArrowsColored(renderContext, in drawParameters, vectorFieldRenderableSeries, vectorFieldDataSeriesBase, strokePaletteProvider, _drawIndices, _drawCount, _screenXs, _screenYs);
            }
        }

        /// <summary>
        /// Keeps every vector that has a non-zero magnitude and an origin inside the viewport, in
        /// data order. The result can hold up to VectorCount indices, which is why the buffer is
        /// sized to that count.
        /// </summary>
        private int CollectVisibleIndices(in DrawParameters parameters)
        {
            EnsureCapacity(ref _drawIndices, parameters.VectorCount);
            int count = 0;
            for (int i = 0; i < parameters.VectorCount; i++)
            {
                // Magnitudes below double.Epsilon, the smallest positive double, are zero or
                // negative, so these vectors are skipped.
                if (parameters.Magnitudes[i] < double.Epsilon)
                    continue;
                float x = _screenXs[i];
                float y = _screenYs[i];
                // The test is against the viewport, not the grid, and its bounds are inclusive: an
                // origin exactly at 0 or at the viewport width or height still counts as visible.
                if (x < 0f || x > parameters.MaxX || y < 0f || y > parameters.MaxY)
                    continue;
                _drawIndices[count++] = i;
            }

            return count;
        }

        /// <summary>
        /// Lays a square grid over the part of the viewport that the data's X and Y ranges cover.
        /// For example, a 1000 by 500 pixel span with 10 px cells gives 101 by 51 = 5151 cells.
        /// With maxCells 100 the size grows to 10 * sqrt(51.51), about 71.8 px, which gives 14 by 7
        /// = 98 cells.
        /// </summary>
        private static CellGrid ComputeCellGrid(SciChart.Charting.Model.DataSeries.VectorFieldDataSeriesBase dataSeries, SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> xCalculator, SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> yCalculator, double viewportWidth, double viewportHeight, double cellSize, int maxCells)
        {
            // A non-positive cell size returns a 1 by 1 grid marked invalid, which disables
            // culling. A positive size with no allowed cells returns a valid 1 by 1 grid at pixel
            // 0, 0.
            if (cellSize <= 0.0 || maxCells <= 0)
                return new CellGrid(0.0, 0.0, cellSize, 1, 1, cellSize > 0.0);
            SciChart.Data.Model.IRange xRange = dataSeries.XRange;
            SciChart.Data.Model.IRange yRange = dataSeries.YRange;
            // Both ends of each range are projected because an axis may be flipped, so either end
            // can be the smaller pixel value.
            double xMinCoordinate = xCalculator.GetCoordinate((double)xRange.Min);
            double xMaxCoordinate = xCalculator.GetCoordinate((double)xRange.Max);
            double yMinCoordinate = yCalculator.GetCoordinate((double)yRange.Min);
            double yMaxCoordinate = yCalculator.GetCoordinate((double)yRange.Max);
            // The origin is clamped at 0, so cells start at the viewport edge when the data
            // extends past it.
            double originX = Math.Max(0.0, Math.Min(xMinCoordinate, xMaxCoordinate));
            double originY = Math.Max(0.0, Math.Min(yMinCoordinate, yMaxCoordinate));
            // The far edge is clamped to the viewport, so the span covers only on-screen data. A
            // span of zero or less, as when the data lies fully off screen, leaves a single column
            // or row.
            double width = Math.Min(viewportWidth, Math.Max(xMinCoordinate, xMaxCoordinate)) - originX;
            double height = Math.Min(viewportHeight, Math.Max(yMinCoordinate, yMaxCoordinate)) - originY;
            double size = cellSize;
            // The +1 adds a cell for the remainder: a 95 px span with 10 px cells gives 9 + 1 = 10
            // columns.
            int columns = (width > 0.0) ? ((int)(width / size) + 1) : 1;
            int rows = (height > 0.0) ? ((int)(height / size) + 1) : 1;
            if (columns * rows > maxCells)
            {
                // Columns and rows each shrink by the square root of the overshoot, so scaling the
                // side by it cuts the cell count by about that ratio.
                size = cellSize * Math.Sqrt((double)(columns * rows) / (double)maxCells);
                columns = ((width > 0.0) ? ((int)(width / size) + 1) : 1);
                rows = ((height > 0.0) ? ((int)(height / size) + 1) : 1);
            }

            return new CellGrid(originX, originY, size, columns, rows, true);
        }

        private int CollectCulledIndices(in DrawParameters parameters)
        {
            // A per-cell limit of one or less, including zero or negative settings, falls back to
            // the single strongest vector per cell.
            if (parameters.CullingMaxVectorsPerCell <= 1)
                return CollectMaxPerCell(in parameters);
            return CollectTopPerCell(in parameters);
        }

        /// <summary>
        /// Keeps, for each cell, the on-screen vector with the largest magnitude, then emits them
        /// in cell order, so at most CellTotal indices are written.
        /// </summary>
        private int CollectMaxPerCell(in DrawParameters parameters)
        {
            EnsureCapacity(ref _cellMaxMagnitudes, parameters.CellTotal);
            // Clearing to zero is what marks cells empty. Kept magnitudes are positive, so any
            // cell still at zero received nothing.
            Array.Clear(_cellMaxMagnitudes, 0, parameters.CellTotal);
            EnsureCapacity(ref _cellMaxIndices, parameters.CellTotal);
            EnsureCapacity(ref _drawIndices, parameters.CellTotal);
            int count = 0;
            for (int i = 0; i < parameters.VectorCount; i++)
            {
                double magnitude = parameters.Magnitudes[i];
                if (magnitude < double.Epsilon)
                    continue;
                float x = _screenXs[i];
                float y = _screenYs[i];
                if (x < 0f || x > parameters.MaxX || y < 0f || y > parameters.MaxY)
                    continue;
                // Cells are numbered column-major, as column times CellRows plus row. The Math.Min
                // caps keep an origin whose offset reaches the grid's far edge in the last column
                // or row, rather than past the array.
                int cell = Math.Min((int)((x - parameters.MinX) / parameters.CullingCellSize), parameters.CellColumns - 1) * parameters.CellRows + Math.Min((int)((y - parameters.MinY) / parameters.CullingCellSize), parameters.CellRows - 1);
                // The strict comparison keeps the lowest data index among equal magnitudes in a
                // cell.
                if (magnitude > _cellMaxMagnitudes[cell])
                {
                    _cellMaxMagnitudes[cell] = magnitude;
                    _cellMaxIndices[cell] = i;
                }
            }

            for (int j = 0; j < parameters.CellTotal; j++)
            {
                if (_cellMaxMagnitudes[j] > 0.0)
                    _drawIndices[count++] = _cellMaxIndices[j];
            }

            return count;
        }

        /// <summary>
        /// Keeps up to CullingMaxVectorsPerCell of the strongest vectors per cell, then trims each
        /// cell to a quota proportional to how crowded it is relative to the busiest cell. Sparse
        /// cells therefore show fewer arrows, while every occupied cell shows at least one.
        /// </summary>
        private int CollectTopPerCell(in DrawParameters parameters)
        {
            int cullingMaxVectorsPerCell = parameters.CullingMaxVectorsPerCell;
            EnsureCapacity(ref _cellHeapSizes, parameters.CellTotal);
            EnsureCapacity(ref _cellVectorCounts, parameters.CellTotal);
            Array.Clear(_cellHeapSizes, 0, parameters.CellTotal);
            Array.Clear(_cellVectorCounts, 0, parameters.CellTotal);
            // The outer array is reallocated only when it has too few cells, and each inner heap
            // only when it is shorter than the per-cell limit, so buffers carry over between
            // draws.
            if (_cellHeaps == null || _cellHeaps.Length < parameters.CellTotal)
                _cellHeaps = new CellEntry[parameters.CellTotal][];
            for (int i = 0; i < parameters.CellTotal; i++)
            {
                if (_cellHeaps[i] == null || _cellHeaps[i].Length < cullingMaxVectorsPerCell)
                    _cellHeaps[i] = new CellEntry[cullingMaxVectorsPerCell];
            }

            for (int j = 0; j < parameters.VectorCount; j++)
            {
                double magnitude = parameters.Magnitudes[j];
                if (magnitude < double.Epsilon)
                    continue;
                float x = _screenXs[j];
                float y = _screenYs[j];
                if (x < 0f || x > parameters.MaxX || y < 0f || y > parameters.MaxY)
                    continue;
                int cell = Math.Min((int)((x - parameters.MinX) / parameters.CullingCellSize), parameters.CellColumns - 1) * parameters.CellRows + Math.Min((int)((y - parameters.MinY) / parameters.CullingCellSize), parameters.CellRows - 1);
                // The count includes every visible vector in the cell, even ones the bounded heap
                // later drops, so the quota reflects true density.
                _cellVectorCounts[cell]++;
                CellEntry[] heap = _cellHeaps[cell];
                int heapSize = _cellHeapSizes[cell];
                CellEntry entry = default(CellEntry);
                entry.Index = j;
                entry.Key = magnitude;
                // While the heap has room the entry is pushed. Once it is full, the entry replaces
                // the weakest kept entry only if strictly larger, so ties keep the earlier vector.
                if (heapSize < cullingMaxVectorsPerCell)
                {
                    HeapPush(heap, ref heapSize, entry);
                    _cellHeapSizes[cell] = heapSize;
                }
                else if (magnitude > heap[0].Key)
                {
                    HeapReplaceRoot(heap, heapSize, entry);
                }
            }

            // The busiest cell's count is the reference for every quota.
            int maxCellCount = 0;
            for (int k = 0; k < parameters.CellTotal; k++)
            {
                if (_cellVectorCounts[k] > maxCellCount)
                    maxCellCount = _cellVectorCounts[k];
            }

            // Summing the quotas bounds the output, since each cell emits at most its quota.
            int totalQuota = 0;
            for (int l = 0; l < parameters.CellTotal; l++)
            {
                totalQuota += ComputeCellQuota(_cellVectorCounts[l], maxCellCount, cullingMaxVectorsPerCell);
            }

            // Math.Max keeps the buffer at least one entry long when no vector is visible.
            EnsureCapacity(ref _drawIndices, Math.Max(totalQuota, 1));
            int count = 0;
            for (int cell = 0; cell < parameters.CellTotal; cell++)
            {
                int cellCount = _cellVectorCounts[cell];
                if (cellCount == 0)
                    continue;
                // Recomputed per cell from the same inputs as the summing loop, so the total
                // emitted never exceeds the totalQuota the buffer was sized for.
                int quota = ComputeCellQuota(cellCount, maxCellCount, cullingMaxVectorsPerCell);
                CellEntry[] heap = _cellHeaps[cell];
                int heapSize = _cellHeapSizes[cell];
                // The weakest entries are popped until quota remain, so the strongest ones kept are
                // emitted. A cell only keeps min(quota, heapSize) of the at
                // most cullingMaxVectorsPerCell vectors it holds.
                while (heapSize > quota)
                {
                    // Decrementing first takes the last entry out of the heap. Placing it at the
                    // root and sifting down removes the old root, which is the weakest kept entry.
                    heapSize--;
                    HeapReplaceRoot(heap, heapSize, heap[heapSize]);
                }
                // Entries are emitted in heap array order, not sorted by magnitude.
                for (int n = 0; n < heapSize; n++)
                {
                    _drawIndices[count++] = heap[n].Index;
                }
            }

            return count;
        }

        /// <summary>
        /// Scales the per-cell limit by the cell's share of the busiest cell's count, rounded down,
        /// at least 1 and never more than the cell holds. With maxPerCell 4 and maxCellCount 20, a
        /// 20-vector cell gets 4, a 7-vector cell gets floor(1.4) = 1, and a 1-vector cell gets
        /// floor(0.2) raised to 1. With maxCellCount 3, a 3-vector cell gets min(4, 3) = 3.
        /// </summary>
        private static int ComputeCellQuota(int cellCount, int maxCellCount, int maxPerCell)
        {
            // An empty cell, or no vectors anywhere, gets no quota.
            if (cellCount == 0 || maxCellCount == 0)
                return 0;
            return Math.Min((int)Math.Max(1.0, Math.Floor((double)maxPerCell * (double)cellCount / (double)maxCellCount)), cellCount);
        }

        /// <summary>
        /// Appends the entry to a min-heap of count live entries and sifts it up, raising count
        /// through the ref parameter. The caller must ensure the array has room for one more.
        /// </summary>
        private static void HeapPush(CellEntry[] heap, ref int count, CellEntry entry)
        {
            heap[count] = entry;
            int index = count;
            count = index + 1;
            while (index > 0)
            {
                // Subtraction binds tighter than the shift, so this is (index - 1) / 2, the parent
                // slot.
                int parent = index - 1 >> 1;
                // Stops once the parent is no larger, which keeps each parent's key at or below
                // its children's.
                if (heap[parent].Key <= heap[index].Key)
                    break;
                CellEntry swap = heap[parent];
                heap[parent] = heap[index];
                heap[index] = swap;
                index = parent;
            }
        }

        /// <summary>
        /// Overwrites the root with entry and sifts it down among the first count slots, swapping
        /// with the smaller child at each step. It is used both to replace the weakest entry and,
        /// with count reduced and the last entry passed in, to pop it.
        /// </summary>
        private static void HeapReplaceRoot(CellEntry[] heap, int count, CellEntry entry)
        {
            heap[0] = entry;
            int index = 0;
            while (true)
            {
                int left = 2 * index + 1;
                int right = 2 * index + 2;
                int smallest = index;
                // Children at or past count are outside the heap and are ignored, including slots
                // left over from an earlier, larger heap.
                if (left < count && heap[left].Key < heap[smallest].Key)
                    smallest = left;
                if (right < count && heap[right].Key < heap[smallest].Key)
                    smallest = right;
                if (smallest == index)
                    return;
                CellEntry swap = heap[smallest];
                heap[smallest] = heap[index];
                heap[index] = swap;
                index = smallest;
            }
        }

        /// <summary>
        /// Draws each selected vector as one polyline with a single pen: origin to tip, out to the
        /// left barb, back to the tip and out to the right barb.
        /// </summary>
        private static void DrawOpenArrows(IRenderContext2D renderContext, in DrawParameters parameters, IPen2D pen, int[] drawIndices, int drawCount, float[] screenXs, float[] screenYs)
        {
            for (int i = 0; i < drawCount; i++)
            {
                int index = drawIndices[i];
                double x = screenXs[index];
                double y = screenYs[index];
                double magnitude = parameters.Magnitudes[index];
                // The tip comes from the data and vector values, the length mode, magnitude scale
                // and pixel length. The origin passed in is already in screen space.
                ComputeVectorEndpoints(parameters.XValues[index], parameters.YValues[index], parameters.XVectors[index], parameters.YVectors[index], magnitude, x, y, parameters.XCalculator, parameters.YCalculator, parameters.LengthMode, parameters.MagnitudeScale, parameters.PixelLength, out double lineX, out double lineY);
                double dx = lineX - x;
                double dy = lineY - y;
                double lengthSquared = dx * dx + dy * dy;
                // Zero-length arrows have no direction for a head, so they are skipped.
                if (lengthSquared < double.Epsilon)
                    continue;
                // Length limits apply only when set: the constructor stores -1 for a disabled
                // limit, which this > 0 test rejects. A MinVisibleLength of 3 px stores 9, so an
                // arrow with squared length 8 is skipped.
                if (parameters.MinVisibleLengthSquared > 0.0 && lengthSquared < parameters.MinVisibleLengthSquared)
                    continue;
                if (parameters.MaxVisibleLengthSquared > 0.0 && lengthSquared > parameters.MaxVisibleLengthSquared)
                    continue;
                // The head is built at the tip from the shaft direction dx, dy and its squared
                // length.
                VectorFieldDrawingProviderBase.ComputeArrowHead(dx, dy, lengthSquared, parameters.ArrowHeadLength, parameters.ArrowHeadWidth, lineX, lineY, out double arrowLeftX, out double arrowLeftY, out double arrowRightX, out double arrowRightY);
                using (SciChart.Drawing.Common.IPathDrawingContext lineContext = renderContext.BeginLine(pen, x, y))
                {
                    lineContext.MoveTo(lineX, lineY).MoveTo(arrowLeftX, arrowLeftY).MoveTo(lineX, lineY).MoveTo(arrowRightX, arrowRightY);
                }
            }
        }

        /// <summary>
        /// Draws each selected vector as a shaft line plus a filled triangle at the tip, with one
        /// shared pen and brush.
        /// </summary>
        private static void DrawFilledArrows(IRenderContext2D renderContext, in DrawParameters parameters, IPen2D pen, IBrush2D brush, int[] drawIndices, int drawCount, float[] screenXs, float[] screenYs)
        {
            for (int i = 0; i < drawCount; i++)
            {
                int index = drawIndices[i];
                double x = screenXs[index];
                double y = screenYs[index];
                double magnitude = parameters.Magnitudes[index];
                ComputeVectorEndpoints(parameters.XValues[index], parameters.YValues[index], parameters.XVectors[index], parameters.YVectors[index], magnitude, x, y, parameters.XCalculator, parameters.YCalculator, parameters.LengthMode, parameters.MagnitudeScale, parameters.PixelLength, out double lineX, out double lineY);
                double dx = lineX - x;
                double dy = lineY - y;
                double lengthSquared = dx * dx + dy * dy;
                if (lengthSquared < double.Epsilon)
                    continue;
                if (parameters.MinVisibleLengthSquared > 0.0 && lengthSquared < parameters.MinVisibleLengthSquared)
                    continue;
                if (parameters.MaxVisibleLengthSquared > 0.0 && lengthSquared > parameters.MaxVisibleLengthSquared)
                    continue;
                VectorFieldDrawingProviderBase.ComputeArrowHead(dx, dy, lengthSquared, parameters.ArrowHeadLength, parameters.ArrowHeadWidth, lineX, lineY, out double arrowLeftX, out double arrowLeftY, out double arrowRightX, out double arrowRightY);
                using (SciChart.Drawing.Common.IPathDrawingContext lineContext = renderContext.BeginLine(pen, x, y))
                {
                    lineContext.MoveTo(lineX, lineY);
                }

                // The triangle starts at the tip, runs through both barbs and closes back at the
                // tip.
                using (SciChart.Drawing.Common.IPathDrawingContext polygonContext = renderContext.BeginPolygon(brush, lineX, lineY, 0.0))
                {
                    polygonContext.MoveTo(arrowLeftX, arrowLeftY).MoveTo(arrowRightX, arrowRightY).MoveTo(lineX, lineY);
                }
            }
        }

        /// <summary>
        /// Same open-arrow shape as DrawOpenArrows, but each arrow's colour is resolved from its
        /// own values and a pen is fetched per arrow.
        /// </summary>
        private void DrawOpenArrowsColored(IRenderContext2D renderContext, in DrawParameters parameters, VectorFieldRenderableSeries series, SciChart.Charting.Model.DataSeries.VectorFieldDataSeriesBase dataSeries, SciChart.Charting.Visuals.PaletteProviders.IStrokePaletteProvider paletteProvider, int[] drawIndices, int drawCount, float[] screenXs, float[] screenYs)
        {
            VectorColorMode colorMode = series.ColorMode;
            HeatmapColorPalette colorMap = series.ColorMap;
            for (int i = 0; i < drawCount; i++)
            {
                int index = drawIndices[i];
                double x = screenXs[index];
                double y = screenYs[index];
                double vectorMagnitude = parameters.Magnitudes[index];
                ComputeVectorEndpoints(parameters.XValues[index], parameters.YValues[index], parameters.XVectors[index], parameters.YVectors[index], vectorMagnitude, x, y, parameters.XCalculator, parameters.YCalculator, parameters.LengthMode, parameters.MagnitudeScale, parameters.PixelLength, out double lineX, out double lineY);
                double dx = lineX - x;
                double dy = lineY - y;
                double lengthSquared = dx * dx + dy * dy;
                if (lengthSquared < double.Epsilon)
                    continue;
                if (parameters.MinVisibleLengthSquared > 0.0 && lengthSquared < parameters.MinVisibleLengthSquared)
                    continue;
                if (parameters.MaxVisibleLengthSquared > 0.0 && lengthSquared > parameters.MaxVisibleLengthSquared)
                    continue;
                // Only ByMagnitude mode passes the real magnitude into colour resolution; other
                // modes receive 0.
                double magnitude = (colorMode != VectorColorMode.ByMagnitude) ? 0.0 : vectorMagnitude;
                // Metadata is read only when the series reports having it; otherwise null is
                // passed.
                SciChart.Charting.Model.DataSeries.IPointMetadata metadata = parameters.HasMetadata ? dataSeries.Metadata[index] : null;
                System.Windows.Media.Color color = VectorFieldDrawingProviderBase.ResolveColor(series, colorMode, colorMap, paletteProvider, index, parameters.XVectors[index], parameters.YVectors[index], magnitude, metadata);
                SciChart.Drawing.Common.IPen2D pen = GetOrCreatePen(renderContext, color);
                VectorFieldDrawingProviderBase.ComputeArrowHead(dx, dy, lengthSquared, parameters.ArrowHeadLength, parameters.ArrowHeadWidth, lineX, lineY, out double arrowLeftX, out double arrowLeftY, out double arrowRightX, out double arrowRightY);
                using (SciChart.Drawing.Common.IPathDrawingContext lineContext = renderContext.BeginLine(pen, x, y))
                {
                    lineContext.MoveTo(lineX, lineY).MoveTo(arrowLeftX, arrowLeftY).MoveTo(lineX, lineY).MoveTo(arrowRightX, arrowRightY);
                }
            }
        }

        /// <summary>
        /// Filled-head counterpart of DrawOpenArrowsColored, where the resolved colour is used for
        /// both the shaft pen and the head brush.
        /// </summary>
        private void DrawFilledArrowsColored(IRenderContext2D renderContext, in DrawParameters parameters, VectorFieldRenderableSeries series, SciChart.Charting.Model.DataSeries.VectorFieldDataSeriesBase dataSeries, SciChart.Charting.Visuals.PaletteProviders.IStrokePaletteProvider paletteProvider, int[] drawIndices, int drawCount, float[] screenXs, float[] screenYs)
        {
            VectorColorMode colorMode = series.ColorMode;
            HeatmapColorPalette colorMap = series.ColorMap;
            for (int i = 0; i < drawCount; i++)
            {
                int index = drawIndices[i];
                double x = screenXs[index];
                double y = screenYs[index];
                double vectorMagnitude = parameters.Magnitudes[index];
                ComputeVectorEndpoints(parameters.XValues[index], parameters.YValues[index], parameters.XVectors[index], parameters.YVectors[index], vectorMagnitude, x, y, parameters.XCalculator, parameters.YCalculator, parameters.LengthMode, parameters.MagnitudeScale, parameters.PixelLength, out double lineX, out double lineY);
                double dx = lineX - x;
                double dy = lineY - y;
                double lengthSquared = dx * dx + dy * dy;
                if (lengthSquared < double.Epsilon)
                    continue;
                if (parameters.MinVisibleLengthSquared > 0.0 && lengthSquared < parameters.MinVisibleLengthSquared)
                    continue;
                if (parameters.MaxVisibleLengthSquared > 0.0 && lengthSquared > parameters.MaxVisibleLengthSquared)
                    continue;
                double magnitude = (colorMode != VectorColorMode.ByMagnitude) ? 0.0 : vectorMagnitude;
                SciChart.Charting.Model.DataSeries.IPointMetadata metadata = parameters.HasMetadata ? dataSeries.Metadata[index] : null;
                System.Windows.Media.Color color = VectorFieldDrawingProviderBase.ResolveColor(series, colorMode, colorMap, paletteProvider, index, parameters.XVectors[index], parameters.YVectors[index], magnitude, metadata);
                SciChart.Drawing.Common.IPen2D pen = GetOrCreatePen(renderContext, color);
                SciChart.Drawing.Common.IBrush2D brush = GetOrCreateBrush(renderContext, color);
                VectorFieldDrawingProviderBase.ComputeArrowHead(dx, dy, lengthSquared, parameters.ArrowHeadLength, parameters.ArrowHeadWidth, lineX, lineY, out double arrowLeftX, out double arrowLeftY, out double arrowRightX, out double arrowRightY);
                using (SciChart.Drawing.Common.IPathDrawingContext lineContext = renderContext.BeginLine(pen, x, y))
                {
                    lineContext.MoveTo(lineX, lineY);
                }

                using (SciChart.Drawing.Common.IPathDrawingContext polygonContext = renderContext.BeginPolygon(brush, lineX, lineY, 0.0))
                {
                    polygonContext.MoveTo(arrowLeftX, arrowLeftY).MoveTo(arrowRightX, arrowRightY).MoveTo(lineX, lineY);
                }
            }
        }

        /// <summary>
        /// Result of ComputeCellGrid: the pixel origin and side of the square cells, their column
        /// and row counts, and whether culling should run.
        /// </summary>
        private readonly struct CellGrid
        {
            public readonly double OriginX;

            public readonly double OriginY;

            public readonly double CellSize;

            public readonly int ColumnCount;

            public readonly int RowCount;

            /// <summary>
            /// Derived as columns times rows; it sizes every per-cell buffer.
            /// </summary>
            public readonly int CellCount;

            public readonly bool IsValid;

            public CellGrid(double originX, double originY, double cellSize, int columnCount, int rowCount, bool isValid)
            {
                OriginX = originX;
                OriginY = originY;
                CellSize = cellSize;
                ColumnCount = columnCount;
                RowCount = rowCount;
                CellCount = columnCount * rowCount;
                IsValid = isValid;
            }
        }

        /// <summary>
        /// Immutable snapshot of one draw's inputs, passed by readonly reference with in, so the
        /// helpers share it without copying its many fields.
        /// </summary>
        private readonly struct DrawParameters
        {
            public readonly double[] XValues;

            public readonly double[] YValues;

            public readonly double[] XVectors;

            public readonly double[] YVectors;

            public readonly double[] Magnitudes;

            public readonly SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> XCalculator;

            public readonly SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> YCalculator;

            public readonly VectorLengthMode LengthMode;

            public readonly double MagnitudeScale;

            public readonly double PixelLength;

            public readonly double ArrowHeadLength;

            /// <summary>
            /// Holds half of the series' ArrowHeadWidth, as OnDraw passes it.
            /// </summary>
            public readonly double ArrowHeadWidth;

            /// <summary>
            /// MaxX and MaxY are the viewport width and height, the inclusive upper bounds of the
            /// on-screen test.
            /// </summary>
            public readonly double MaxX;

            public readonly double MaxY;

            /// <summary>
            /// Squared so that comparisons skip a square root; -1 when the limit is off.
            /// </summary>
            public readonly double MinVisibleLengthSquared;

            public readonly double MaxVisibleLengthSquared;

            public readonly int VectorCount;

            public readonly bool HasMetadata;

            /// <summary>
            /// Copied from CellGrid.IsValid; it selects between culled and plain collection.
            /// </summary>
            public readonly bool IsCullingEnabled;

            public readonly double CullingCellSize;

            public readonly int CellColumns;

            public readonly int CellRows;

            public readonly int CellTotal;

            /// <summary>
            /// Grid origin in pixels, subtracted from a screen position before dividing by
            /// CullingCellSize.
            /// </summary>
            public readonly double MinX;

            public readonly double MinY;

            public readonly int CullingMaxVectorsPerCell;

            public DrawParameters(double[] xValues, double[] yValues, double[] xVectors, double[] yVectors, double[] magnitudes, SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> xCalculator, SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> yCalculator, VectorLengthMode lengthMode, double magnitudeScale, double pixelLength, double arrowHeadLength, double arrowHeadWidth, double maxX, double maxY, double minVisibleLength, double maxVisibleLength, int vectorCount, bool hasMetadata, bool isCullingEnabled, double cullingCellSize, int cellColumns, int cellRows, int cellTotal, double minX, double minY, int cullingMaxVectorsPerCell)
            {
                XValues = xValues;
                YValues = yValues;
                XVectors = xVectors;
                YVectors = yVectors;
                Magnitudes = magnitudes;
                XCalculator = xCalculator;
                YCalculator = yCalculator;
                LengthMode = lengthMode;
                MagnitudeScale = magnitudeScale;
                PixelLength = pixelLength;
                ArrowHeadLength = arrowHeadLength;
                ArrowHeadWidth = arrowHeadWidth;
                MaxX = maxX;
                MaxY = maxY;
                MinVisibleLengthSquared = minVisibleLength > 0.0 ? minVisibleLength * minVisibleLength : -1.0;
                MaxVisibleLengthSquared = maxVisibleLength > 0.0 ? maxVisibleLength * maxVisibleLength : -1.0;
                VectorCount = vectorCount;
                HasMetadata = hasMetadata;
                IsCullingEnabled = isCullingEnabled;
                CullingCellSize = cullingCellSize;
                CellColumns = cellColumns;
                CellRows = cellRows;
                CellTotal = cellTotal;
                MinX = minX;
                MinY = minY;
                CullingMaxVectorsPerCell = cullingMaxVectorsPerCell;
            }
        }

        /// <summary>
        /// Heap element whose Index is the data index of a vector and whose Key is its magnitude,
        /// which orders the heap.
        /// </summary>
        private struct CellEntry
        {
            public int Index;

            public double Key;
        }
    }
}
