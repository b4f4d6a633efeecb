/*
 * A vector field on a grid with a start and step for each axis, and 2D arrays of DX and DY
 * components.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;

internal interface IVectorFieldSource : IDataSeries, ISuspendable, IDataDistributionProvider
{
    int XCount { get; }

    int YCount { get; }

    double XStart { get; }

    double XStep { get; }

    double YStart { get; }

    double YStep { get; }

    double[,] GetDxSource();

    double[,] GetDySource();
}
