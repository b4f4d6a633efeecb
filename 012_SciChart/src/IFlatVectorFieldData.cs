using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;

/// <summary>
/// Each column is a separate flat double array: X, Y, Z, low and high.
/// </summary>
internal interface IFlatVectorFieldData : IDataSeries, ISuspendable, IDataDistributionProvider
{
    double[] GetXValues();

    double[] GetYValues();

    double[] GetZValues();

    double[] GetLowValues();

    double[] GetHighValues();
}
