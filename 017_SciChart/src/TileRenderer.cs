/// <summary>
/// Rasterizes point-like and line-like shapes onto a Surface as runs of per-pixel coverage bytes,
/// where each byte is looked up from the PaletteGenerator by a pixel's distance from a reference
/// point. Coordinates are in 1/256-pixel units, as the shifts by 8 show. Point-like shapes are
/// swept as a disc of rows around (x1, y1) via CircleTracer. DrawTransformed or RenderRegion fills
/// each row into the shared cover buffer and blends it as one horizontal span. Line-like shapes are
/// first clipped against the optional viewport, then halved until short enough, and each piece is
/// walked by one of four tracer objects that are created on first use and reused afterwards. The
/// viewport applies only from SetViewport until ClearRedrawFlag.
/// </summary>
internal class TileRenderer : RasterRenderer
{
    private Surface surface;

    private PaletteGenerator source;

    /// <summary>
    /// Clip rectangle in fixed-point coordinates, filled by SetViewport and consulted only while
    /// hasViewport is true.
    /// </summary>
    private BoundingRect viewport;

    private bool hasViewport;

    protected const int MaxDepth = 64;

    /// <summary>
    /// Scratch cover row shared by DrawTransformed and RenderRegion, one byte per pixel, so a
    /// single span can hold at most 132 pixels.
    /// </summary>
    private readonly byte[] buffer = new byte[132];

    /// <summary>
    /// Each tracer below receives this renderer; it is built on first use and re-initialized on
    /// later calls instead of being recreated.
    /// </summary>
    private NarrowLineTracer narrowTracer;

    private WideLineTracer wideTracer;

    private ShortDistanceDecoder shortDecoder;

    private LongDistanceDecoder longDecoder;

    public TileRenderer(Surface surface, PaletteGenerator source)
    {
        this.surface = surface;
        this.source = source;
        // Starts with an empty viewport and with clipping switched off.
        viewport = new BoundingRect(0, 0, 0, 0);
        hasViewport = false;
    }

    public void SetCanvas(Surface canvas)
    {
        surface = canvas;
    }

    public void SetSource(PaletteGenerator palette)
    {
        source = palette;
    }

    public PaletteGenerator GetSource()
    {
        return source;
    }

    public int GetSourceSize()
    {
        // The palette size doubles as the largest distance that still receives a cover value.
        return source.Offset();
    }

    public void ClearRedrawFlag()
    {
        hasViewport = false;
    }

    public void SetViewport(double left, double top, double right, double bottom)
    {
        // Each edge is converted to fixed point, and clipping then applies to every later draw
        // call until ClearRedrawFlag.
        viewport.Left = FixedMath.ToFixed(left);
        viewport.Top = FixedMath.ToFixed(top);
        viewport.Right = FixedMath.ToFixed(right);
        viewport.Bottom = FixedMath.ToFixed(bottom);
        hasViewport = true;
    }

    public int LookupSource(int distance)
    {
        return source.ByteAt(distance);
    }

    public void WriteTile(int x, int y, int length, byte[] covers, int offset)
    {
        // Blends covers from index offset as a row starting at (x, y); WriteTileAlt does the same
        // down a column.
        surface.BlendHorizontalSpan(x, y, length, GetTarget(), covers, offset);
    }

    public void WriteTileAlt(int x, int y, int length, byte[] covers, int offset)
    {
        surface.BlendVerticalSpan(x, y, length, GetTarget(), covers, offset);
    }

    public static bool IsSupported()
    {
        return false;
    }

