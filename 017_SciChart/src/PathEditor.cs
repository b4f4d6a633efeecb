/*
 * Keeps a path as parallel x, y and kind-flag arrays inside a nested growable store, and lets
 * callers append points, read them back and edit them in place. The Add methods write one to three
 * flagged entries, and the relative variants first add the last stored point to each coordinate
 * through AccumulateStart. Entries can be read by index, or in sequence through the cursor that
 * SetCursor, ReadNext, Reset and Clear share. TransferFrom and MergeFrom move another instance's
 * cursor to copy its entries here. FindRunEnd, SkipRun and ApplyFlagRun walk runs of points and
 * reverse any run whose signed-area orientation does not match a requested kind.
 */
using System;

internal class PathEditor : Canvas2, IPathEditor
{
    /// <summary>
    /// Owns every coordinate and flag of the path; no other class here writes to it.
    /// </summary>
    private PathEditor.PointStore store;

    /// <summary>
    /// Index of the entry ReadNext returns next; Reset and Clear set it back to 0.
    /// </summary>
    private int cursor;

    public PathEditor()
    {
        this.store = new PathEditor.PointStore();
    }

    public void AppendItem(Vector2 item)
    {
        throw new System.NotImplementedException();
    }

    public int GetPointCount()
    {
        return this.store.Count();
    }

    public Vector2 this[int i]
    {
        get
        {
            throw new System.NotImplementedException(ResourceStore.GetString(21473));
        }
    }

    /// <summary>
    /// Keeps the allocated arrays and only zeroes the count, so later stores overwrite old slots
    /// without reallocating.
    /// </summary>
    public void Reset()
    {
        this.store.ResetCount();
        this.cursor = 0;
    }

    /// <summary>
    /// Drops the arrays, so the next Store allocates a fresh block of 256 entries.
    /// </summary>
    public void Clear()
    {
        this.store.ResetArrays();
        this.cursor = 0;
    }

    /// <summary>
    /// Appends a (0,0) separator flagged None unless the last flag is already None; an empty store
    /// also reports None, so nothing is added then. Returns the entry count afterwards.
    /// </summary>
    public int SkipEmptyRun()
    {
        if (!Iteration.IsNone(this.store.PeekLastFlag()))
        {
            this.store.Store(0.0d, 0.0d, Iteration.ElementKind.None);
        }

        return this.store.Length();
    }

    /// <summary>
    /// Turns a relative offset into an absolute point. The last entry is added only when the store
    /// is non-empty and that entry passes IsStandardKind; otherwise x and y are left unchanged.
    /// Example: last (10,5), x=2, y=3 gives (12,8).
    /// </summary>
    public void AccumulateStart(ref double x, ref double y)
    {
        int count = this.store.Length();
        if (0 < count)
        {
            double lastX;
            double lastY;
            if (Iteration.IsStandardKind(this.store.PeekLast(out lastX, out lastY)))
            {
                x = x + lastX;
                y = y + lastY;
            }
        }
    }

    public void AddMoveTo(double x, double y)
    {
        this.store.Store(x, y, Iteration.ElementKind.Line);
    }

    public void AddLineTo(double x, double y)
    {
        this.store.Store(x, y, Iteration.ElementKind.Arc);
    }

    public void AddHorizontalTo(double x)
    {
        this.store.Store(x, this.LastY(), Iteration.ElementKind.Arc);
    }

    public void AddVerticalTo(double y)
    {
        this.store.Store(this.LastX(), y, Iteration.ElementKind.Arc);
    }

    /// <summary>
    /// Stores both points flagged Start and reads nothing already in the store.
    /// </summary>
    public void AddCubicTo(double x1, double y1, double x2, double y2)
    {
        this.store.Store(x1, y1, Iteration.ElementKind.Start);
        this.store.Store(x2, y2, Iteration.ElementKind.Start);
    }

    /// <summary>
    /// Both points are offset by the same last entry, because nothing is stored until after both
    /// AccumulateStart calls. Example: last (10,5) with (1,1) and (2,2) stores (11,6) and (12,7).
    /// </summary>
    public void AddCubicRun(double x1, double y1, double x2, double y2)
    {
        this.AccumulateStart(ref x1, ref y1);
        this.AccumulateStart(ref x2, ref y2);
        this.store.Store(x1, y1, Iteration.ElementKind.Start);
        this.store.Store(x2, y2, Iteration.ElementKind.Start);
    }

