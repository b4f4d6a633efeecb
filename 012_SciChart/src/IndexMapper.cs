using System;

/// <summary>
/// The sorted values of an index axis and their positions: a value between two stored values
/// gets a fractional index between theirs, and beyond the ends the first and last steps go on.
/// The engine takes the same map for its index calculators; here it is kept in managed memory.
/// </summary>
internal class IndexMapper : IDisposable
{
    private double[] _values = new double[0];

    public void SetData(double[] values, int count)
    {
        var copy = new double[count];
        Array.Copy(values, copy, count);
        _values = copy;
    }

    public double GetIndex(double value)
    {
        int count = _values.Length;
        if (count < 2)
        {
            return count == 1 ? value - _values[0] : value;
        }

        int upper = Array.BinarySearch(_values, value);
        if (upper >= 0)
        {
            return upper;
        }

        upper = Math.Min(Math.Max(~upper, 1), count - 1);
        int lower = upper - 1;
        return lower + (value - _values[lower]) / (_values[upper] - _values[lower]);
    }

    public double GetValue(double index)
    {
        int count = _values.Length;
        if (count < 2)
        {
            return count == 1 ? _values[0] + index : index;
        }

        int lower = Math.Min(Math.Max((int)Math.Floor(index), 0), count - 2);
        return _values[lower] + (index - lower) * (_values[lower + 1] - _values[lower]);
    }

    public void Dispose()
    {
        _values = new double[0];
    }
}
