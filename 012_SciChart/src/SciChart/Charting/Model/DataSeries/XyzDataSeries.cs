using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Framework;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// An Xyz data series in which the X, Y and Z values share one type
    /// </summary>
    public class XyzDataSeries<TAllPoints> : XyzDataSeries<TAllPoints, TAllPoints, TAllPoints>
        where TAllPoints : IComparable
    {
        /// <summary>
        /// Parameterless constructor adds nothing here; all setup comes from the three-type base,
        /// with X, Y and Z closed to TAllPoints.
        /// </summary>
        public XyzDataSeries()
        {
        }
    }
}