    /// <summary>
    /// Stores nothing when the last entry fails IsStandardKind, which includes an empty store.
    /// </summary>
    public void AddSmoothCubicTo(double x, double y)
    {
        double lastX;
        double lastY;
        if (!Iteration.IsStandardKind(this.store.PeekLast(out lastX, out lastY)))
        {
            return;
        }

        double controlX;
        double controlY;
        // When the second-last entry passes IsEdge, the control point is that entry reflected
        // through the last point: last (4,4) and previous (2,3) give (6,5). Otherwise the last
        // point itself is used.
        if (Iteration.IsEdge(this.store.PeekSecondLast(out controlX, out controlY)))
        {
            controlX = lastX + lastX - controlX;
            controlY = lastY + lastY - controlY;
        }
        else
        {
            controlX = lastX;
            controlY = lastY;
        }

        this.AddCubicTo(controlX, controlY, x, y);
    }

    /// <summary>
    /// The offset is applied before smoothing, so the reflection uses the entries already stored.
    /// </summary>
    public void AddTwoPointCurve(double x, double y)
    {
        this.AccumulateStart(ref x, ref y);
        this.AddSmoothCubicTo(x, y);
    }

    /// <summary>
    /// Writes three consecutive entries, each flagged End.
    /// </summary>
    public void AddQuadraticTo(double x1, double y1, double x2, double y2, double x3, double y3)
    {
        this.store.Store(x1, y1, Iteration.ElementKind.End);
        this.store.Store(x2, y2, Iteration.ElementKind.End);
        this.store.Store(x3, y3, Iteration.ElementKind.End);
    }

    /// <summary>
    /// All three points are offset by the same last entry, since nothing is stored until every
    /// AccumulateStart call is done.
    /// </summary>
    public void AddArcTo(double x1, double y1, double x2, double y2, double x3, double y3)
    {
        this.AccumulateStart(ref x1, ref y1);
        this.AccumulateStart(ref x2, ref y2);
        this.AccumulateStart(ref x3, ref y3);
        this.store.Store(x1, y1, Iteration.ElementKind.End);
        this.store.Store(x2, y2, Iteration.ElementKind.End);
        this.store.Store(x3, y3, Iteration.ElementKind.End);
    }

    /// <summary>
    /// Uses the same reflection rule as AddSmoothCubicTo, then passes the derived control point and
    /// the two given points to AddQuadraticTo.
    /// </summary>
    public void AddSmoothQuadraticTo(double x1, double y1, double x2, double y2)
    {
        double lastX;
        double lastY;
        if (!Iteration.IsStandardKind(this.PeekLast(out lastX, out lastY)))
        {
            return;
        }

        double controlX;
        double controlY;
        if (Iteration.IsEdge(this.PeekSecondLast(out controlX, out controlY)))
        {
            controlX = lastX + lastX - controlX;
            controlY = lastY + lastY - controlY;
        }
        else
        {
            controlX = lastX;
            controlY = lastY;
        }

        this.AddQuadraticTo(controlX, controlY, x1, y1, x2, y2);
    }

    /// <summary>
    /// Both points are offset by the same last entry before the smoothed quadratic is built.
    /// </summary>
    public void AddEllipseArc(double x1, double y1, double x2, double y2)
    {
        this.AccumulateStart(ref x1, ref y1);
        this.AccumulateStart(ref x2, ref y2);
        this.AddSmoothQuadraticTo(x1, y1, x2, y2);
    }

    public int GetStoredCount()
    {
        return this.store.Length();
    }

    public Iteration.ElementKind PeekLast(out double x, out double y)
    {
        return this.store.PeekLast(out x, out y);
    }

    public Iteration.ElementKind PeekSecondLast(out double x, out double y)
    {
        return this.store.PeekSecondLast(out x, out y);
    }

    public double LastX()
    {
        return this.store.LastX();
    }

    public double LastY()
    {
        return this.store.LastY();
    }

    /// <summary>
    /// None of these index accessors checks the index against the count; only the array length
    /// limits them, so an index past the count can reach old or zero-filled slots.
    /// </summary>
    public Iteration.ElementKind GetPointAt(int index, out double x, out double y)
    {
        return this.store.GetAt(index, out x, out y);
    }