    public override void DrawTransformed(ClipTest clip, int x1, int y1, int x2, int y2, int startX, int y, int endX)
    {
        byte[] covers = buffer;
        int first = 0;
        int count = 0;
        // The accumulator is seeded at the pixel corner, and the +128 below moves the distance
        // probe to the pixel centre. For example, startX 10 gives 2560 and then 2688; with x1 =
        // 2560 on the same row, dx = dy = 128 and the first distance is IntegerSqrt(32768) = 181.
        int pixelX = startX << 8;
        int pixelY = y << 8;
        int width = GetSourceSize();
        Accumulator accumulator = new Accumulator(x1, y1, x2, y2, pixelX, pixelY);
        pixelX += 128;
        pixelY += 128;
        int spanX = startX;
        int dx = pixelX - x1;
        int dy = pixelY - y1;
        do
        {
            int distance = GeometryMath.IntegerSqrt(dx * dx + dy * dy);
            // A pixel stays 0 when the clip callback rejects the accumulator's current value or
            // when it lies beyond the palette size; it is still counted, so later covers stay
            // aligned with their pixels.
            covers[count] = 0;
            if (!clip(accumulator.GetAccumulated()) && distance <= width)
            {
                covers[count] = (byte)LookupSource(distance);
            }
            count++;
            // Only dx changes along the row, by 256 units per pixel, while dy stays fixed.
            dx += 256;
            accumulator.Advance();
        }
        while (++startX <= endX);
        // first is 0 here, so all count = endX - startX + 1 covers are blended in one call.
        surface.BlendHorizontalSpan(spanX, y, count - first, GetTarget(), covers, first);
    }

    public override void DrawClipped(ClipTest clip, int x1, int y1, int x2, int y2)
    {
        // The whole disc is skipped when its centre lies outside the viewport.
        if (hasViewport && SegmentCodec.GetOutCode(x1, y1, viewport) != 0)
        {
            return;
        }
        // Radius in whole pixels, rounded up: + binds tighter than >>, so a palette size of 300
        // gives (300 + 255) >> 8 = 2, and a size of 0 gives 0, which is raised to 1.
        int radius = GetSourceSize() + 255 >> 8;
        if (radius < 1)
        {
            radius = 1;
        }
        CircleTracer circle = new CircleTracer(radius, radius);
        int dx = 0;
        int dy = -radius;
        int lastDy = dy;
        int lastDx = dx;
        int centerX = x1 >> 8;
        int centerY = y1 >> 8;
        // Walks the quarter arc from (0, -radius) toward dy = 0. Whenever dy changes, the previous
        // row is complete, so its widest dx is drawn above the centre (lastDy is negative) and
        // mirrored below it.
        do
        {
            dx += circle.GetStepX();
            dy += circle.GetStepY();
            if (dy != lastDy)
            {
                DrawTransformed(clip, x1, y1, x2, y2, centerX - lastDx, centerY + lastDy, centerX + lastDx);
                DrawTransformed(clip, x1, y1, x2, y2, centerX - lastDx, centerY - lastDy, centerX + lastDx);
            }
            lastDx = dx;
            lastDy = dy;
            circle.Advance();
        }
        while (dy < 0);
        // The loop stops with the row where dy ended still undrawn; this is the centre row when dy
        // lands on 0, and it is drawn once rather than mirrored.
        DrawTransformed(clip, x1, y1, x2, y2, centerX - lastDx, centerY + lastDy, centerX + lastDx);
    }

    public void RenderRegion(int x1, int y1, int x2, int y2, int x3, int y3, int startX, int y, int endX)
    {
        // Unlike DrawTransformed, the viewport test is repeated here for every row, because
        // DrawRect does none of its own.
        if (hasViewport && SegmentCodec.GetOutCode(x1, y1, viewport) != 0)
        {
            return;
        }
        byte[] covers = buffer;
        int first = 0;
        int count = 0;
        int pixelX = startX << 8;
        int pixelY = y << 8;
        int width = GetSourceSize();
        // The per-pixel test comes from a TexelStepper built from three points, advanced one pixel
        // at a time like the accumulator in DrawTransformed.
        TexelStepper stepper = new TexelStepper(x1, y1, x2, y2, x3, y3, pixelX, pixelY);
        pixelX += 128;
        pixelY += 128;
        int spanX = startX;
        int dx = pixelX - x1;
        int dy = pixelY - y1;
        do
        {
            int distance = GeometryMath.IntegerSqrt(dx * dx + dy * dy);
            covers[count] = 0;
            // A pixel gets a cover only when the stepper's U is not positive, its V is positive,
            // and the pixel is within the palette size.
            if (stepper.GetU() <= 0 && stepper.GetV() > 0 && distance <= width)
            {
                covers[count] = (byte)LookupSource(distance);
            }
            count++;
            dx += 256;
            stepper.Advance();
        }
        while (++startX <= endX);
        surface.BlendHorizontalSpan(spanX, y, count - first, GetTarget(), covers, first);
    }

