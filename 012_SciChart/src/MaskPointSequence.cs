/*
 * Turns a jagged byte grid into a lazy sequence of points, yielding one point for each cell equal
 * to 1. The outer index becomes X and the inner index becomes Y, each minus its offset. Every
 * GetEnumerator call builds a fresh enumerator with its own row and column cursors.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;

internal class MaskPointSequence : IEnumerable<Point>
{
    private readonly byte[][] _array;
    private readonly double _xOffset;
    private readonly double _yOffset;

    public MaskPointSequence(byte[][] array, double xOffset, double yOffset)
    {
        _array = array;
        _xOffset = xOffset;
        _yOffset = yOffset;
    }

    public IEnumerator<Point> GetEnumerator()
    {
        return new PointEnumerator(_array, _xOffset, _yOffset);
    }


    IEnumerator IEnumerable.GetEnumerator()
    {
        return new PointEnumerator(_array, _xOffset, _yOffset);
    }

    private class PointEnumerator : IEnumerator<Point>
    {
        private readonly byte[][] _array;
        private readonly double _xOffset;
        private readonly double _yOffset;
        private int _xIndex;
        private int _yIndex;

        public Point Current { get; private set; }

        public PointEnumerator(byte[][] array, double xOffset, double yOffset)
        {
            _array = array;
            _xOffset = xOffset;
            _yOffset = yOffset;
        }

        /// <summary>
        /// Resumes scanning from the saved cursors and steps the column past each hit so the next
        /// call does not return it again; for example, row 0 holding [0,1,1] with zero offsets
        /// yields (0,1), then (0,2).
        /// </summary>
        public bool MoveNext()
        {
            for (; _xIndex < _array.Length; _xIndex++)
            {
                var bytes = _array[_xIndex];

                for (; _yIndex < bytes.Length; _yIndex++)
                {
                    if (bytes[_yIndex] == 1)
                    {
                        Current = new Point(_xIndex - _xOffset, _yIndex - _yOffset);
                        _yIndex += 1;

                        return true;
                    }
                }

                // The column cursor restarts only once a row is used up.
                _yIndex = 0;
            }

            return false;
        }

        public void Reset()
        {
            _xIndex = 0;
            _yIndex = 0;
            Current = new Point(0, 0);
        }

        public void Dispose()
        {
            // Disposing rewinds both cursors, so a later MoveNext scans again from the first row.
            Reset();
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }
    }
}
