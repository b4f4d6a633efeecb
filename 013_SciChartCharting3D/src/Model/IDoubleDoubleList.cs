/*
 * Read-only two-dimensional grid of doubles, with a count for each dimension and its underlying
 * Array exposed.
 */
namespace SciChart.Charting3D.Model
{
    using System;

    public interface IDoubleDoubleList
    {
        int CountI { get; }

        int CountJ { get; }

        double this[int i, int j] { get; }

        Array InnerArray { get; }
    }
}