    public override void DrawRect(int x1, int y1, int x2, int y2, int x3, int y3)
    {
        // Same disc sweep as DrawClipped, with RenderRegion filling each row.
        int radius = GetSourceSize() + 255 >> 8;
        if (radius < 1)
        {
            radius = 1;
        }
        CircleTracer circle = new CircleTracer(radius, radius);
        int dx = 0;
        int dy = -radius;
        int lastDy = dy;
        int lastDx = dx;
        int centerX = x1 >> 8;
        int centerY = y1 >> 8;
        do
        {
            dx += circle.GetStepX();
            dy += circle.GetStepY();
            if (dy != lastDy)
            {
                RenderRegion(x1, y1, x2, y2, x3, y3, centerX - lastDx, centerY + lastDy, centerX + lastDx);
                RenderRegion(x1, y1, x2, y2, x3, y3, centerX - lastDx, centerY - lastDy, centerX + lastDx);
            }
            lastDx = dx;
            lastDy = dy;
            circle.Advance();
        }
        while (dy < 0);
        RenderRegion(x1, y1, x2, y2, x3, y3, centerX - lastDx, centerY + lastDy, centerX + lastDx);
    }

    public void Subdivide(Segment segment)
    {
        // Segments longer than 262144 units are halved recursively, so the tracer only ever walks
        // pieces up to that length.
        if (segment.Length > 262144)
        {
            segment.Split(out Segment first, out Segment second);
            Subdivide(first);
            Subdivide(second);
            return;
        }
        if (narrowTracer == null)
        {
            narrowTracer = new NarrowLineTracer(this, segment);
        }
        else
        {
            narrowTracer.InitializeWalker(this, segment);
        }
        // A zero tile span means this piece has nothing to walk.
        if (narrowTracer.GetTileSpan() == 0)
        {
            return;
        }
        // Steep pieces loop on StepBackward and the others on StepForward, each until the call
        // returns false.
        if (narrowTracer.IsSteep())
        {
            while (narrowTracer.StepBackward())
            {
            }
        }
        else
        {
            while (narrowTracer.StepForward())
            {
            }
        }
    }

    public override void DrawOutline(Segment segment)
    {
        if (hasViewport)
        {
            int x1 = segment.X1;
            int y1 = segment.Y1;
            int x2 = segment.X2;
            int y2 = segment.Y2;
            // ClipLine moves the endpoints onto the viewport in place. Its 4 flag rejects the
            // segment; any other set flag means an endpoint moved, so the length is recomputed
            // from the new ends and rounded.
            int flags = SegmentCodec.ClipLine(ref x1, ref y1, ref x2, ref y2, viewport);
            if ((flags & 4) != 0)
            {
                return;
            }
            if (flags != 0)
            {
                Segment clipped = new Segment(x1, y1, x2, y2, ArrayOps.RoundToUInt(GeometryMath.Distance(x1, y1, x2, y2)));
                Subdivide(clipped);
                return;
            }
        }
        // Reached when no viewport is set or the segment needed no clipping, so it is drawn as
        // given.
        Subdivide(segment);
    }

