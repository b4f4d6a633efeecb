using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;

using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// An XY series whose X and Y values share the single type TAllPoints.
    /// </summary>
    public class XyDataSeries<TAllPoints> : XyDataSeries<TAllPoints, TAllPoints>
        where TAllPoints : IComparable
    {
        /// <summary>
        /// Capacity pre-sizes the storage, while the series itself starts with no points.
        /// </summary>
        public XyDataSeries(int capacity = 0)
            : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XyDataSeries{T}"/> class
        /// </summary>
        /// <exception cref="System.ArgumentNullException">xValues or yValues is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">xValues and yValues are different lengths</exception>
        /// <exception cref="System.ArgumentException">Either xValues or yValues contains NaN or unsorted values</exception>
        public XyDataSeries(TAllPoints[] xValues, TAllPoints[] yValues, bool acceptsUnsortedData = false, DataDistributionArgs? dataDistributionArgs = null)
            : base(xValues, yValues, acceptsUnsortedData, dataDistributionArgs)
        {
        }

        /// <summary>
        /// Constructs a new instance of the XyDataSeries class, which is resetable and used in conjunction with MVVM bindings 
        /// where the source data (ItemsSource) may be set after initialization.
        /// </summary>
        /// <remarks>If you intend to supply data via the Append, AppendRange methods, or simply wish to declare the XyDataSeries object
        /// in Code-behind, then you should use the constructor which takes an array or IEnumerable&lt;T&gt; parameter</remarks>
        public XyDataSeries()
        {
        }
    }
}
