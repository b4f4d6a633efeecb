using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;

/// <summary>
/// Each column is a separate flat double array: X, Y, the vector components DX and DY, and the
/// magnitudes.
/// </summary>
internal interface IFlatVectorFieldData : IDataSeries, ISuspendable, IDataDistributionProvider
{
    double[] GetFlatXValuesArrayForEditing();

    double[] GetFlatYValuesArrayForEditing();

    double[] GetFlatDXValuesArrayForEditing();

    double[] GetFlatDYValuesArrayForEditing();

    double[] GetCachedMagnitudesArrayForEditing();
}
