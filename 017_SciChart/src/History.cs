/*
 * Turns path outlines into per-row pixel coverage. BindWithIndex reads a canvas path and feeds
 * MoveTo, LineTo and ClosePolygon; these clip each edge through ClipLineTo and LineClipY, and Line
 * and HorizontalLine spread it over cells of signed cover and area keyed by pixel column and row.
 * IsActive closes the open path and SortCells buckets the cells by row, sorted by x. Matches then
 * sweeps rows from minY to maxY, carrying cover across each row and turning it into alpha through
 * Alpha and the gamma table. Calls go bind, IsActive, then Matches until false; binding after the
 * sort drops the old cells through Detach.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Scanline rasteriser. The edges of the paths bound to it are accumulated as cells in 1/256
/// pixel steps, clipped to the clip box; the cells are then swept row by row into coverage runs
/// filled by the non-zero winding rule.
/// </summary>
internal sealed class History : IRenderSession
{
    /// <summary>
    /// Coordinates are integers in 24.8 fixed point: Scale is 256 subpixel steps per pixel and Mask
    /// keeps the fraction, so 3.5 pixels is 896.
    /// </summary>
    private const int Shift = 8;
    private const int Scale = 1 << Shift;
    private const int Mask = Scale - 1;
    private const int CoverMask = 255;
    /// <summary>
    /// Line halves an edge whose x extent reaches 16384 pixels, which keeps products such as (Scale
    /// - fy1) * dx within int range, at most 256 * 2^22 = 2^30.
    /// </summary>
    private const int DxLimit = 16384 << Shift;

    /// <summary>
    /// Only StatusLineTo lets ClosePolygon add a closing edge, so a lone move or a path already
    /// closed adds nothing more.
    /// </summary>
    private const int StatusInitial = 0;
    private const int StatusMoveTo = 1;
    private const int StatusLineTo = 2;
    private const int StatusClosed = 3;

    /// <summary>
    /// current is the cell being accumulated; AddCurrentCell moves it into cells when the edge
    /// reaches another cell, and sorted records that SortCells has bucketed them into rows.
    /// </summary>
    private readonly List<Cell> cells = new List<Cell>();
    private readonly int[] gamma = new int[256];
    private Cell current;
    private bool sorted;
    private List<Cell>[] rows;
    /// <summary>
    /// Bounds of the stored cells in pixels; Detach resets them to MaxValue and MinValue so the
    /// first stored cell sets them. scanY is the next row Matches examines.
    /// </summary>
    private int minX;
    private int minY;
    private int maxX;
    private int maxY;
    private int scanY;

    /// <summary>
    /// The clip box is in fixed point; lastX, lastY and lastFlags hold the previous vertex and its
    /// outcode so each edge is clipped from the last point, and startX, startY is the move-to point
    /// the closing edge returns to.
    /// </summary>
    private bool clipping;
    private int clipX1;
    private int clipY1;
    private int clipX2;
    private int clipY2;
    private int startX;
    private int startY;
    private int lastX;
    private int lastY;
    private int lastFlags;
    private int status;

    public History()
    {
        for (int i = 0; i < gamma.Length; i++)
        {
            // Identity table until Attach replaces it, so coverage is used unchanged.
            gamma[i] = i;
        }

        Detach();
    }

    private struct Cell
    {
        public int X;
        public int Y;
        public int Cover;
        public int Area;
    }

    /// <summary>
    /// Clips every edge added later to the box (x1, y1)-(x2, y2), in pixels.
    /// </summary>
    public void SetRect(double x1, double y1, double x2, double y2)
    {
        // Cells already added are dropped here; the box is normalised, so (10, 0, 2, 5) gives x
        // from 512 to 2560 and y from 0 to 1280.
        Detach();
        clipping = true;
        clipX1 = Upscale(Math.Min(x1, x2));
        clipY1 = Upscale(Math.Min(y1, y2));
        clipX2 = Upscale(Math.Max(x1, x2));
        clipY2 = Upscale(Math.Max(y1, y2));
    }

    public void SetClipBounds(Bounds bounds)
    {
        SetRect(bounds.MinX, bounds.MinY, bounds.MaxX, bounds.MaxY);
    }

    /// <summary>
    /// The clip box in pixels; all zero while no box is set.
    /// </summary>
    public Bounds GetClipBounds()
    {
        return clipping ? new Bounds(clipX1 / (double)Scale, clipY1 / (double)Scale, clipX2 / (double)Scale, clipY2 / (double)Scale) : new Bounds(0, 0, 0, 0);
    }

    /// <summary>
    /// Returns minX, the smallest stored cell column; GetHeight, GetDepth and GetLevel likewise
    /// return minY, maxX and maxY, and Painter passes GetWidth and GetDepth to the scanline's
    /// Reserve.
    /// </summary>
    public int GetWidth()
    {
        return minX;
    }

    public int GetHeight()
    {
        return minY;
    }

    public int GetDepth()
    {
        return maxX;
    }

    public int GetLevel()
    {
        return maxY;
    }

    /// <summary>
    /// Maps each coverage value c (0..255) through 255 * f(c / 255).
    /// </summary>
    public void Attach(Snapshot snapshot)
    {
        for (int i = 0; i < gamma.Length; i++)
        {
            // For index 128 f is evaluated at about 0.502; an identity f gives 128 back after
            // rounding.
            gamma[i] = (int)Math.Round(snapshot.GetGamma(i / 255.0) * 255.0);
        }
    }

    /// <summary>
    /// Drops every cell and open path; the clip box stays.
    /// </summary>
    public void Detach()
    {
        cells.Clear();
        // The MaxValue sentinel differs from any real cell, so the first SetCurrentCell flushes
        // it, and with zero cover and area it is not stored.
        current = new Cell { X = int.MaxValue, Y = int.MaxValue };
        sorted = false;
        minX = minY = int.MaxValue;
        maxX = maxY = int.MinValue;
        status = StatusInitial;
    }

    public void Bind(Canvas2 canvas)
    {
        BindWithIndex(canvas, 0);
    }

    /// <summary>
    /// Adds the outline of path pathIndex of canvas. Curve points are joined by straight edges.
    /// </summary>
    public void BindWithIndex(Canvas2 canvas, int pathIndex)
    {
        double x;
        double y;
        Iteration.ElementKind kind;
        canvas.SetCursor(pathIndex);
        // Once cells are sorted for sweeping, a new path starts afresh instead of mixing into the
        // sorted rows.
        if (sorted)
        {
            Detach();
        }

        // A line kind starts a subpath through MoveTo, which first closes the previous one;
        // standard kinds add straight edges, closed kinds close, and other kinds are skipped until
        // the None kind ends the loop.
        while (!Iteration.IsNone(kind = canvas.ReadNext(out x, out y)))
        {
            if (Iteration.IsLine(kind))
            {
                MoveTo(Upscale(x), Upscale(y));
            }
            else if (Iteration.IsStandardKind(kind))
            {
                LineTo(Upscale(x), Upscale(y));
            }
            else if (Iteration.IsClosed(kind))
            {
                ClosePolygon();
            }
        }
    }

    /// <summary>
    /// Closes the open path and orders the cells; false when nothing was covered.
    /// </summary>
    public bool IsActive()
    {
        // The non-zero rule needs closed outlines, so the edge back to the start is added before
        // SortCells flushes the last cell.
        ClosePolygon();
        SortCells();
        if (cells.Count == 0)
        {
            return false;
        }

        scanY = minY;
        return true;
    }

    /// <summary>
    /// Writes the coverage runs of the next covered row into the scanline; false after the last.
    /// </summary>
    public bool Matches(Brush2 scanline)
    {
        // A row whose cells all give zero alpha yields no spans and is skipped, so a true result
        // always carries at least one span.
        while (true)
        {
            if (scanY > maxY)
            {
                return false;
            }

            scanline.Begin();
            // rows is indexed from minY; a row without cells is null and counts as empty.
            List<Cell> row = rows[scanY - minY];
            int count = row == null ? 0 : row.Count;
            // cover is the winding sum carried from left to right; cells sharing an X sit together
            // after the sort and are merged by the inner loop.
            int cover = 0;
            int index = 0;
            while (index < count)
            {
                Cell cell = row[index];
                int x = cell.X;
                int area = cell.Area;
                cover += cell.Cover;
                index++;
                while (index < count && row[index].X == x)
                {
                    area += row[index].Area;
                    cover += row[index].Cover;
                    index++;
                }

                if (area != 0)
                {
                    // Partial coverage of this cell. Example: one edge crossing the whole row at x
                    // fraction 128 gives cover 256 and area 2 * 128 * 256 = 65536; (256 << 9) -
                    // 65536 = 65536, and Alpha turns that into 128, half covered.
                    int alpha = Alpha((cover << (Shift + 1)) - area);
                    if (alpha != 0)
                    {
                        scanline.CheckValue(x, alpha);
                    }

                    // The partial pixel is used up, so any following span starts at the next
                    // pixel.
                    x++;
                }

                if (index < count && row[index].X > x)
                {
                    // Pixels between this cell and the next are wholly in or out, so the carried
                    // cover alone decides; cover 256 gives 256, clamped to 255.
                    int alpha = Alpha(cover << (Shift + 1));
                    if (alpha != 0)
                    {
                        scanline.CheckRange(x, row[index].X - x, alpha);
                    }
                }
            }

            if (scanline.GetCount() != 0)
            {
                // Breaking keeps scanY on the emitted row for End before it advances.
                break;
            }

            scanY++;
        }

        scanline.End(scanY);
        scanY++;
        return true;
    }

    private int Alpha(int area)
    {
        // Shifting by 9 scales cover * 512 - area to 0..256; Math.Abs treats both windings alike,
        // and values above 255, such as 512 from two overlapping same-direction edges, clamp to
        // 255 before the gamma lookup.
        int cover = Math.Abs(area >> (Shift * 2 + 1 - 8));
        return gamma[cover > CoverMask ? CoverMask : cover];
    }

    private static int Upscale(double value)
    {
        // 2.3 pixels gives 588.8, which rounds to 589.
        return (int)Math.Round(value * Scale);
    }

    private void MoveTo(int x, int y)
    {
        if (sorted)
        {
            Detach();
        }

        // An open subpath is closed before the new start replaces startX and startY.
        ClosePolygon();
        startX = lastX = x;
        startY = lastY = y;
        // The outcode is only needed while clipping is on.
        lastFlags = clipping ? ClipFlags(x, y) : 0;
        status = StatusMoveTo;
    }

    private void LineTo(int x, int y)
    {
        ClipLineTo(x, y);
        status = StatusLineTo;
    }

    private void ClosePolygon()
    {
        if (status == StatusLineTo)
        {
            // The closing edge goes through the same clipping as any other edge.
            ClipLineTo(startX, startY);
            status = StatusClosed;
        }
    }

    private int ClipFlags(int x, int y)
    {
        // Outcode bits: 1 for x past clipX2, 2 for y past clipY2, 4 for x before clipX1, 8 for y
        // before clipY1.
        return (x > clipX2 ? 1 : 0) | (y > clipY2 ? 2 : 0) | (x < clipX1 ? 4 : 0) | (y < clipY1 ? 8 : 0);
    }

    private int ClipFlagsY(int y)
    {
        return (y > clipY2 ? 2 : 0) | (y < clipY1 ? 8 : 0);
    }

    /// <summary>
    /// The product is formed in double so it cannot overflow int, then rounded to nearest.
    /// </summary>
    private static int MulDiv(double a, double b, double c)
    {
        return (int)Math.Round(a * b / c);
    }

    /// <summary>
    /// Edges beyond the left or right of the clip box run along that side instead, so the winding
    /// of the rows they span is kept; parts above or below the box are dropped.
    /// </summary>
    private void ClipLineTo(int x2, int y2)
    {
        int x1 = lastX;
        int y1 = lastY;
        if (!clipping)
        {
            Line(x1, y1, x2, y2);
        }
        else
        {
            int f1 = lastFlags;
            int f2 = ClipFlags(x2, y2);
            // Mask 10 holds the vertical bits; when both ends lie beyond the same top or bottom
            // side the edge adds nothing and only the last point moves.
            if ((f1 & 10) == (f2 & 10) && (f1 & 10) != 0)
            {
                lastX = x2;
                lastY = y2;
                lastFlags = f2;
                return;
            }

            int y3, y4, f3, f4;
            // The start's horizontal bits, shifted up one place, sit beside the end's: start left
            // and end inside gives 8, start right and end left gives 6, both right gives 3.
            switch (((f1 & 5) << 1) | (f2 & 5))
            {
                case 0:
                    LineClipY(x1, y1, x2, y2, f1, f2);
                    break;
                case 1:
                    // y3 is where the edge meets clipX2, by similar triangles: from (0, 0) to
                    // (512, 256) with clipX2 256 gives y3 128.
                    y3 = y1 + MulDiv(clipX2 - x1, y2 - y1, x2 - x1);
                    f3 = ClipFlagsY(y3);
                    LineClipY(x1, y1, clipX2, y3, f1, f3);
                    LineClipY(clipX2, y3, clipX2, y2, f3, f2);
                    break;
                case 2:
                    y3 = y1 + MulDiv(clipX2 - x1, y2 - y1, x2 - x1);
                    f3 = ClipFlagsY(y3);
                    LineClipY(clipX2, y1, clipX2, y3, f1, f3);
                    LineClipY(clipX2, y3, x2, y2, f3, f2);
                    break;
                case 3:
                    // Both ends right of the box: a vertical run on clipX2 over the same y range
                    // keeps the winding of those rows.
                    LineClipY(clipX2, y1, clipX2, y2, f1, f2);
                    break;
                case 4:
                    y3 = y1 + MulDiv(clipX1 - x1, y2 - y1, x2 - x1);
                    f3 = ClipFlagsY(y3);
                    LineClipY(x1, y1, clipX1, y3, f1, f3);
                    LineClipY(clipX1, y3, clipX1, y2, f3, f2);
                    break;
                case 6:
                    y3 = y1 + MulDiv(clipX2 - x1, y2 - y1, x2 - x1);
                    y4 = y1 + MulDiv(clipX1 - x1, y2 - y1, x2 - x1);
                    f3 = ClipFlagsY(y3);
                    f4 = ClipFlagsY(y4);
                    LineClipY(clipX2, y1, clipX2, y3, f1, f3);
                    LineClipY(clipX2, y3, clipX1, y4, f3, f4);
                    LineClipY(clipX1, y4, clipX1, y2, f4, f2);
                    break;
                case 8:
                    y3 = y1 + MulDiv(clipX1 - x1, y2 - y1, x2 - x1);
                    f3 = ClipFlagsY(y3);
                    LineClipY(clipX1, y1, clipX1, y3, f1, f3);
                    LineClipY(clipX1, y3, x2, y2, f3, f2);
                    break;
                case 9:
                    y3 = y1 + MulDiv(clipX1 - x1, y2 - y1, x2 - x1);
                    y4 = y1 + MulDiv(clipX2 - x1, y2 - y1, x2 - x1);
                    f3 = ClipFlagsY(y3);
                    f4 = ClipFlagsY(y4);
                    LineClipY(clipX1, y1, clipX1, y3, f1, f3);
                    LineClipY(clipX1, y3, clipX2, y4, f3, f4);
                    LineClipY(clipX2, y4, clipX2, y2, f4, f2);
                    break;
                case 12:
                    LineClipY(clipX1, y1, clipX1, y2, f1, f2);
                    break;
            }

            // The outcode of the unclipped end is kept, so the next edge starts from the true
            // point.
            lastFlags = f2;
        }

        lastX = x2;
        lastY = y2;
    }

    private void LineClipY(int x1, int y1, int x2, int y2, int f1, int f2)
    {
        // Only the vertical bits matter here; horizontal overflow has already been pinned to the
        // box sides.
        f1 &= 10;
        f2 &= 10;
        if ((f1 | f2) == 0)
        {
            Line(x1, y1, x2, y2);
            return;
        }

        if (f1 == f2)
        {
            return;
        }

        // Crossings with the top and bottom sides use the original ends: from (0, -256) to (512,
        // 256) with clipY1 0 the start moves to (256, 0).
        int tx1 = x1, ty1 = y1, tx2 = x2, ty2 = y2;
        if ((f1 & 8) != 0)
        {
            tx1 = x1 + MulDiv(clipY1 - y1, x2 - x1, y2 - y1);
            ty1 = clipY1;
        }

        if ((f1 & 2) != 0)
        {
            tx1 = x1 + MulDiv(clipY2 - y1, x2 - x1, y2 - y1);
            ty1 = clipY2;
        }

        if ((f2 & 8) != 0)
        {
            tx2 = x1 + MulDiv(clipY1 - y1, x2 - x1, y2 - y1);
            ty2 = clipY1;
        }

        if ((f2 & 2) != 0)
        {
            tx2 = x1 + MulDiv(clipY2 - y1, x2 - x1, y2 - y1);
            ty2 = clipY2;
        }

        Line(tx1, ty1, tx2, ty2);
    }

    private void SetCurrentCell(int x, int y)
    {
        // Revisiting a cell later adds a second entry with the same X and Y, which Matches merges.
        if (current.X != x || current.Y != y)
        {
            AddCurrentCell();
            current.X = x;
            current.Y = y;
            current.Cover = 0;
            current.Area = 0;
        }
    }

    private void AddCurrentCell()
    {
        // Empty cells are not stored, and the bounds grow only with stored cells.
        if ((current.Area | current.Cover) != 0)
        {
            cells.Add(current);
            minX = Math.Min(minX, current.X);
            maxX = Math.Max(maxX, current.X);
            minY = Math.Min(minY, current.Y);
            maxY = Math.Max(maxY, current.Y);
        }
    }

    /// <summary>
    /// Adds the cells an edge crosses, in 1/256 pixel coordinates.
    /// </summary>
    private void Line(int x1, int y1, int x2, int y2)
    {
        int dx = x2 - x1;
        if (dx >= DxLimit || dx <= -DxLimit)
        {
            // Halving at the midpoint until each piece is below DxLimit; >> 1 rounds toward
            // negative infinity.
            int cx = (x1 + x2) >> 1;
            int cy = (y1 + y2) >> 1;
            Line(x1, y1, cx, cy);
            Line(cx, cy, x2, y2);
            return;
        }

        int dy = y2 - y1;
        int ex1 = x1 >> Shift;
        int ex2 = x2 >> Shift;
        int ey1 = y1 >> Shift;
        int ey2 = y2 >> Shift;
        int fy1 = y1 & Mask;
        int fy2 = y2 & Mask;
        int first, incr, delta, p, mod;

        SetCurrentCell(ex1, ey1);
        // An edge within one pixel row goes whole to HorizontalLine.
        if (ey1 == ey2)
        {
            HorizontalLine(ey1, x1, fy1, x2, fy2);
            return;
        }

        incr = 1;
        // Vertical edge: every row hits column ex, so area is cover times twice the x fraction;
        // first is the row side the edge leaves through, Scale going down and 0 going up.
        if (dx == 0)
        {
            int ex = x1 >> Shift;
            int twoFx = (x1 - (ex << Shift)) << 1;
            first = Scale;
            if (dy < 0)
            {
                first = 0;
                incr = -1;
            }

            delta = first - fy1;
            current.Cover += delta;
            current.Area += twoFx * delta;
            ey1 += incr;
            SetCurrentCell(ex, ey1);
            // Each full middle row gets +256 going down or -256 going up; each is a fresh cell, so
            // cover and area are set directly.
            delta = first + first - Scale;
            int area = twoFx * delta;
            while (ey1 != ey2)
            {
                current.Cover = delta;
                current.Area = area;
                ey1 += incr;
                SetCurrentCell(ex, ey1);
            }

            delta = fy2 - Scale + first;
            current.Cover += delta;
            current.Area += twoFx * delta;
            return;
        }

        // p / dy is the x travel to the first row boundary, floored by the mod fix below: fy1 64,
        // dy 512 down and dx 256 give p 49152 and delta 96.
        p = (Scale - fy1) * dx;
        first = Scale;
        if (dy < 0)
        {
            p = fy1 * dx;
            first = 0;
            incr = -1;
            dy = -dy;
        }

        delta = p / dy;
        mod = p % dy;
        if (mod < 0)
        {
            delta--;
            mod += dy;
        }

        int xFrom = x1 + delta;
        HorizontalLine(ey1, x1, fy1, xFrom, first);
        ey1 += incr;
        SetCurrentCell(xFrom >> Shift, ey1);
        if (ey1 != ey2)
        {
            // lift and rem give the x step per full row, and mod carries the remainder so error
            // stays under a step: dx 256 and dy 768 give lift 85 and rem 256, one row in three
            // stepping 86, 256 over three rows.
            p = Scale * dx;
            int lift = p / dy;
            int rem = p % dy;
            if (rem < 0)
            {
                lift--;
                rem += dy;
            }

            mod -= dy;
            while (ey1 != ey2)
            {
                delta = lift;
                mod += rem;
                if (mod >= 0)
                {
                    mod -= dy;
                    delta++;
                }

                int xTo = xFrom + delta;
                HorizontalLine(ey1, xFrom, Scale - first, xTo, first);
                xFrom = xTo;
                ey1 += incr;
                SetCurrentCell(xFrom >> Shift, ey1);
            }
        }

        // The last row runs from the entry side to fy2.
        HorizontalLine(ey1, xFrom, Scale - first, x2, fy2);
    }

    /// <summary>
    /// Adds the cells of the part of an edge inside pixel row ey; y1 and y2 are the heights within
    /// that row.
    /// </summary>
    private void HorizontalLine(int ey, int x1, int y1, int x2, int y2)
    {
        int ex1 = x1 >> Shift;
        int ex2 = x2 >> Shift;
        int fx1 = x1 & Mask;
        int fx2 = x2 & Mask;
        int delta, p, first, dx, incr, lift, mod, rem;

        // Zero height adds no cover; only the current cell moves to the end.
        if (y1 == y2)
        {
            SetCurrentCell(ex2, ey);
            return;
        }

        // Within one cell the area is a trapezoid over both x fractions.
        if (ex1 == ex2)
        {
            delta = y2 - y1;
            current.Cover += delta;
            current.Area += (fx1 + fx2) * delta;
            return;
        }

        // The mirror of Line with x and y swapped: first is the column side the edge leaves
        // through, Scale moving right and 0 moving left.
        p = (Scale - fx1) * (y2 - y1);
        first = Scale;
        incr = 1;
        dx = x2 - x1;
        if (dx < 0)
        {
            p = fx1 * (y2 - y1);
            first = 0;
            incr = -1;
            dx = -dx;
        }

        delta = p / dx;
        mod = p % dx;
        if (mod < 0)
        {
            delta--;
            mod += dx;
        }

        current.Cover += delta;
        current.Area += (fx1 + first) * delta;
        ex1 += incr;
        SetCurrentCell(ex1, ey);
        y1 += delta;
        if (ex1 != ex2)
        {
            // y1 has already moved by delta, so y2 - y1 + delta is the segment's full height and
            // lift is the height per whole column.
            p = Scale * (y2 - y1 + delta);
            lift = p / dx;
            rem = p % dx;
            if (rem < 0)
            {
                lift--;
                rem += dx;
            }

            mod -= dx;
            while (ex1 != ex2)
            {
                delta = lift;
                mod += rem;
                if (mod >= 0)
                {
                    mod -= dx;
                    delta++;
                }

                current.Cover += delta;
                current.Area += Scale * delta;
                y1 += delta;
                ex1 += incr;
                SetCurrentCell(ex1, ey);
            }
        }

        delta = y2 - y1;
        current.Cover += delta;
        // The last cell runs from the entry side Scale - first to fx2.
        current.Area += (fx2 + Scale - first) * delta;
    }

    private void SortCells()
    {
        if (sorted)
        {
            return;
        }

        // The pending cell is flushed and the sentinel restored so it is not stored twice.
        AddCurrentCell();
        current = new Cell { X = int.MaxValue, Y = int.MaxValue };
        sorted = true;
        if (cells.Count == 0)
        {
            return;
        }

        // One slot per row: minY 3 and maxY 5 make three.
        rows = new List<Cell>[maxY - minY + 1];
        foreach (Cell cell in cells)
        {
            List<Cell> row = rows[cell.Y - minY] ?? (rows[cell.Y - minY] = new List<Cell>());
            row.Add(cell);
        }

        foreach (List<Cell> row in rows)
        {
            // Rows without cells stay null; sorting by X puts same-column entries side by side,
            // and since Matches sums them their order among themselves does not matter.
            row?.Sort((a, b) => a.X.CompareTo(b.X));
        }
    }
}
