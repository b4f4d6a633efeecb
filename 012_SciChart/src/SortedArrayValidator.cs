using System;

/// <summary>
/// Tells whether an array of index values is in ascending order, as an index axis needs it.
/// </summary>
internal class SortedArrayValidator<T> where T : IComparable
{
    public bool IsSorted(T[] values)
    {
        for (int i = 1; i < values.Length; i++)
        {
            if (values[i - 1].CompareTo(values[i]) > 0)
            {
                return false;
            }
        }
        return true;
    }
}