    public void SplitCurve(Segment segment, int startX, int startY)
    {
        if (segment.Length > 262144)
        {
            segment.Split(out Segment first, out Segment second);
            // (X1 + startX) >> 1 pulls the start control halfway toward the segment start for the
            // first half. The second half gets first.X2 + (first.Y2 - first.Y1), first.Y2 -
            // (first.X2 - first.X1), which is the split point offset by the first half's own
            // vector turned a quarter turn.
            SplitCurve(first, segment.X1 + startX >> 1, segment.Y1 + startY >> 1);
            SplitCurve(second, first.X2 + (first.Y2 - first.Y1), first.Y2 - (first.X2 - first.X1));
            return;
        }
        // The control point is adjusted against the final piece before the wide tracer is set up
        // or reused.
        Geometry.FixStartControl(segment, ref startX, ref startY);
        if (wideTracer == null)
        {
            wideTracer = new WideLineTracer(this, segment, startX, startY);
        }
        else
        {
            wideTracer.InitializeSpan(this, segment, startX, startY);
        }
        // The tracer emits runs until it returns false, backward for steep pieces and forward
        // otherwise.
        if (wideTracer.IsSteep())
        {
            while (wideTracer.EmitRunBackward())
            {
            }
        }
        else
        {
            while (wideTracer.EmitRunForward())
            {
            }
        }
    }

    public override void DrawLine(Segment segment, int startX, int startY)
    {
        if (hasViewport)
        {
            int x1 = segment.X1;
            int y1 = segment.Y1;
            int x2 = segment.X2;
            int y2 = segment.Y2;
            int flags = SegmentCodec.ClipLine(ref x1, ref y1, ref x2, ref y2, viewport);
            if ((flags & 4) != 0)
            {
                return;
            }
            if (flags != 0)
            {
                Segment clipped = new Segment(x1, y1, x2, y2, ArrayOps.RoundToUInt(GeometryMath.Distance(x1, y1, x2, y2)));
                // When the 1 flag shows that the start moved, a fresh start control is built
                // perpendicular to the clipped segment, as in SplitCurve.
                if ((flags & 1) != 0)
                {
                    startX = x1 + (y2 - y1);
                    startY = y1 - (x2 - x1);
                }
                else
                {
                    // Otherwise the old control is pulled halfway toward the original start until
                    // its Manhattan distance fits the clipped length. For example, a control 1000
                    // units away with a clipped length of 300 goes to 500, then 250, and stops.
                    while (System.Math.Abs(startX - segment.X1) + System.Math.Abs(startY - segment.Y1) > clipped.Length)
                    {
                        startX = segment.X1 + startX >> 1;
                        startY = segment.Y1 + startY >> 1;
                    }
                }
                SplitCurve(clipped, startX, startY);
                return;
            }
        }
        SplitCurve(segment, startX, startY);
    }

    public void SplitOutline(Segment segment, int endX, int endY)
    {
        if (segment.Length > 262144)
        {
            segment.Split(out Segment first, out Segment second);
            // Mirror of SplitCurve for the end control: the first half gets the turned-vector
            // control at its own end, and the second half's end control is pulled halfway toward
            // segment.X2, segment.Y2.
            SplitOutline(first, first.X2 + (first.Y2 - first.Y1), first.Y2 - (first.X2 - first.X1));
            SplitOutline(second, segment.X2 + endX >> 1, segment.Y2 + endY >> 1);
            return;
        }
        // The end control is adjusted against the final piece before the short decoder is set up
        // or reused.
        Geometry.FixEndControl(segment, ref endX, ref endY);
        if (shortDecoder == null)
        {
            shortDecoder = new ShortDistanceDecoder(this, segment, endX, endY);
        }
        else
        {
            shortDecoder.Initialize(this, segment, endX, endY);
        }
        if (shortDecoder.IsSteep())
        {
            while (shortDecoder.TryDecodeBackward())
            {
            }
        }
        else
        {
            while (shortDecoder.TryDecodeForward())
            {
            }
        }
    }

