/*
 * Declares one operation that turns three axes and an axis cube descriptor into an array of
 * planes.
 */
using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.Common.Helpers
{
    public interface IWorldClipPlanesCalculator
    {
        Plane[] Calculate(IAxis3D xAxis, IAxis3D yAxis, IAxis3D zAxis, IAxisCubeDescriptor axisCubeDescriptor);
    }
}
