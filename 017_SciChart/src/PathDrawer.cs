/// <summary>
/// Turns a stream of path elements into renderer calls. Knots are collected through MoveTo and
/// LineTo, or their double-based forms converted with FixedMath.@var. DrawSegments later walks each
/// pair of consecutive knots as a Segment and passes it to the RasterRenderer, together with offset
/// points made by turning the segment's vector a quarter turn. DrawFrom and DrawShapes feed Canvas2
/// elements into HandlePointer, which flushes the pending knots on each new subpath or close and
/// appends a knot otherwise. The knots, the remembered start point and the render target are shared
/// state, and every DrawSegments call empties the knots.
/// </summary>
internal class PathDrawer
{
    /// <summary>
    /// Selects how joins between segments are drawn; DrawSegments and DrawRange switch on it to
    /// choose the Flags value and whether join points come from Geometry.gyg or from each segment's
    /// own rotated vector.
    /// </summary>
    public enum PathMode : int
    {
        Plain = 0,
        Smooth = 1,
        Mirrored = 2,
        Straight = 3,
    }

    /// <summary>
    /// Cursor carried through DrawRange: Segment is the one being drawn and NextSegment the one
    /// after it, running from LastX/LastY to CurrentX/CurrentY, and CurrentIndex is the knot at
    /// CurrentX.
    /// </summary>
    private struct DrawState
    {
        public int CurrentIndex;
        public int LastX;
        public int LastY;
        public int CurrentX;
        public int CurrentY;
        public Segment Segment;
        public Segment NextSegment;
        public int LastZ;
        public int CurrentZ;
        public int StartOffsetX;
        public int StartOffsetY;
        public int EndOffsetX;
        public int EndOffsetY;
        /// <summary>
        /// Bit 0 is set when the previous segment and Segment give equal lfp() values, and bit 1
        /// when Segment and NextSegment do; a set bit drops the offset on that side, so 0 draws a
        /// quad, 1 points, 2 a line and 3 only an outline.
        /// </summary>
        public int Flags;
    }

    private RasterRenderer render;
    private PathMode penStyle;
    private bool closed;
    private int startX;
    private int startY;
    /// <summary>
    /// Fixed-point knots of the pending subpath; VertexList2 drops points lying too near their
    /// neighbour as they are added.
    /// </summary>
    private VertexList2 knots = new VertexList2();

    public PathDrawer(RasterRenderer render)
    {
        this.render = render;
        // When TileRenderer.IsSupported() is true the mode is forced to Straight, here and in
        // SetMode, so a requested mode only takes effect otherwise.
        this.penStyle = TileRenderer.IsSupported() ? PathMode.Straight : PathMode.Mirrored;
        this.closed = false;
        this.startX = 0;
        this.startY = 0;
    }

    /// <summary>
    /// Passed as the ClipTest for the start cap of an open path, with IsNonPositive for the end
    /// cap; the two tests split the integers without overlap, and zero passes only IsNonPositive.
    /// </summary>
    public bool IsPositive(int value)
    {
        return value > 0;
    }

    public bool IsNonPositive(int value)
    {
        return value <= 0;
    }

    /// <summary>
    /// Empties the knots and resets the start point that a marked close returns to; mode, target
    /// and the closed flag are kept.
    /// </summary>
    public void Clear()
    {
        this.knots.Reset();
        this.startX = 0;
        this.startY = 0;
    }

    /// <summary>
    /// Uses the same thresholds as DrawSegments, three knots closed and two open, but counts before
    /// Simplify can drop any.
    /// </summary>
    public bool HasEnoughPoints(bool closePath)
    {
        int size = this.knots.GetCount();
        if (closePath)
        {
            return size >= 3;
        }

        return size >= 2;
    }

    public void SetDrawTarget(RasterRenderer render)
    {
        this.render = render;
    }

    public void SetMode(PathMode mode)
    {
        this.penStyle = TileRenderer.IsSupported() ? PathMode.Straight : mode;
    }

    public PathMode GetMode()
    {
        return this.penStyle;
    }

    /// <summary>
    /// This flag only decides whether open paths get start and end caps through DrawClipped;
    /// looping back to the first knot is chosen by the closePath argument instead.
    /// </summary>
    public void SetClosed(bool value)
    {
        this.closed = value;
    }

    public bool IsClosed()
    {
        return this.closed;
    }

    public void MoveTo(int x, int y)
    {
        // Remembers the point so HandlePointer can reopen the subpath there after a marked close;
        // ReplaceWith swaps out the last knot rather than appending.
        this.knots.ReplaceWith(new Vertex(this.startX = x, this.startY = y));
    }

