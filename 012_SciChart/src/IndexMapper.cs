using System;

/// <summary>
/// Maps the sorted X values of a series to their indices and back, interpolating between two
/// neighbouring values: with values 10, 20, 40, the value 30 is index 1.5.
/// </summary>
internal class IndexMapper : IDisposable
{
    private double[] _values = new double[0];
    private int _count;

    public void SetData(double[] values, int count)
    {
        _values = new double[count];
        Array.Copy(values, _values, count);
        _count = count;
    }

    public double GetIndex(double value)
    {
        if (_count == 0)
        {
            return double.NaN;
        }
        if (_count == 1)
        {
            return 0d;
        }

        var index = Array.BinarySearch(_values, 0, _count, value);
        if (index >= 0)
        {
            return index;
        }

        var upper = Math.Min(Math.Max(~index, 1), _count - 1);
        var lower = upper - 1;
        return lower + (value - _values[lower]) / (_values[upper] - _values[lower]);
    }

    public double GetValue(double index)
    {
        if (_count == 0)
        {
            return double.NaN;
        }
        if (_count == 1)
        {
            return _values[0];
        }

        var lower = (int)Math.Min(Math.Max(Math.Floor(index), 0), _count - 2);
        return _values[lower] + (index - lower) * (_values[lower + 1] - _values[lower]);
    }

    public void Dispose()
    {
        _values = new double[0];
        _count = 0;
    }
}