    public Iteration.ElementKind GetFlagAt(int index)
    {
        return this.store.GetFlag(index);
    }

    public void SetCoordinates(int index, double x, double y)
    {
        this.store.SetValues(index, x, y);
    }

    public void SetPointWithFlag(int index, double x, double y, Iteration.ElementKind kind)
    {
        this.store.SetAll(index, x, y, kind);
    }

    public void SetFlag(int index, Iteration.ElementKind kind)
    {
        this.store.SetFlagAt(index, kind);
    }

    public virtual void SetCursor(int position)
    {
        this.cursor = position;
    }

    /// <summary>
    /// Returns (0,0) with None once the cursor reaches the count, and the cursor does not advance
    /// then. Otherwise it returns the entry and moves the cursor on by one.
    /// </summary>
    public Iteration.ElementKind ReadNext(out double x, out double y)
    {
        if (this.cursor >= this.store.Length())
        {
            x = 0.0d;
            y = 0.0d;
            return Iteration.ElementKind.None;
        }

        return this.store.GetAt(this.cursor++, out x, out y);
    }

    /// <summary>
    /// The first loop skips entries that fail IsStandardKind. The second loop moves start to the
    /// last of a chain of IsLine entries. The end scan then stops at the first IsClosedShape flag
    /// or at the count. The returned end is where the next search begins.
    /// </summary>
    public int FindRunEnd(int start, Iteration.ElementKind kind)
    {
        if (kind == Iteration.ElementKind.None)
        {
            return start;
        }

        while (start < this.store.Length() && !Iteration.IsStandardKind(this.store.GetFlag(start)))
        {
            start++;
        }

        while (start + 1 < this.store.Length()
            && Iteration.IsLine(this.store.GetFlag(start))
            && Iteration.IsLine(this.store.GetFlag(start + 1)))
        {
            start++;
        }

        int end = start + 1;
        while (end < this.store.Length() && !Iteration.IsClosedShape(this.store.GetFlag(end)))
        {
            end++;
        }

        // A run of two entries or fewer is returned without any orientation test. Example: start 5
        // and end 7 returns 7.
        if (end - start <= 2)
        {
            return end;
        }

        if (this.ComputeOrientation(start, end) != kind)
        {
            // After the reversal, each IsClosed entry that directly follows the run gets kind OR'd
            // into its flag. The loop stops at the first flag that fails IsClosed.
            this.ReverseRange(start, end);

            Iteration.ElementKind flag;
            while (end < this.store.Length() && Iteration.IsClosed(flag = this.store.GetFlag(end)))
            {
                this.store.SetFlagAt(end++, flag | kind);
            }
        }

        return end;
    }