    public void LineTo(int x, int y)
    {
        this.knots.Add(new Vertex(x, y));
    }

    public void MoveToScaled(double x, double y)
    {
        this.MoveTo(FixedMath.@var(x), FixedMath.@var(y));
    }

    public void LineToScaled(double x, double y)
    {
        this.LineTo(FixedMath.@var(x), FixedMath.@var(y));
    }

    /// <summary>
    /// Draws one segment per pass, to - from passes in all, then moves the cursor one knot on:
    /// Segment takes NextSegment, and a new NextSegment runs from the old current knot to the next
    /// one, wrapping to knot 0 past the end. For an open path of 5 knots the caller passes 1 and 3,
    /// giving two passes for the two middle segments.
    /// </summary>
    private void DrawRange(ref DrawState state, int from, int to)
    {
        for (int i = from; i < to; i++)
        {
            // Mirrored rebuilds both offsets from the segment alone on each pass, shifting its
            // start and end by its own rotated vector in the same way x0 + (y1 - y0), y0 - (x1 -
            // x0) does for knots.
            if (this.penStyle == PathMode.Mirrored)
            {
                state.StartOffsetX = state.Segment.dxk + (state.Segment.dxn - state.Segment.dxl);
                state.StartOffsetY = state.Segment.dxl - (state.Segment.dxm - state.Segment.dxk);
                state.EndOffsetX = state.Segment.dxm + (state.Segment.dxn - state.Segment.dxl);
                state.EndOffsetY = state.Segment.dxn - (state.Segment.dxm - state.Segment.dxk);
            }

            switch (state.Flags)
            {
                case 0:
                    this.render.DrawQuad(state.Segment, state.StartOffsetX, state.StartOffsetY, state.EndOffsetX, state.EndOffsetY);
                    break;
                case 1:
                    this.render.DrawPoints(state.Segment, state.EndOffsetX, state.EndOffsetY);
                    break;
                case 2:
                    this.render.DrawLine(state.Segment, state.StartOffsetX, state.StartOffsetY);
                    break;
                case 3:
                    this.render.DrawOutline(state.Segment);
                    break;
            }

            // With Mirrored and bit 1 clear, DrawRect fills the gap at the shared end point
            // between this segment's rotated vector and the next segment's.
            if (this.penStyle == PathMode.Mirrored && (state.Flags & 2) == 0)
            {
                this.render.DrawRect(
                    state.Segment.dxm, state.Segment.dxn,
                    state.Segment.dxm + (state.Segment.dxn - state.Segment.dxl), state.Segment.dxn - (state.Segment.dxm - state.Segment.dxk),
                    state.Segment.dxm + (state.NextSegment.dxn - state.NextSegment.dxl), state.Segment.dxn - (state.NextSegment.dxm - state.NextSegment.dxk));
            }

            state.LastX = state.CurrentX;
            state.LastY = state.CurrentY;
            state.LastZ = state.CurrentZ;
            // CurrentIndex still points at the knot where the new NextSegment starts, so that
            // knot's Z is taken before the increment.
            state.CurrentZ = this.knots[state.CurrentIndex].Z;
            state.CurrentIndex++;
            // Wrapping lets a closed path finish with the segment from the last knot back to knot
            // 0.
            if (state.CurrentIndex >= this.knots.GetCount())
            {
                state.CurrentIndex = 0;
            }

            state.CurrentX = this.knots[state.CurrentIndex].X;
            state.CurrentY = this.knots[state.CurrentIndex].Y;
            state.Segment = state.NextSegment;
            state.NextSegment = new Segment(state.LastX, state.LastY, state.CurrentX, state.CurrentY, state.CurrentZ);
            // The end join just drawn becomes the start join of the next segment, so adjacent
            // quads share that point.
            state.StartOffsetX = state.EndOffsetX;
            state.StartOffsetY = state.EndOffsetY;

            switch (this.penStyle)
            {
                case PathMode.Plain:
                    state.Flags = 3;
                    break;
                case PathMode.Smooth:
                    // Shifting moves the old Segment-to-NextSegment comparison into bit 0, where
                    // it now describes the previous join; bit 1 is then recomputed for the new
                    // pair.
                    state.Flags >>= 1;
                    state.Flags |= (state.Segment.lfp() == state.NextSegment.lfp() ? 1 : 0) << 1;
                    if ((state.Flags & 2) == 0)
                    {
                        // A new end offset is computed only when bit 1 is clear; otherwise
                        // EndOffset keeps its earlier value.
                        Geometry.gyg(state.Segment, state.NextSegment, out state.EndOffsetX, out state.EndOffsetY);
                    }

                    break;
                case PathMode.Mirrored:
                    state.Flags >>= 1;
                    state.Flags |= (state.Segment.lfp() == state.NextSegment.lfp() ? 1 : 0) << 1;
                    break;
                case PathMode.Straight:
                    // Straight always draws quads and always computes the join with Geometry.gyg.
                    state.Flags = 0;
                    Geometry.gyg(state.Segment, state.NextSegment, out state.EndOffsetX, out state.EndOffsetY);
                    break;
            }
        }
    }

