using System;

namespace SciChart.Charting.DrawingTools.TradingAnnotations.Models
{
    /// <summary>
    /// A point of a trading annotation in data values: X and Y as the axes take them (a number, an
    /// index on a category axis, or a DateTime).
    /// </summary>
    public struct ComparablePoint
    {
        public ComparablePoint(IComparable x, IComparable y)
        {
            X = x;
            Y = y;
        }

        public IComparable X { get; set; }

        public IComparable Y { get; set; }
    }
}
