/*
 * Turns one line into the segments to draw. SetLine takes two points, the render size and a shared
 * dash context. Without dashes, the enumerator yields the whole unclipped line once. With dashes,
 * it clips the line to the render area and pulls filled intervals from the nested enumerator, then
 * maps them back to coordinates. The context is advanced as intervals are produced, so the pattern
 * carries on into the next line that uses the same context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using SciChart.Drawing.Common;

internal sealed class DashedLineEnumerator : IEnumerator<LineSegment>
{
    /// <summary>
    /// True when the context has dashes; this selects the clipped, interval-driven path in
    /// MoveNext.
    /// </summary>
    private bool isClipped;
    private bool isLineVisible;
    private double lenX;
    private double lenY;
    private double length;
    private int numPoints = -1;
    private Point startPoint;
    private Point endPoint;
    private LineSegment current;
    private double precalc_1divN;
    private readonly DashIntervalEnumerator points = new DashIntervalEnumerator();

    internal void SetLine(
        Point point1,
        Point point2,
        Size renderSize,
        IDashSplittingContext dashSplittingContext)
    {
        isClipped = dashSplittingContext.HasDashes;

        startPoint = point1;
        endPoint = point2;

        var clipRect = new Rect(0d, 0d, renderSize.Width, renderSize.Height);

        if (isClipped)
        {
            double x1 = point1.X;
            double y1 = point1.Y;
            double x2 = point2.X;
            double y2 = point2.Y;
            // Clipping rewrites the four coordinates in place, so dash offsets are measured from
            // the clipped start rather than from point1.
            isLineVisible = WriteableBitmapExtensions.CohenSutherlandLineClip(clipRect, ref x1, ref y1, ref x2, ref y2);

            startPoint = new Point(x1, y1);
            lenX = x2 - x1;
            lenY = y2 - y1;
            length = (float)Math.Sqrt(lenX * lenX + lenY * lenY);
            precalc_1divN = 1d / length;

            points.Initialize(length, dashSplittingContext);
        }
        else
        {
            isLineVisible = true;
        }

        // Rearms the solid path so that it yields its single segment again; Reset is unsupported,
        // so SetLine is the only way to reuse an instance.
        numPoints = -1;
    }

    public LineSegment Current
    {
        get { return this.current; }
    }

    public void Dispose()
    {
    }

    object IEnumerator.Current
    {
        get { return this.current; }
    }

    public bool MoveNext()
    {
        if (isClipped)
        {
            if (!points.MoveNext())
            {
                return false;
            }

            var interval = points.Current;
            // An interval holds start and end distances along the line, and each is scaled to a
            // fraction of the length and applied to the deltas. For lenX 6 and lenY 8 (length 10),
            // interval 0..4 from (0,0) gives (0,0)-(2.4,3.2).
            this.current = new LineSegment(
                startPoint.X + interval.OffsetX * precalc_1divN * lenX,
                startPoint.Y + interval.OffsetX * precalc_1divN * lenY,
                startPoint.X + interval.OffsetY * precalc_1divN * lenX,
                startPoint.Y + interval.OffsetY * precalc_1divN * lenY);
            return true;
        }

        // Without dashes exactly one segment is produced: numPoints goes from -1 to 0, and the
        // next call returns false.
        if (numPoints < 0)
        {
            ++numPoints;
            this.current = new LineSegment(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
            return true;
        }

        return false;
    }

    public void Reset()
    {
        throw new NotSupportedException();
    }

    private sealed class DashIntervalEnumerator : IEnumerator<DashInterval>
    {
        private double dist;
        private IDashSplittingContext dashSplittingContext;
        private DashInterval current;
        /// <summary>
        /// 0 means not started, 1 means a full dash was just returned and the next entry is due,
        /// and 2 means the line ended inside a dash; it stays -1 while running and once finished.
        /// </summary>
        private int state = 0;
        private double position;
        private double len;
        private double dashArrLen;
        private double passedLen;
        private double removedLen;
        private bool isFilled;
        private double dashStart;
        private double partialStart;

        public DashInterval Current => current;

        object IEnumerator.Current => current;

        public bool MoveNext()
        {
            bool moveToNextItem;
            switch (state)
            {
                case 0:
                    state = -1;
                    position = 0d;
                    len = dist;
                    moveToNextItem = false;
                    break;
                case 1:
                    state = -1;
                    moveToNextItem = true;
                    break;
                case 2:
                    state = -1;
                    return false;
                default:
                    return false;
            }

            while (true)
            {
                if (moveToNextItem)
                {
                    // Moves to the next entry and wraps to the first after the last, with none of
                    // the new entry used yet.
                    ++dashSplittingContext.StrokeDashArrayIndex;
                    dashSplittingContext.StrokeDashArrayItemPassedLength = 0d;
                    if (dashSplittingContext.StrokeDashArrayIndex >= dashSplittingContext.StrokeDashArray.Length)
                    {
                        dashSplittingContext.StrokeDashArrayIndex = 0;
                    }
                }

                moveToNextItem = true;

                dashArrLen = dashSplittingContext.StrokeDashArray[dashSplittingContext.StrokeDashArrayIndex];
                passedLen = dashSplittingContext.StrokeDashArrayItemPassedLength;
                removedLen = dashArrLen - passedLen;
                // Even entries are dashes and odd entries are gaps.
                isFilled = dashSplittingContext.StrokeDashArrayIndex % 2 == 0;

                // Stops when the rest of the line cannot finish the current entry; an entry that
                // fits exactly is completed inside the loop.
                if (!(len >= removedLen))
                {
                    break;
                }

                dashStart = position;
                position += removedLen;
                len -= removedLen;

                // Gaps are consumed silently and the loop continues, while dashes are returned one
                // at a time.
                if (isFilled)
                {
                    current = new DashInterval(dashStart, position);
                    state = 1;
                    return true;
                }
            }

            partialStart = position;
            position += len;
            // The leftover length counts toward the current entry, so the next line resumes
            // mid-entry. With {4, 2}, a fresh context and length 10, the calls return 0..4, skip
            // 4..6, return 6..10, and then stop with index 1 and nothing passed, so the next line
            // starts on the gap.
            dashSplittingContext.StrokeDashArrayItemPassedLength += len;

            if (isFilled)
            {
                current = new DashInterval(partialStart, position);
                state = 2;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rearms the enumerator for a new line, keeping the context's index and passed length.
        /// </summary>
        public void Initialize(double length, IDashSplittingContext dashSplittingContext)
        {
            this.dashSplittingContext = dashSplittingContext;
            dist = length;
            state = 0;
        }

        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }

        void IDisposable.Dispose()
        {
        }
    }

    internal struct DashInterval
    {
        internal readonly double OffsetX;
        internal readonly double OffsetY;

        internal DashInterval(double offsetX, double offsetY)
        {
            OffsetX = offsetX;
            OffsetY = offsetY;
        }
    }
}
