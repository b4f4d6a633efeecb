/*
 * Describes a waterfall grid series that exposes start and step values for X and Z as IComparable,
 * and marks rows, given by Z index, as selected or not.
 */
namespace SciChart.Charting3D.Model.DataSeries.Waterfall
{
    using System;
    using System.Collections.Generic;

    public interface IWaterfallDataSeries3D : IBaseGridDataSeries3D, IDataSeries3D
    {
        IComparable StartX { get; }

        IComparable StepX { get; }

        IComparable StartZ { get; }

        IComparable StepZ { get; }

        void SelectRows(IList<int> zIndices, bool isSelected);

        IList<int> GetSelectedRows();
    }
}
