/*
 * Non-generic contract for a scattered XYZ series, adding a point count and a way to set selection
 * for a list of point indices, which may be left out.
 */
namespace SciChart.Charting3D.Model
{
    using System.Collections.Generic;
    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;
    using SciChart.Core.Framework;

    public interface IXyzDataSeries3D : IDataSeries3D, ISuspendable
    {
        int Count { get; }

        void PerformSelection(bool isSelected, IList<int> indices = null);
    }
}
