/*
 * Describes a grid series whose cells are read and written by two indices, with X found by index i
 * and Z by index j.
 */
namespace SciChart.Charting3D.Model
{
    using System;

    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;

    public interface IBaseGridDataSeries3D : IDataSeries3D
    {
        IComparable this[int i, int j] { get; set; }

        IComparable GetX(int i);

        IComparable GetZ(int j);
    }
}