    /// <summary>
    /// Simplify first drops near-duplicate knots. Then either the closed loop or one open case,
    /// chosen by knot count, is drawn. The knot list is emptied afterwards even when too few knots
    /// remained to draw anything.
    /// </summary>
    public void DrawSegments(bool closePath)
    {
        this.knots.Simplify(closePath);

        DrawState state = default(DrawState);
        Vertex vertex;
        int x0, y0, z0, x1, y1, z1, x2, y2;

        if (closePath)
        {
            if (this.knots.GetCount() >= 3)
            {
                // Closed loop: closing runs from the last knot to knot 0, Segment from knot 0 to 1
                // and NextSegment from knot 1 to 2, so CurrentIndex starts at the knot at
                // CurrentX.
                state.CurrentIndex = 2;

                vertex = this.knots[this.knots.GetCount() - 1];
                x0 = vertex.X;
                y0 = vertex.Y;
                z0 = vertex.Z;

                vertex = this.knots[0];
                x1 = vertex.X;
                y1 = vertex.Y;
                state.LastZ = vertex.Z;

                Segment closing = new Segment(x0, y0, x1, y1, z0);

                vertex = this.knots[1];
                state.LastX = vertex.X;
                state.LastY = vertex.Y;
                state.CurrentZ = vertex.Z;
                state.Segment = new Segment(x1, y1, state.LastX, state.LastY, state.LastZ);

                vertex = this.knots[state.CurrentIndex];
                state.CurrentX = vertex.X;
                state.CurrentY = vertex.Y;
                state.NextSegment = new Segment(state.LastX, state.LastY, state.CurrentX, state.CurrentY, state.CurrentZ);

                state.StartOffsetX = 0;
                state.StartOffsetY = 0;
                state.EndOffsetX = 0;
                state.EndOffsetY = 0;

                switch (this.penStyle)
                {
                    case PathMode.Plain:
                        state.Flags = 3;
                        break;
                    case PathMode.Smooth:
                    case PathMode.Mirrored:
                        // Bit 0 compares the closing segment with the first one, so the loop's
                        // first join is judged like every later one.
                        state.Flags = (closing.lfp() == state.Segment.lfp() ? 1 : 0) | (state.Segment.lfp() == state.NextSegment.lfp() ? 1 : 0) << 1;
                        break;
                    case PathMode.Straight:
                        state.Flags = 0;
                        break;
                }

                // Mirrored offsets are rebuilt inside DrawRange, so only the other modes need
                // Geometry.gyg here.
                if ((state.Flags & 1) == 0 && this.penStyle != PathMode.Mirrored)
                {
                    Geometry.gyg(closing, state.Segment, out state.StartOffsetX, out state.StartOffsetY);
                }

                if ((state.Flags & 2) == 0 && this.penStyle != PathMode.Mirrored)
                {
                    Geometry.gyg(state.Segment, state.NextSegment, out state.EndOffsetX, out state.EndOffsetY);
                }

                // A full count of passes draws every segment once, including the one from the last
                // knot back to knot 0; with 3 knots that is three segments.
                this.DrawRange(ref state, 0, this.knots.GetCount());
            }

            this.knots.Clear();
            return;
        }

        switch (this.knots.GetCount())
        {
            // Fewer than two knots form no segment, so nothing is drawn.
            case 0:
            case 1:
                break;

            case 2:
            {
                vertex = this.knots[0];
                x0 = vertex.X;
                y0 = vertex.Y;
                z0 = vertex.Z;

                vertex = this.knots[1];
                x1 = vertex.X;
                y1 = vertex.Y;

                Segment segment = new Segment(x0, y0, x1, y1, z0);

                // Caps are drawn only when the closed flag is set: IsPositive at the start knot,
                // IsNonPositive at the end knot.
                if (this.closed)
                {
                    this.render.DrawClipped(new RasterRenderer.ClipTest(this.IsPositive), x0, y0, x0 + (y1 - y0), y0 - (x1 - x0));
                }

                // Both offsets are the ends shifted by the vector turned a quarter turn; from
                // (0,0) to (10,0) this gives (0,-10) and (10,-10).
                this.render.DrawQuad(segment, x0 + (y1 - y0), y0 - (x1 - x0), x1 + (y1 - y0), y1 - (x1 - x0));

                if (this.closed)
                {
                    this.render.DrawClipped(new RasterRenderer.ClipTest(this.IsNonPositive), x1, y1, x1 + (y1 - y0), y1 - (x1 - x0));
                }

                break;
            }

            case 3:
            {
                vertex = this.knots[0];
                x0 = vertex.X;
                y0 = vertex.Y;
                z0 = vertex.Z;

                vertex = this.knots[1];
                x1 = vertex.X;
                y1 = vertex.Y;
                z1 = vertex.Z;

                vertex = this.knots[2];
                x2 = vertex.X;
                y2 = vertex.Y;

                Segment first = new Segment(x0, y0, x1, y1, z0);
                Segment second = new Segment(x1, y1, x2, y2, z1);

                if (this.closed)
                {
                    this.render.DrawClipped(new RasterRenderer.ClipTest(this.IsPositive), x0, y0, x0 + (y1 - y0), y0 - (x1 - x0));
                }

                // Mirrored gives each segment its own offsets plus a DrawRect filling the gap at
                // the middle knot; the other modes share one Geometry.gyg point as the end of the
                // first quad and the start of the second.
                if (this.penStyle == PathMode.Mirrored)
                {
                    this.render.DrawQuad(first, x0 + (y1 - y0), y0 - (x1 - x0), x1 + (y1 - y0), y1 - (x1 - x0));
                    this.render.DrawRect(x1, y1, x1 + (y1 - y0), y1 - (x1 - x0), x1 + (y2 - y1), y1 - (x2 - x1));
                    this.render.DrawQuad(second, x1 + (y2 - y1), y1 - (x2 - x1), x2 + (y2 - y1), y2 - (x2 - x1));
                }
                else
                {
                    Geometry.gyg(first, second, out state.StartOffsetX, out state.StartOffsetY);
                    this.render.DrawQuad(first, x0 + (y1 - y0), y0 - (x1 - x0), state.StartOffsetX, state.StartOffsetY);
                    this.render.DrawQuad(second, state.StartOffsetX, state.StartOffsetY, x2 + (y2 - y1), y2 - (x2 - x1));
                }

                if (this.closed)
                {
                    this.render.DrawClipped(new RasterRenderer.ClipTest(this.IsNonPositive), x2, y2, x2 + (y2 - y1), y2 - (x2 - x1));
                }

                break;
            }

            default:
            {
                // The first segment is drawn here, the middle ones by DrawRange and the last one
                // after it, so n knots give 1 + (n - 3) + 1 = n - 1 segments.
                state.CurrentIndex = 3;

                vertex = this.knots[0];
                x0 = vertex.X;
                y0 = vertex.Y;
                z0 = vertex.Z;

                vertex = this.knots[1];
                x1 = vertex.X;
                y1 = vertex.Y;
                state.LastZ = vertex.Z;

                Segment first = new Segment(x0, y0, x1, y1, z0);

                vertex = this.knots[2];
                state.LastX = vertex.X;
                state.LastY = vertex.Y;
                state.CurrentZ = vertex.Z;
                state.Segment = new Segment(x1, y1, state.LastX, state.LastY, state.LastZ);

                vertex = this.knots[state.CurrentIndex];
                state.CurrentX = vertex.X;
                state.CurrentY = vertex.Y;
                state.NextSegment = new Segment(state.LastX, state.LastY, state.CurrentX, state.CurrentY, state.CurrentZ);

                state.StartOffsetX = 0;
                state.StartOffsetY = 0;
                state.EndOffsetX = 0;
                state.EndOffsetY = 0;

                switch (this.penStyle)
                {
                    case PathMode.Plain:
                        state.Flags = 3;
                        break;
                    case PathMode.Smooth:
                    case PathMode.Mirrored:
                        state.Flags = (first.lfp() == state.Segment.lfp() ? 1 : 0) | (state.Segment.lfp() == state.NextSegment.lfp() ? 1 : 0) << 1;
                        break;
                    case PathMode.Straight:
                        state.Flags = 0;
                        break;
                }

                if (this.closed)
                {
                    this.render.DrawClipped(new RasterRenderer.ClipTest(this.IsPositive), x0, y0, x0 + (y1 - y0), y0 - (x1 - x0));
                }

                // When first and Segment compare equal, no join is computed and first goes to
                // DrawLine with only its start offset.
                if ((state.Flags & 1) == 0)
                {
                    if (this.penStyle == PathMode.Mirrored)
                    {
                        this.render.DrawQuad(first, x0 + (y1 - y0), y0 - (x1 - x0), x1 + (y1 - y0), y1 - (x1 - x0));
                        this.render.DrawRect(
                            first.dxm, first.dxn,
                            x1 + (y1 - y0), y1 - (x1 - x0),
                            state.Segment.dxk + (state.Segment.dxn - state.Segment.dxl), state.Segment.dxl - (state.Segment.dxm - state.Segment.dxk));
                    }
                    else
                    {
                        Geometry.gyg(first, state.Segment, out state.StartOffsetX, out state.StartOffsetY);
                        this.render.DrawQuad(first, x0 + (y1 - y0), y0 - (x1 - x0), state.StartOffsetX, state.StartOffsetY);
                    }
                }
                else
                {
                    this.render.DrawLine(first, x0 + (y1 - y0), y0 - (x1 - x0));
                }

                // Segment's end join must exist before DrawRange draws it; Mirrored builds its own
                // inside DrawRange.
                if ((state.Flags & 2) == 0 && this.penStyle != PathMode.Mirrored)
                {
                    Geometry.gyg(state.Segment, state.NextSegment, out state.EndOffsetX, out state.EndOffsetY);
                }

                this.DrawRange(ref state, 1, this.knots.GetCount() - 2);

                // After DrawRange, Segment holds the path's last segment and StartOffset the join
                // it shares with the one before.
                Segment last = state.Segment;
                if ((state.Flags & 1) == 0)
                {
                    if (this.penStyle == PathMode.Mirrored)
                    {
                        this.render.DrawQuad(
                            last,
                            last.dxk + (last.dxn - last.dxl), last.dxl - (last.dxm - last.dxk),
                            last.dxm + (last.dxn - last.dxl), last.dxn - (last.dxm - last.dxk));
                    }
                    else
                    {
                        this.render.DrawQuad(last, state.StartOffsetX, state.StartOffsetY, last.dxm + (last.dxn - last.dxl), last.dxn - (last.dxm - last.dxk));
                    }
                }
                else
                {
                    // When the last join is dropped, only the segment's own end offset is passed,
                    // through DrawPoints.
                    this.render.DrawPoints(last, last.dxm + (last.dxn - last.dxl), last.dxn - (last.dxm - last.dxk));
                }

                if (this.closed)
                {
                    this.render.DrawClipped(new RasterRenderer.ClipTest(this.IsNonPositive), last.dxm, last.dxn, last.dxm + (last.dxn - last.dxl), last.dxn - (last.dxm - last.dxk));
                }

                break;
            }
        }

        this.knots.Clear();
    }

