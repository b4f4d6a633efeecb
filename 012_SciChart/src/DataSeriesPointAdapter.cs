/*
 * Wraps an IDataSeries so it can stand in where a point series is expected, but only range queries
 * return data. GetXRange and GetYRange convert the wrapped series' ranges to DoubleRange, and the
 * XRange getter delegates to GetXRange. Most value, index and size members throw
 * InvalidOperationException, while ApplyYCalc and the Count setter do nothing. Clear drops the
 * wrapped series, after which both range queries return null.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Data.Model;

internal class DataSeriesPointAdapter : CustomPointSeries, IPointSeries, IIndexedValueSource
{
    private IDataSeries _dataSeries;
    /// <summary>
    /// Fixed at construction, defaulting to true, and only reported through IsSorted.
    /// </summary>
    private readonly bool _isSorted;

    /// <summary>
    /// Stored exactly as callers set them; nothing in this class reads these types.
    /// </summary>
    private Type _originalXType;
    private Type _originalYType;

    public DataSeriesPointAdapter(IDataSeries dataSeries, bool isSorted = true)
    {
        _dataSeries = dataSeries;
        _isSorted = isSorted;
    }

    public bool IsSorted
    {
        get { return _isSorted; } 
    }

    #region IPointSeries Implementation

    public Values<double> XValues
    {
        get { throw new InvalidOperationException();}
    }

    public Type OriginalXType
    {
        get { return _originalXType; }
        set { _originalXType = value; }
    }

    public Values<double> YValues
    {
        get
        {
            throw new InvalidOperationException();
        }
    }

    public Type OriginalYType
    {
        get { return _originalYType; }
        set { _originalYType = value; }
    }

    public Values<int> Indexes
    {
        get { throw new InvalidOperationException();}
    }

    public int Capacity
    {
        get
        {
            throw new InvalidOperationException();
        }
        set
        {
            throw new InvalidOperationException();
        }
    }

    public DoubleRange XRange
    {
        get
        {
            return GetXRange();
        }
        set
        {
            throw new InvalidOperationException();
        }
    }

    public int Count
    {
        get
        {
            throw new InvalidOperationException();
        }
        set
        {
        }
    }

    public DoubleRange GetYRange()
    {
        // The null-conditional chain returns null when the series was cleared or its YRange is
        // null, instead of throwing.
        return _dataSeries?.YRange ?.AsDoubleRange();
    }

    public DoubleRange GetXRange()
    {
        return _dataSeries?.XRange ?.AsDoubleRange();
    }

    public void Clear(bool releaseMemory = false)
    {
        // Only drops the reference to the wrapped series; releaseMemory has no effect here.
        _dataSeries = null;
    }

    public void ApplyYCalc(ICoordinateCalculator<double> yCalc)
    {
    }

    double IIndexedValueSource.GetXValue(int index, bool ignoreIndexes)
    {
        throw new InvalidOperationException();
    }

    public void Concat(IPointSeries other, bool fifoMode, double minX)
    {
        throw new InvalidOperationException();
    }

    #endregion
}