    public override void DrawPoints(Segment segment, int endX, int endY)
    {
        if (hasViewport)
        {
            int x1 = segment.X1;
            int y1 = segment.Y1;
            int x2 = segment.X2;
            int y2 = segment.Y2;
            int flags = SegmentCodec.ClipLine(ref x1, ref y1, ref x2, ref y2, viewport);
            if ((flags & 4) != 0)
            {
                return;
            }
            if (flags != 0)
            {
                Segment clipped = new Segment(x1, y1, x2, y2, ArrayOps.RoundToUInt(GeometryMath.Distance(x1, y1, x2, y2)));
                // The 2 flag marks a moved end point. In that case the end control is rebuilt from
                // the clipped end; otherwise it is halved toward the original end until it fits
                // the clipped length.
                if ((flags & 2) != 0)
                {
                    endX = x2 + (y2 - y1);
                    endY = y2 - (x2 - x1);
                }
                else
                {
                    while (System.Math.Abs(endX - segment.X2) + System.Math.Abs(endY - segment.Y2) > clipped.Length)
                    {
                        endX = segment.X2 + endX >> 1;
                        endY = segment.Y2 + endY >> 1;
                    }
                }
                SplitOutline(clipped, endX, endY);
                return;
            }
        }
        SplitOutline(segment, endX, endY);
    }

    public void SplitBezier(Segment segment, int startX, int startY, int endX, int endY)
    {
        if (segment.Length > 262144)
        {
            segment.Split(out Segment first, out Segment second);
            // Both halves share this one middle control, built from the first half's vector, so
            // the control at the split point is the same value on either side.
            int middleX = first.X2 + (first.Y2 - first.Y1);
            int middleY = first.Y2 - (first.X2 - first.X1);
            SplitBezier(first, segment.X1 + startX >> 1, segment.Y1 + startY >> 1, middleX, middleY);
            SplitBezier(second, middleX, middleY, segment.X2 + endX >> 1, segment.Y2 + endY >> 1);
            return;
        }
        // Both controls are adjusted against the final piece before the long decoder is created or
        // reused.
        Geometry.FixStartControl(segment, ref startX, ref startY);
        Geometry.FixEndControl(segment, ref endX, ref endY);
        if (longDecoder == null)
        {
            longDecoder = new LongDistanceDecoder(this, segment, startX, startY, endX, endY);
        }
        else
        {
            longDecoder.Initialize(this, segment, startX, startY, endX, endY);
        }
        if (longDecoder.IsSteep())
        {
            while (longDecoder.TryDecodeBackward())
            {
            }
        }
        else
        {
            while (longDecoder.TryDecodeForward())
            {
            }
        }
    }

    public override void DrawQuad(Segment segment, int startX, int startY, int endX, int endY)
    {
        if (hasViewport)
        {
            int x1 = segment.X1;
            int y1 = segment.Y1;
            int x2 = segment.X2;
            int y2 = segment.Y2;
            int flags = SegmentCodec.ClipLine(ref x1, ref y1, ref x2, ref y2, viewport);
            if ((flags & 4) != 0)
            {
                return;
            }
            if (flags != 0)
            {
                Segment clipped = new Segment(x1, y1, x2, y2, ArrayOps.RoundToUInt(GeometryMath.Distance(x1, y1, x2, y2)));
                // The start and end controls are handled independently, by the 1 and 2 flags, in
                // the same way as in DrawLine and DrawPoints.
                if ((flags & 1) != 0)
                {
                    startX = x1 + (y2 - y1);
                    startY = y1 - (x2 - x1);
                }
                else
                {
                    while (System.Math.Abs(startX - segment.X1) + System.Math.Abs(startY - segment.Y1) > clipped.Length)
                    {
                        startX = segment.X1 + startX >> 1;
                        startY = segment.Y1 + startY >> 1;
                    }
                }
                if ((flags & 2) != 0)
                {
                    endX = x2 + (y2 - y1);
                    endY = y2 - (x2 - x1);
                }
                else
                {
                    while (System.Math.Abs(endX - segment.X2) + System.Math.Abs(endY - segment.Y2) > clipped.Length)
                    {
                        endX = segment.X2 + endX >> 1;
                        endY = segment.Y2 + endY >> 1;
                    }
                }
                SplitBezier(clipped, startX, startY, endX, endY);
                return;
            }
        }
        SplitBezier(segment, startX, startY, endX, endY);
    }
}
