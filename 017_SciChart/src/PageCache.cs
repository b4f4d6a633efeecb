/// <summary>
/// Accumulates signed edge coverage per pixel cell as line segments are walked, then groups the
/// resulting cells by row for scanline reading. Coordinates carry eight fractional bits.
/// RasterizeLine splits each segment at row edges and RenderHorizontalLine splits it at column
/// edges, adding height to WeightSum and height times twice the mean x to WeightedSum.
/// SetCurrentCell stores the finished cell whenever the walk moves on. BuildSpans stores the last
/// cell, then counting-sorts all cells by row and sorts each row with ItemSorter. GetSpanCount and
/// GetSpan read rows only after that, and Reset starts a new shape.
/// </summary>
internal sealed class PageCache {
    private int count;
    /// <summary>
    /// Stays null until the first cell with nonzero sums is stored.
    /// </summary>
    private DynamicList<ScanState> cells;
    /// <summary>
    /// Filled by BuildSpans: every stored cell regrouped so that each row's cells are contiguous.
    /// </summary>
    private DynamicList<ScanState> sortedCells;
    private DynamicList<PageCache.SpanInfo> spans;
    private ItemSorter sorter;
    private ScanState currentCell;
    /// <summary>
    /// Gives each new cell its MaxX and MaxY. Because SetCurrentCell compares against it, a change
    /// made through UpdateLast starts a new cell even at the same position.
    /// </summary>
    private ScanState styleCell;
    private int minX;
    private int minY;
    private int maxX;
    private int maxY;
    private bool finished;
    public PageCache() {
        sorter = new ItemSorter();
        sortedCells = new DynamicList<ScanState>();
        spans = new DynamicList<PageCache.SpanInfo>();
        // The bounds start inverted, so the first segment's cells replace them.
        minX = int.MaxValue;
        minY = int.MaxValue;
        maxX = -2147483647;
        maxY = -2147483647;
        finished = false;
        styleCell.Reset();
        currentCell.Reset();
    }
    public void Reset() {
        count = 0;
        currentCell.Reset();
        styleCell.Reset();
        finished = false;
        minX = int.MaxValue;
        minY = int.MaxValue;
        maxX = -2147483647;
        maxY = -2147483647;
    }
    public void UpdateLast(ScanState state) {
        styleCell.CopyMaxFrom(state);
    }
    public void RasterizeLine(int x1, int y1, int x2, int y2) {
        int shift = 8;
        int mask = 255;
        int scale = 256;
        int dx = x2 - x1;
        // Segments 2^22 subunits wide or wider are halved recursively, which keeps products such
        // as 256 × dx within 2^30.
        if (dx >= (int)PixelLimits.MaxPixels || dx <= -(int)PixelLimits.MaxPixels) {
            int centerX = x1 + x2 >> 1;
            int centerY = y1 + y2 >> 1;
            RasterizeLine(x1, y1, centerX, centerY);
            RasterizeLine(centerX, centerY, x2, y2);
            return;
        }
        int dy = y2 - y1;
        int cellX1 = x1 >> shift;
        int cellX2 = x2 >> shift;
        int cellY1 = y1 >> shift;
        int cellY2 = y2 >> shift;
        int fracY1 = y1 & mask;
        int fracY2 = y2 & mask;
        // Only the end cells are tested, since every cell of a straight segment lies between them.
        // BuildSpans relies on these bounds for its row indexes.
        if (cellX1 < minX) {
            minX = cellX1;
        }
        if (cellX1 > maxX) {
            maxX = cellX1;
        }
        if (cellY1 < minY) {
            minY = cellY1;
        }
        if (cellY1 > maxY) {
            maxY = cellY1;
        }
        if (cellX2 < minX) {
            minX = cellX2;
        }
        if (cellX2 > maxX) {
            maxX = cellX2;
        }
        if (cellY2 < minY) {
            minY = cellY2;
        }
        if (cellY2 > maxY) {
            maxY = cellY2;
        }
        SetCurrentCell(cellX1, cellY1);
        if (cellY1 == cellY2) {
            RenderHorizontalLine(cellY1, x1, fracY1, x2, fracY2);
            return;
        }
        int step = 1;
        int first;
        int delta;
        if (dx == 0) {
            int cellX = x1 >> shift;
            // This is twice the fractional x, the same form as the (fracX1 + fracX2) term that
            // RenderHorizontalLine uses.
            int twoFracX = x1 - (cellX << shift) << 1;
            // first is the row edge the segment leaves through: 256 going down and 0 going up, so
            // the heights carry the direction's sign.
            first = scale;
            if (dy < 0) {
                first = 0;
                step = -1;
            }
            // For example, going from y 0x110 to 0x330 gives heights 240, 256 and 48 in rows 1, 2
            // and 3, which sum to 0x220.
            delta = first - fracY1;
            currentCell.WeightSum += delta;
            currentCell.WeightedSum += twoFracX * delta;
            cellY1 += step;
            SetCurrentCell(cellX, cellY1);
            delta = first + first - scale;
            int area = twoFracX * delta;
            while (cellY1 != cellY2) {
                // Assignment is enough here, because SetCurrentCell has just started a zeroed cell
                // in a new row.
                currentCell.WeightSum = delta;
                currentCell.WeightedSum = area;
                cellY1 += step;
                SetCurrentCell(cellX, cellY1);
            }
            delta = fracY2 - scale + first;
            currentCell.WeightSum += delta;
            currentCell.WeightedSum += twoFracX * delta;
            return;
        }
        // The x distance to the first row edge is (height to that edge × dx) / dy. Going up, that
        // height is fracY1 and dy is made positive.
        int product = (scale - fracY1) * dx;
        first = scale;
        if (dy < 0) {
            product = fracY1 * dx;
            first = 0;
            step = -1;
            dy = -dy;
        }
        delta = product / dy;
        int modulo = product % dy;
        // C# division truncates toward zero, and this step turns it into floor division. For
        // example, −300 / 256 becomes −2 remainder 212 instead of −1 remainder −44.
        if (modulo < 0) {
            delta--;
            modulo += dy;
        }
        int fromX = x1 + delta;
        RenderHorizontalLine(cellY1, x1, fracY1, fromX, first);
        cellY1 += step;
        SetCurrentCell(fromX >> shift, cellY1);
        if (cellY1 != cellY2) {
            // Each full row advances x by 256 × dx / dy. lift holds the whole part and remainder
            // accumulates the fraction, so the crossing points stay exact in integers.
            product = scale * dx;
            int lift = product / dy;
            int remainder = product % dy;
            if (remainder < 0) {
                lift--;
                remainder += dy;
            }
            // With modulo biased by −dy, the test below fires exactly when the carried remainder
            // reaches dy, adding one subunit to that row's step.
            modulo -= dy;
            while (cellY1 != cellY2) {
                delta = lift;
                modulo += remainder;
                if (modulo >= 0) {
                    modulo -= dy;
                    delta++;
                }
                int toX = fromX + delta;
                RenderHorizontalLine(cellY1, fromX, scale - first, toX, first);
                fromX = toX;
                cellY1 += step;
                SetCurrentCell(fromX >> shift, cellY1);
            }
        }
        RenderHorizontalLine(cellY1, fromX, scale - first, x2, fracY2);
    }
    public int GetMinX() {
        return minX;
    }
    public int GetMinY() {
        return minY;
    }
    public int GetMaxX() {
        return maxX;
    }
    public int GetMaxY() {
        return maxY;
    }
    public void BuildSpans() {
        if (finished) {
            return;
        }
        // Stores the pending cell, then clears it so that its sums cannot be stored a second time.
        AddCurrentCell();
        currentCell.MinX = int.MaxValue;
        currentCell.MinY = int.MaxValue;
        currentCell.WeightSum = 0;
        currentCell.WeightedSum = 0;
        // With no cells, finished stays false and the spans are left as they were.
        if (count == 0) {
            return;
        }
        sortedCells.InitializeSize(count);
        spans.InitializeSize(maxY - minY + 1);
        spans.ResetItems();
        ScanState[] source = cells.Items;
        PageCache.SpanInfo[] spanItems = spans.Items;
        ScanState[] sorted = sortedCells.Items;
        // The first pass counts the cells in each row, keeping the count in Start.
        for (int i = 0; i < count; i++) {
            int row = source[i].MinY - minY;
            spanItems[row].Start++;
        }
        int start = 0;
        int spanCount = spans.GetCount();
        // Turns the counts into exclusive prefix offsets; for example, counts 2, 0, 3 become
        // starts 0, 2, 2.
        for (int i = 0; i < spanCount; i++) {
            int length = spanItems[i].Start;
            spanItems[i].Start = start;
            start += length;
        }
        // Length acts as each row's fill cursor, so every row ends up holding exactly its counted
        // cells.
        for (int i = 0; i < count; i++) {
            int row = source[i].MinY - minY;
            int rowStart = spanItems[row].Start;
            int rowLength = spanItems[row].Length;
            sorted[rowStart + rowLength] = source[i];
            spanItems[row].Length++;
        }
        for (int i = 0; i < spanCount; i++) {
            if (spanItems[i].Length != 0) {
                // The end index passed here is inclusive.
                sorter.SortRange(sorted, spanItems[i].Start, spanItems[i].Start + spanItems[i].Length - 1);
            }
        }
        finished = true;
    }
    public int GetCount() {
        return count;
    }
    /// <summary>
    /// y is an absolute cell row, rebased by minY. It is only meaningful after BuildSpans has run,
    /// and only for rows from minY to maxY.
    /// </summary>
    public int GetSpanCount(int y) {
        return spans.ToArray()[y - minY].Length;
    }
    /// <summary>
    /// Returns the whole sorted array together with the row's offset; the caller reads
    /// GetSpanCount(y) entries starting at start.
    /// </summary>
    public void GetSpan(int y, out ScanState[] items, out int start) {
        items = sortedCells.ToArray();
        start = spans[y - minY].Start;
    }
    public bool IsFinished() {
        return finished;
    }
    private void SetCurrentCell(int x, int y) {
        if (currentCell.DiffersFrom(x, y, styleCell)) {
            AddCurrentCell();
            currentCell.CopyMaxFrom(styleCell);
            currentCell.MinX = x;
            currentCell.MinY = y;
            currentCell.WeightSum = 0;
            currentCell.WeightedSum = 0;
        }
    }
    private void AddCurrentCell() {
        // A cell whose two sums are both zero adds no coverage and is not stored.
        if ((currentCell.WeightedSum | currentCell.WeightSum) == 0) {
            return;
        }
        // Once MaxSize cells are stored, any further cells are dropped.
        if (count >= (int)SamplingLimits.MaxSize) {
            return;
        }
        EnsureCapacity();
        cells.ToArray()[count].CopyFrom(currentCell);
        count++;
    }
    private void EnsureCapacity() {
        // Keeps at least one free slot. Growth adds BlockSize entries and copies the existing
        // cells across.
        if (cells != null && count + 1 < cells.GetCapacityValue()) {
            return;
        }
        if (count < (int)SamplingLimits.MaxSize) {
            DynamicList<ScanState> grown = new DynamicList<ScanState>(count + (int)SamplingLimits.BlockSize);
            if (cells != null) {
                grown.CopyFrom(cells);
            }
            cells = grown;
        }
    }
    /// <summary>
    /// Walks the part of a segment inside one cell row. y1 and y2 are heights within that row, from
    /// 0 to 256.
    /// </summary>
    private void RenderHorizontalLine(int cellY, int x1, int y1, int x2, int y2) {
        int cellX1 = x1 >> 8;
        int cellX2 = x2 >> 8;
        int fracX1 = x1 & 255;
        int fracX2 = x2 & 255;
        // With no change in height there is no coverage, so the walk only moves to the end cell.
        if (y1 == y2) {
            SetCurrentCell(cellX2, cellY);
            return;
        }
        int delta;
        if (cellX1 == cellX2) {
            delta = y2 - y1;
            currentCell.WeightSum += delta;
            currentCell.WeightedSum += (fracX1 + fracX2) * delta;
            return;
        }
        // Uses the same edge stepping as RasterizeLine with x and y swapped: the height to the
        // first column edge is (distance to that edge × height) / dx.
        int product = (256 - fracX1) * (y2 - y1);
        int first = 256;
        int step = 1;
        int dx = x2 - x1;
        if (dx < 0) {
            product = fracX1 * (y2 - y1);
            first = 0;
            step = -1;
            dx = -dx;
        }
        delta = product / dx;
        int modulo = product % dx;
        if (modulo < 0) {
            delta--;
            modulo += dx;
        }
        currentCell.WeightSum += delta;
        currentCell.WeightedSum += (fracX1 + first) * delta;
        cellX1 += step;
        SetCurrentCell(cellX1, cellY);
        y1 += delta;
        if (cellX1 != cellX2) {
            // y1 has already advanced by delta, so y2 − y1 + delta is the full height change
            // across the row.
            product = 256 * (y2 - y1 + delta);
            int lift = product / dx;
            int remainder = product % dx;
            if (remainder < 0) {
                lift--;
                remainder += dx;
            }
            modulo -= dx;
            while (cellX1 != cellX2) {
                delta = lift;
                modulo += remainder;
                if (modulo >= 0) {
                    modulo -= dx;
                    delta++;
                }
                currentCell.WeightSum += delta;
                // A middle cell is crossed from edge to edge, so twice its mean x is 0 + 256.
                currentCell.WeightedSum += 256 * delta;
                y1 += delta;
                cellX1 += step;
                SetCurrentCell(cellX1, cellY);
            }
        }
        // The remaining height goes to the end cell. Moving right, it is entered from the left
        // edge; moving left, from the right edge.
        delta = y2 - y1;
        currentCell.WeightSum += delta;
        currentCell.WeightedSum += (fracX2 + 256 - first) * delta;
    }
    /// <summary>
    /// BlockSize is the growth step used by EnsureCapacity, and MaxSize is the cap on stored cells.
    /// </summary>
    private enum SamplingLimits : int {
        ShiftBits = 12,
        BlockSize = 4096,
        BlockMask = 4095,
        Scale = 256,
        MaxSize = 4194304,
    }
    private struct SpanInfo {
        /// <summary>
        /// Offset of the row's first cell in sortedCells; before the prefix pass it holds the row's
        /// count instead.
        /// </summary>
        internal int Start;
        internal int Length;
    }
    private enum PixelLimits : int {
        MaxPixels = 4194304,
    }
    private enum Levels : int {
        Depth = 9,
    }
}