    /// <summary>
    /// An element for which Iteration.IsLine holds flushes the open path and starts a new one at
    /// the point. A non-closing element appends a knot. A closing element ignores its coordinates:
    /// it flushes, looping back to knot 0 only when marked, and a marked close then reopens at the
    /// remembered start.
    /// </summary>
    public void HandlePointer(double x, double y, Iteration.ElementKind kind)
    {
        if (Iteration.IsLine(kind))
        {
            this.DrawSegments(false);
            this.MoveToScaled(x, y);
            return;
        }

        if (!Iteration.IsClosed(kind))
        {
            this.LineToScaled(x, y);
            return;
        }

        this.DrawSegments(Iteration.IsMarked(kind));

        if (Iteration.IsMarked(kind))
        {
            this.MoveTo(this.startX, this.startY);
        }
    }

    public void Draw(Canvas2 canvas)
    {
        this.DrawFrom(canvas, 0);
    }

    /// <summary>
    /// Positions the canvas with yyt and reads elements through yyu until Iteration.IsNone. The
    /// final open flush makes sure a path without a closing element is still drawn.
    /// </summary>
    public void DrawFrom(Canvas2 canvas, int start)
    {
        canvas.yyt(start);

        double x;
        double y;
        Iteration.ElementKind kind;
        while (!Iteration.IsNone(kind = canvas.yyu(out x, out y)))
        {
            this.HandlePointer(x, y, kind);
        }

        this.DrawSegments(false);
    }

    /// <summary>
    /// Colors[i] goes to LoadTarget before the elements from starts[i] are drawn, so both arrays
    /// need at least count entries.
    /// </summary>
    public void DrawShapes(Canvas2 canvas, RgbaColor[] colors, int[] starts, int count)
    {
        for (int i = 0; i < count; i++)
        {
            this.render.LoadTarget((IColorValue)colors[i]);
            this.DrawFrom(canvas, starts[i]);
        }
    }
}
