/*
 * Lets hit-testing code read the X, Y and Z values of a point addressed by two indices, i and j.
 */
namespace SciChart.Charting3D.Model.DataSeries
{
    using System;

    public interface IHitTestable3D
    {
        IComparable GetXValue(int i, int j);

        IComparable GetYValue(int i, int j);

        IComparable GetZValue(int i, int j);
    }
}
