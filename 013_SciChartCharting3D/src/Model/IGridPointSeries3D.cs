/*
 * Rendering-side form of a grid series, holding CountX by CountZ values in an IDoubleDoubleList
 * and giving X and Z positions per index as doubles.
 */
namespace SciChart.Charting3D.Model
{
    using System.Diagnostics.CodeAnalysis;
    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Charting3D.Model.DataSeries;
    using SciChart.Charting3D.Model.DataSeries.Waterfall;
    using SciChart.Charting3D.RenderableSeries;
    using SciChart.Core.Extensions;
    using SciChart.Data.Model;

    /// <summary>
    /// Represents a point series on an x,z grid.
    /// </summary>
    public interface IGridPointSeries3D : IPointSeries3D
    {
        int CountZ { get; }

        int CountX { get; }

        IDoubleDoubleList Values { get; }

        /// <summary>
        /// Here X is looked up by an index named j and Z by one named i, the opposite naming from
        /// IBaseGridDataSeries3D.
        /// </summary>
        double GetX(int j);

        double GetZ(int i);
    }
}
