/*
 * Splits one line segment into the pieces to draw. Without dashes, MoveNext yields the whole
 * segment once. With dashes, Initialize first passes the endpoints and a rectangle of the given
 * size through WriteableBitmapExtensions.SB, then the nested DashEnumerator walks the stroke dash
 * array along the resulting length, and each dash range is mapped back onto the segment. The dash
 * index and passed length live in the shared IDashSplittingContext and persist between segments,
 * so successive segments continue the pattern. Initialize must run before MoveNext, and Reset is
 * not supported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using SciChart.Drawing.Common;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal sealed class DashedLineEnumerator : IEnumerator<LineSegment2D>
    {
        private bool hasDashes;
        private bool isVisible;
        private double deltaX;
        private double deltaY;
        private double length;
        private int index;
        private Point segmentStart;
        private Point segmentEnd;
        private LineSegment2D current;
        private double inverseLength;
        private readonly DashEnumerator dashEnumerator = new DashEnumerator();

        internal DashedLineEnumerator(Point startPoint, Point endPoint, Size size, IDashSplittingContext splittingState)
        {
            this.Initialize(startPoint, endPoint, size, splittingState);
        }

        /// <summary>
        /// Only the index is set here, so one instance can be created once and then filled by
        /// Initialize for each segment.
        /// </summary>
        internal DashedLineEnumerator()
        {
            this.index = -1;
        }

        /// <summary>
        /// Gets the current.
        /// </summary>
        public LineSegment2D Current
        {
            get { return this.current; }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Gets the current.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            get { return this.current; }
        }

        public bool MoveNext()
        {
            if (this.hasDashes)
            {
                if (this.dashEnumerator.MoveNext())
                {
                    var unit = this.dashEnumerator.Current;
                    // Multiplying a distance by inverseLength turns it into a fraction of deltaX
                    // and deltaY. Example: for start (0,0), end (10,0) and a dash from 2 to 5, x1
                    // = 0 + 2 × 0.1 × 10 = 2 and x2 = 5.
                    var x1 = segmentStart.X + unit.StartLength * inverseLength * deltaX;
                    var y1 = segmentStart.Y + unit.StartLength * inverseLength * deltaY;
                    var x2 = segmentStart.X + unit.EndLength * inverseLength * deltaX;
                    var y2 = segmentStart.Y + unit.EndLength * inverseLength * deltaY;
                    this.current = new LineSegment2D(x1, y1, x2, y2);
                    return true;
                }
                return false;
            }
            else
            {
                // An index of -1 means the single whole segment has not been returned yet; the
                // second call sees 0 and ends.
                if (this.index < 0)
                {
                    this.index++;
                    this.current = new LineSegment2D(segmentStart.X, segmentStart.Y, segmentEnd.X, segmentEnd.Y);
                    return true;
                }
                return false;
            }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        internal void Initialize(Point startPoint, Point endPoint, Size size, IDashSplittingContext splittingState)
        {
            this.hasDashes = splittingState.HasDashes;
            segmentStart = startPoint;
            segmentEnd = endPoint;

            var clippingSize = new Rect(0d, 0d, size.Width, size.Height);

            if (this.hasDashes)
            {
                double srcX = startPoint.X;
                double srcY = startPoint.Y;
                double dstX = endPoint.X;
                double dstY = endPoint.Y;
                // The four coordinates are passed by ref, so the deltas, segmentStart and length
                // below use whatever values SB leaves in them. segmentEnd keeps the raw end point,
                // which only the undashed path reads.
                this.isVisible = WriteableBitmapExtensions.SB(clippingSize, ref srcX, ref srcY, ref dstX, ref dstY);
                deltaX = dstX - srcX;
                deltaY = dstY - srcY;
                segmentStart = new Point(srcX, srcY);
                length = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

                inverseLength = 1d / length;
                // The walker starts in state 0 and reads the context's current index and passed
                // length, so it resumes the pattern where the previous segment stopped.
                this.dashEnumerator.Initialize(length, splittingState);
            }
            else
            {
                this.isVisible = true;
            }

            this.index = -1;
        }

        /// <summary>
        /// Produces DashRange distances from 0 up to Length by consuming items of the dash array;
        /// even indices are dashes and odd indices are gaps.
        /// </summary>
        private sealed class DashEnumerator : IEnumerator<DashRange>
        {
            public double Length;
            public IDashSplittingContext Context;
            private DashRange current;
            /// <summary>
            /// State 0 starts a fresh segment. State 1 follows a completed dash and advances to the
            /// next array item first. Any other state ends the walk.
            /// </summary>
            private int state;
            private double position;
            private double remaining;
            private double dashLength;
            private double passedLength;
            private double restLength;
            private bool isDash;
            private double segmentStart;
            private double partialStart;

            public DashEnumerator()
            {
                this.state = 0;
            }

            public DashRange Current
            {
                get { return this.current; }
            }

            object IEnumerator.Current
            {
                get { return this.current; }
            }

            public bool MoveNext()
            {
                bool advance;
                switch (this.state)
                {
                    // On a fresh start, advance stays false, so the first pass keeps the context's
                    // current item and its passed length.
                    case 0:
                        this.state = -1;
                        this.position = 0d;
                        this.remaining = Length;
                        advance = false;
                        break;
                    case 1:
                        this.state = -1;
                        advance = true;
                        break;
                    default:
                        this.state = -1;
                        return false;
                }

                while (true)
                {
                    // Moving to the next item clears the passed length and wraps the index back to
                    // 0 past the end of the array.
                    if (advance)
                    {
                        this.Context.StrokeDashArrayIndex++;
                        this.Context.StrokeDashArrayItemPassedLength = 0d;
                        if (this.Context.StrokeDashArrayIndex >= this.Context.StrokeDashArray.Length)
                            this.Context.StrokeDashArrayIndex = 0;
                    }
                    advance = true;

                    this.dashLength = this.Context.StrokeDashArray[this.Context.StrokeDashArrayIndex];
                    this.passedLength = Context.StrokeDashArrayItemPassedLength;
                    this.restLength = this.dashLength - this.passedLength;
                    this.isDash = 0 == this.Context.StrokeDashArrayIndex % 2;
                    // This branch runs when the item finishes inside the segment. Example with
                    // array [4, 2], starting at index 0 with Length 10: ranges 0–4 and 6–10 come
                    // out, and continue skips the gap 4–6. The next call leaves index 1 with
                    // passed length 0, so the following segment begins with a 2-unit gap.
                    if (this.remaining >= this.restLength)
                    {
                        segmentStart = this.position;
                        this.position += this.restLength;
                        remaining -= this.restLength;
                        if (!this.isDash)
                            continue;
                        current = new DashRange(segmentStart, position);
                        state = 1;
                        return true;
                    }
                    // This branch runs when the item extends past the end of the segment. The rest
                    // of the segment is added to the passed length so that the next segment
                    // finishes the item. A dash yields its partial range and ends the walk on the
                    // next call; a gap ends it at once.
                    partialStart = this.position;
                    this.position += this.remaining;
                    this.Context.StrokeDashArrayItemPassedLength += this.remaining;
                    if (this.isDash)
                    {
                        current = new DashRange(partialStart, position);
                        state = 2;
                        return true;
                    }
                    return false;
                }
            }

            public void Initialize(double value, IDashSplittingContext splittingState)
            {
                this.Context = splittingState;
                this.Length = value;
                state = 0;
            }

            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            void IDisposable.Dispose()
            { }
        }

        /// <summary>
        /// Start and end distances are measured from segmentStart along the segment, in the same
        /// units as the dash array.
        /// </summary>
        internal struct DashRange
        {
            internal readonly double StartLength;
            internal readonly double EndLength;

            internal DashRange(double startLength, double endLength)
            {
                StartLength = startLength;
                EndLength = endLength;
            }
        }
    }
}
