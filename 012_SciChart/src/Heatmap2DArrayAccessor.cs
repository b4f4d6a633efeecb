/*
 * Presents column _x of a two-dimensional heatmap array as a heatmap series. The X bounds come
 * from the X getter at edge indices _x and _x + 1, and the Y bounds from the Y getter at 0 and the
 * row count. The column's values and color indices are returned as lazy list views that read the
 * storage array by row on demand. Only the indexer getter and Count work on those views, so
 * callers must loop by index rather than enumerate.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Numerics.GenericMath;

/// <summary>
/// Internal accessor exposing one column of an <see cref="IHeatmap2DArrayDataSeries"/>
/// </summary>
internal class Heatmap2DArrayAccessor<TX, TY> : HeatmapSeriesBase
    where TX : IComparable
    where TY : IComparable
{
    /// <summary>
    /// Resolved once per closed generic type and used only to convert TX and TY values to double.
    /// </summary>
    private static readonly IMath<TX> XMath = GenericMathExt<TX>.Math;
    private static readonly IMath<TY> YMath = GenericMathExt<TY>.Math;

    /// <summary>
    /// Column index into the second dimension of the storage arrays; it is fixed for the accessor's
    /// life.
    /// </summary>
    private readonly int _x;
    /// <summary>
    /// Maps a column edge index to an X value; it is called with both _x and _x + 1, so it must
    /// accept one past the last column.
    /// </summary>
    private readonly Func<int, TX> _xGetter;

    private readonly Heatmap2DArraySource _storage;

    private readonly Func<int, TY> _yGetter;
    /// <summary>
    /// Row count read once from ArrayHeight; both list views report this snapshot as their Count.
    /// </summary>
    private readonly int _yCount;

    /// <summary>
    /// Initializes a new instance of the <see cref="Heatmap2DArrayAccessor{TX, TY}"/> class from an <see cref="IHeatmap2DArrayDataSeries"/>
    /// </summary>
    /// <param name="dataSeries">The data series.</param>
    /// <param name="xGetter">The x getter.</param>
    /// <param name="yGetter">The y getter.</param>
    /// <param name="x">The x.</param>
    public Heatmap2DArrayAccessor(IHeatmap2DArrayDataSeries dataSeries, Func<int, TX> xGetter, Func<int, TY> yGetter, int x)
    {
        _yCount = dataSeries.ArrayHeight;
        // The cast throws InvalidCastException for any series that is not a Heatmap2DArraySource.
        _storage = (Heatmap2DArraySource)dataSeries;
        _x = x;
        _yGetter = yGetter;
        _xGetter = xGetter;
    }

    public double X
    {
        // X reads the same left edge as MinX.
        get { return XMath.ToDouble(_xGetter(_x)); }
    }

    public double Y
    {
        // Calls the Y getter with the first row index, so Y gives the column's start as X does.
        get { return YMath.ToDouble(_yGetter(0)); }
    }

    public double MinX
    {
        get { return XMath.ToDouble(_xGetter(_x)); }
    }

    public double MaxX
    {
        // The right edge is the next column's start, e.g. with _x = 3 the getter is called with 4.
        get { return XMath.ToDouble(_xGetter(_x + 1)); }
    }

    public double MinY
    {
        get { return YMath.ToDouble(_yGetter(0)); }
    }

    public double MaxY
    {
        // Uses index _yCount, so with 10 rows the getter is called with 10.
        get { return YMath.ToDouble(_yGetter(_yCount)); }
    }

    public IList<int> MapToColorIndices(DoubleToColorMappingSettings settings)
    {
        // Builds a new view on every call; element i is the color index at [i, _x] of the grid
        // returned for these settings.
        return new MatrixColumnIntList(_yCount, _storage.ToColorIndexGrid(settings), _x);
    }

    public IList<double> GetValues()
    {
        // The list copies nothing itself; each index read goes to the array returned by
        // GetArray2D.
        return new MatrixColumnDoubleList(_yCount, _storage.GetArray2D(), _x);
    }

    /// <summary>
    /// Read-only column view over an int grid; Count is the given row count and is not checked
    /// against the array's bounds.
    /// </summary>
    private class MatrixColumnIntList : IList<int>
    {
        private readonly int _count;
        private readonly int _x;
        private readonly int[,] _zArray;

        public MatrixColumnIntList(int count, int[,] zArray, int x)
        {
            _x = x;
            _zArray = zArray;
            _count = count;
        }

        public int IndexOf(int item)
        {
            throw new NotImplementedException();
        }

        public void Insert(int index, int item)
        {
            throw new NotImplementedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotImplementedException();
        }

        public int this[int index]
        {
            // The row comes first and the column stays fixed; an index outside the array throws
            // IndexOutOfRangeException.
            get { return _zArray[index, _x]; }
            set { throw new NotImplementedException(); }
        }

        public void Add(int item)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public bool Contains(int item)
        {
            throw new NotImplementedException();
        }

        public void CopyTo(int[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public int Count
        {
            get { return _count; }
        }

        public bool IsReadOnly
        {
            get { throw new NotImplementedException(); }
        }

        public bool Remove(int item)
        {
            throw new NotImplementedException();
        }

        public System.Collections.Generic.IEnumerator<int> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Same column view as MatrixColumnIntList, but over the double value array.
    /// </summary>
    private class MatrixColumnDoubleList : IList<double>
    {
        private readonly int _count;
        private readonly int _x;
        private readonly double[,] _zArray;

        public MatrixColumnDoubleList(int count, double[,] zArray, int x)
        {
            _x = x;
            _zArray = zArray;
            _count = count;
        }

        public int IndexOf(double item)
        {
            throw new NotImplementedException();
        }

        public void Insert(int index, double item)
        {
            throw new NotImplementedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotImplementedException();
        }

        public double this[int index]
        {
            // The row comes first and the column stays fixed, matching the int view.
            get { return _zArray[index, _x]; }
            set { throw new NotImplementedException(); }
        }

        public void Add(double item)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public bool Contains(double item)
        {
            throw new NotImplementedException();
        }

        public void CopyTo(double[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public int Count
        {
            get { return _count; }
        }

        public bool IsReadOnly
        {
            get { throw new NotImplementedException(); }
        }

        public bool Remove(double item)
        {
            throw new NotImplementedException();
        }

        public System.Collections.Generic.IEnumerator<double> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new NotImplementedException();
        }
    }
}
