/*
 * Data series for free surfaces, adding counts along the U and V directions to the base 3D
 * data-series contract.
 */
namespace SciChart.Charting3D.Model
{
    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting3D.Model.DataSeries;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;

    public interface IFreeSurfaceDataSeries3D : IDataSeries3D
    {

        int UCount { get; }

     
        int VCount { get; }

      
    }
}
