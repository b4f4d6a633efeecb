/*
 * Major and minor tick steps; the generic form retypes both as settable T and is cloneable.
 */
namespace SciChart.Charting.Model
{
    using System;

    public interface IAxisDelta
    {
        IComparable MajorDelta { get; }

        IComparable MinorDelta { get; }
    }

    public interface IAxisDelta<T> : IAxisDelta, ICloneable where T : IComparable
    {
        new T MajorDelta { get; set; }

        new T MinorDelta { get; set; }
    }
}