    /// <summary>
    /// Calls FindRunEnd repeatedly until it steps past a None separator or reaches the count.
    /// </summary>
    public int SkipRun(int index, Iteration.ElementKind kind)
    {
        if (kind == Iteration.ElementKind.None)
        {
            return index;
        }

        while (index < this.store.Length())
        {
            index = this.FindRunEnd(index, kind);
            // A None flag marks an empty-run separator. Stepping past it lets the outer loop in
            // ApplyFlagRun go on to the next group. If FindRunEnd has reached the store length,
            // GetFlag would index past count, so the flag is not read then.
            if (index < this.store.Length() && Iteration.IsNone(this.store.GetFlag(index)))
            {
                index++;
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// Processes the whole store, one separator-delimited group per SkipRun call; a None kind
    /// changes nothing.
    /// </summary>
    public void ApplyFlagRun(Iteration.ElementKind kind)
    {
        if (kind == Iteration.ElementKind.None)
        {
            return;
        }

        int index = 0;
        while (index < this.store.Length())
        {
            index = this.SkipRun(index, kind);
        }
    }

    /// <summary>
    /// Mirrors x about the axis and then adds the offset: x' = axis - x + offset. Example: axis 10,
    /// offset 2 and x 3 give 9. Entries that fail IsStandardKind keep their values.
    /// </summary>
    public void ShiftX(double offset, double axis)
    {
        for (int index = 0; index < this.store.Length(); index++)
        {
            double x;
            double y;
            if (Iteration.IsStandardKind(this.store.GetAt(index, out x, out y)))
            {
                this.store.SetValues(index, axis - x + offset, y);
            }
        }
    }

    /// <summary>
    /// Same mirror on y: y' = axis - y + offset.
    /// </summary>
    public void ShiftY(double offset, double axis)
    {
        for (int index = 0; index < this.store.Length(); index++)
        {
            double x;
            double y;
            if (Iteration.IsStandardKind(this.store.GetAt(index, out x, out y)))
            {
                this.store.SetValues(index, x, axis - y + offset);
            }
        }
    }

    /// <summary>
    /// Ends up appending a marker flagged Closed | Marked, because EndFigureWith ORs Marked with
    /// the Marked passed here.
    /// </summary>
    public void CloseFigure()
    {
        this.EndFigureWith(Iteration.ElementKind.Marked);
    }

    /// <summary>
    /// Appends a (0,0) marker only when the last flag passes IsStandardKind, so closing an empty
    /// store or closing twice in a row adds nothing.
    /// </summary>
    public void AppendClosingFlag(Iteration.ElementKind kind)
    {
        if (Iteration.IsStandardKind(this.store.PeekLastFlag()))
        {
            this.store.Store(0.0d, 0.0d, Iteration.ElementKind.Closed | kind);
        }
    }

    /// <summary>
    /// Passes None, so the marker flag is Closed | Marked | None.
    /// </summary>
    public void EndFigure()
    {
        this.EndFigureWith(Iteration.ElementKind.None);
    }

    public void EndFigureWith(Iteration.ElementKind kind)
    {
        this.AppendClosingFlag(Iteration.ElementKind.Marked | kind);
    }

    public void TransferAll(Canvas2 source)
    {
        this.TransferFrom(source, 0);
    }

    /// <summary>
    /// Copies flags unchanged until the source returns None, which happens at a stored None entry
    /// or at the source's end. The source cursor is left after that stopping entry, or at its
    /// count.
    /// </summary>
    public void TransferFrom(Canvas2 source, int start)
    {
        source.SetCursor(start);
        Iteration.ElementKind kind;
        double x;
        double y;
        while (!Iteration.IsNone(kind = source.ReadNext(out x, out y)))
        {
            this.store.Store(x, y, kind);
        }
    }

    public void MergeAll(PathEditor other)
    {
        this.MergeFrom(other, 0);
    }

    /// <summary>
    /// The first entry is handled on its own to join the two paths. If both it and this path's last
    /// entry are standard, it is dropped when within 1e-14 of that last point; otherwise it is
    /// stored, with an IsLine flag changed to Arc. A first entry that is neither standard nor None
    /// is consumed but not stored.
    /// </summary>
    public void MergeFrom(PathEditor other, int start)
    {
        other.SetCursor(start);

        double x;
        double y;
        Iteration.ElementKind kind = other.ReadNext(out x, out y);
        if (Iteration.IsNone(kind))
        {
            return;
        }

        if (Iteration.IsStandardKind(kind))
        {
            double lastX;
            double lastY;
            Iteration.ElementKind lastKind = this.PeekLast(out lastX, out lastY);
            if (Iteration.IsStandardKind(lastKind))
            {
                if (GeometryMath.Distance(x, y, lastX, lastY) > 1e-14)
                {
                    if (Iteration.IsLine(kind))
                    {
                        kind = Iteration.ElementKind.Arc;
                    }

                    this.store.Store(x, y, kind);
                }
            }
            else if (Iteration.IsNone(lastKind))
            {
                this.store.Store(x, y, Iteration.ElementKind.Line);
            }
            else
            {
                if (Iteration.IsLine(kind))
                {
                    kind = Iteration.ElementKind.Arc;
                }

                this.store.Store(x, y, kind);
            }
        }

        // Every later IsLine flag becomes Arc, so only the joining entry can keep Line. Copying
        // stops at the other path's next None entry.
        while (!Iteration.IsNone(kind = other.ReadNext(out x, out y)))
        {
            this.store.Store(x, y, Iteration.IsLine(kind) ? Iteration.ElementKind.Arc : kind);
        }
    }

    public void Translate(double dx, double dy)
    {
        this.TranslateFrom(dx, dy, 0);
    }

    /// <summary>
    /// Stops at the first None entry, so only the group that begins at start moves. The count is
    /// read once before the loop.
    /// </summary>
    public void TranslateFrom(double dx, double dy, int start)
    {
        int count = this.store.Length();
        while (start < count)
        {
            double x;
            double y;
            Iteration.ElementKind kind = this.store.GetAt(start, out x, out y);
            if (Iteration.IsNone(kind))
            {
                break;
            }

            if (Iteration.IsStandardKind(kind))
            {
                x += dx;
                y += dy;
                this.store.SetValues(start, x, y);
            }

            start++;
        }
    }

    /// <summary>
    /// Adds dx and dy to every standard entry in the whole store. Unlike Translate, it does not
    /// stop at None separators.
    /// </summary>
    public void ScaleFrom(double dx, double dy)
    {
        int count = this.store.Length();
        for (int index = 0; index < count; index++)
        {
            double x;
            double y;
            if (Iteration.IsStandardKind(this.store.GetAt(index, out x, out y)))
            {
                x += dx;
                y += dy;
                this.store.SetValues(index, x, y);
            }
        }
    }

    public void ApplyToAll(AffineTransform transform)
    {
        this.ApplyFrom(transform, 0);
    }

    /// <summary>
    /// Like TranslateFrom, this stops at the first None entry after start.
    /// </summary>
    public void ApplyFrom(AffineTransform transform, int start)
    {
        int count = this.store.Length();
        while (start < count)
        {
            double x;
            double y;
            Iteration.ElementKind kind = this.store.GetAt(start, out x, out y);
            if (Iteration.IsNone(kind))
            {
                break;
            }

            if (Iteration.IsStandardKind(kind))
            {
                transform.TransformPoint(ref x, ref y);
                this.store.SetValues(start, x, y);
            }

            start++;
        }
    }

    /// <summary>
    /// Transforms every standard entry across all separators.
    /// </summary>
    public void ApplyToRange(AffineTransform transform)
    {
        int count = this.store.Length();
        for (int index = 0; index < count; index++)
        {
            double x;
            double y;
            if (Iteration.IsStandardKind(this.store.GetAt(index, out x, out y)))
            {
                transform.TransformPoint(ref x, ref y);
                this.store.SetValues(index, x, y);
            }
        }
    }

    /// <summary>
    /// Finds a run with the same scans as FindRunEnd, but reverses it without any orientation test
    /// or flag update and returns nothing.
    /// </summary>
    public void FindSegmentEnd(int start)
    {
        while (start < this.store.Length() && !Iteration.IsStandardKind(this.store.GetFlag(start)))
        {
            start++;
        }

        while (start + 1 < this.store.Length()
            && Iteration.IsLine(this.store.GetFlag(start))
            && Iteration.IsLine(this.store.GetFlag(start + 1)))
        {
            start++;
        }

        int end = start + 1;
        while (end < this.store.Length() && !Iteration.IsClosedShape(this.store.GetFlag(end)))
        {
            end++;
        }

        this.ReverseRange(start, end);
    }

    /// <summary>
    /// Shoelace sum over the run, with the last point wrapping back to the first; flags are not
    /// checked. Example: (0,0), (1,0), (0,1) gives 1, so Upper. A negative sum gives Lower, and
    /// zero gives Upper.
    /// </summary>
    private Iteration.ElementKind ComputeOrientation(int start, int end)
    {
        int length = end - start;
        double area = 0.0d;
        for (int index = 0; index < length; index++)
        {
            double x1;
            double y1;
            double x2;
            double y2;
            this.store.GetAt(start + index, out x1, out y1);
            this.store.GetAt(start + (index + 1) % length, out x2, out y2);
            area += x1 * y2 - y1 * x2;
        }

        return area < 0.0d ? Iteration.ElementKind.Lower : Iteration.ElementKind.Upper;
    }

    /// <summary>
    /// Rotates the flags left by one and then swaps whole entries from both ends. The points come
    /// out reversed while the first flag stays first. Example: points p0, p1, p2 with flags f0, f1,
    /// f2 become p2/f0, p1/f2, p0/f1.
    /// </summary>
    private void ReverseRange(int start, int end)
    {
        Iteration.ElementKind firstFlag = this.store.GetFlag(start);
        // Turns the exclusive bound into the index of the last entry.
        end--;
        for (int index = start; index < end; index++)
        {
            this.store.SetFlagAt(index, this.store.GetFlag(index + 1));
        }

        this.store.SetFlagAt(end, firstFlag);

        while (end > start)
        {
            this.store.SwapEntries(start++, end--);
        }
    }

    /// <summary>
    /// Three parallel arrays that always share one length. count is the number of valid entries and
    /// capacity is the current array length.
    /// </summary>
    private class PointStore
    {
        private int count;

        private int capacity;

        private double[] xs;

        private double[] ys;

        private Iteration.ElementKind[] flags;

        public PointStore()
        {
        }

        public void ResetArrays()
        {
            this.xs = null;
            this.ys = null;
            this.flags = null;
            this.count = 0;
            this.capacity = 0;
        }

        public int Count()
        {
            return this.count;
        }

        public void ResetCount()
        {
            this.count = 0;
        }

        /// <summary>
        /// Space is checked at index count, so growth happens only when the arrays are full.
        /// Example: the first Store allocates 256 entries, and the 257th grows them to 512.
        /// </summary>
        public void Store(double x, double y, Iteration.ElementKind kind)
        {
            this.EnsureCapacity(this.count);
            this.xs[this.count] = x;
            this.ys[this.count] = y;
            this.flags[this.count] = kind;
            this.count++;
        }

        public void SetValues(int index, double x, double y)
        {
            this.xs[index] = x;
            this.ys[index] = y;
        }

        public void SetAll(int index, double x, double y, Iteration.ElementKind kind)
        {
            this.xs[index] = x;
            this.ys[index] = y;
            this.flags[index] = kind;
        }

        public void SetFlagAt(int index, Iteration.ElementKind kind)
        {
            this.flags[index] = kind;
        }

        public void SwapEntries(int first, int second)
        {
            double value = this.xs[first];
            this.xs[first] = this.xs[second];
            this.xs[second] = value;

            value = this.ys[first];
            this.ys[first] = this.ys[second];
            this.ys[second] = value;

            Iteration.ElementKind kind = this.flags[first];
            this.flags[first] = this.flags[second];
            this.flags[second] = kind;
        }

        /// <summary>
        /// An empty store reports None, so callers can treat "no entries" like a separator.
        /// </summary>
        public Iteration.ElementKind PeekLastFlag()
        {
            if (this.count != 0)
            {
                return this.GetFlag(this.count - 1);
            }

            return Iteration.ElementKind.None;
        }

        public Iteration.ElementKind PeekLast(out double x, out double y)
        {
            if (this.count != 0)
            {
                return this.GetAt(this.count - 1, out x, out y);
            }

            x = 0.0d;
            y = 0.0d;
            return Iteration.ElementKind.None;
        }

        /// <summary>
        /// Needs at least two entries; otherwise it reports None and (0,0).
        /// </summary>
        public Iteration.ElementKind PeekSecondLast(out double x, out double y)
        {
            if (this.count > 1)
            {
                return this.GetAt(this.count - 2, out x, out y);
            }

            x = 0.0d;
            y = 0.0d;
            return Iteration.ElementKind.None;
        }

        public double LastX()
        {
            if (this.count > 0)
            {
                return this.xs[this.count - 1];
            }

            return 0.0d;
        }

        public double LastY()
        {
            if (this.count > 0)
            {
                return this.ys[this.count - 1];
            }

            return 0.0d;
        }

        public int Length()
        {
            return this.count;
        }

        public Iteration.ElementKind GetAt(int index, out double x, out double y)
        {
            x = this.xs[index];
            y = this.ys[index];
            return this.flags[index];
        }

        public Iteration.ElementKind GetFlag(int index)
        {
            return this.flags[index];
        }

        /// <summary>
        /// Called with count, so the early return is taken whenever count is below capacity.
        /// Capacity grows by a fixed 256 entries each time, and only the first count entries are
        /// copied.
        /// </summary>
        private void EnsureCapacity(int required)
        {
            if (required < this.count || required < this.capacity)
            {
                return;
            }

            int newCapacity = this.capacity + 256;
            double[] newXs = new double[newCapacity];
            double[] newYs = new double[newCapacity];
            Iteration.ElementKind[] newFlags = new Iteration.ElementKind[newCapacity];

            // The arrays are null before the first Store and after ResetArrays, so there is
            // nothing to copy then.
            if (this.xs != null)
            {
                for (int index = 0; index < this.count; index++)
                {
                    newXs[index] = this.xs[index];
                    newYs[index] = this.ys[index];
                    newFlags[index] = this.flags[index];
                }
            }

            this.xs = newXs;
            this.ys = newYs;
            this.flags = newFlags;
            this.capacity = newCapacity;
        }
    }
}
