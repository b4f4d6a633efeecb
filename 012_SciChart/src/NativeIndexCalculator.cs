/*
 * Builds a lookup between data values and their positions from a list of comparable values and
 * answers GetIndex and GetValue through the resulting IndexMapper. BuildIndex must run before
 * GetIndex, GetValue or GetIndexMap, since it creates the mapper they read; after Dispose they
 * throw InvalidOperationException.
 */
using System;
using System.Collections;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;


internal class NativeIndexCalculator : IIndexCalculator, IDisposable
{
    private ArrayBufferPool<double> _indicesBuffer;
    private IndexMapper _linearIndexCalculator;
    private bool _isDisposed;

    public bool IsDisposed
    {
        get { return _isDisposed; }
        private set { _isDisposed = value; }
    }

    public void BuildIndex(IList indices)
    {
        this.CheckIsNotDisposed();

        if (indices == null)
        {
            throw new ArgumentNullException(StringResources.GetString(32255));
        }

        // Only the first item is checked for IComparable, and its type alone decides which
        // conversion every item gets.
        var firstItems = indices[0];
        var firstItemType = firstItems.GetType();

        if (!(firstItems is IComparable))
        {
            throw new NotSupportedException(String.Format("Type {0} does not support IComparable. Coordinate calculator cannot sort your X-Values", firstItemType));
        }

        if (_indicesBuffer == null)
        {
            _indicesBuffer = new ArrayBufferPool<double>();
        }

        var count = indices.Count;
        // The rented array is passed together with count, so only the converted items are handed
        // to the mapper.
        double[] indicesContent = _indicesBuffer.Rent(count);
        if (firstItemType == typeof (double))
        {
            // Items are converted in parallel; each iteration writes only its own slot, so no
            // locking is needed.
            System.Threading.Tasks.Parallel.For(0, count, i => ((double[])indicesContent)[i] = (double)indices[i]);
        }
        else
        {
            System.Threading.Tasks.Parallel.For(0, count, i => ((double[])indicesContent)[i] = ((IComparable)indices[i]).ToDouble());
        }

        // The mapper is created once and reused on later calls, each of which replaces its data
        // through SetData.
        if (_linearIndexCalculator == null)
        {
            _linearIndexCalculator = new IndexMapper();
        }

        this._linearIndexCalculator.SetData(indicesContent, count);
        _indicesBuffer.Return(indicesContent, false);                      
    }

    private void CheckIsNotDisposed()
    {
        if (_isDisposed)
        {
            throw new InvalidOperationException("This instance has been Disposed");
        }

    }

    public double GetIndex(double value)
    {
        this.CheckIsNotDisposed();
        return _linearIndexCalculator.GetIndex(value);
    }

    public double GetValue(double index)
    {
        this.CheckIsNotDisposed();
        return _linearIndexCalculator.GetValue(index);
    }

    public IndexMapper GetIndexMap()
    {
        this.CheckIsNotDisposed();
        return _linearIndexCalculator;
    }

    public void Dispose()
    {
        // Dispose does not check the flag itself; afterward every method that calls
        // CheckIsNotDisposed throws.
        _indicesBuffer.SafeDispose();

        if (this._linearIndexCalculator != null)
        {
            _linearIndexCalculator.Dispose();
        }

        _linearIndexCalculator.SafeDispose();
        _linearIndexCalculator = null;
        IsDisposed = true;
    }
}
