using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Used in <see cref="BaseDataDistributionCalculator{TX,TY}"/> to return some information on the distribution of data in
    /// a data-series.
    /// </summary>
    public struct DataDistributionArgs
    {
        /// <summary>
        /// A default instance reports every flag false, including unsorted and unevenly spaced,
        /// unlike a new calculator, which starts sorted and evenly spaced.
        /// </summary>
        private bool isDataSortedAscending;

        private bool isDataEvenlySpaced;

        private bool doesDataContainNaN;

        private bool doesDataContainBoundaryValues;

        /// <summary>
        /// Gets or sets a boolean which indicates whether the underlying x-values in the <see cref="IDataSeries"/> are sorted ascending or not
        /// </summary>
        public bool IsDataSortedAscending
        {
            get { return isDataSortedAscending; }
            set { isDataSortedAscending = value; }
        }

        /// <summary>
        /// Gets or sets a boolean which indicates whether the underlying x-values have an even spacing. If TRUE indicates
        /// that <see cref="DataSeries{TX,TY}.MinSpacing"/> is set.
        /// </summary>
        public bool IsDataEvenlySpaced
        {
            // A true value is only meaningful together with the series' minimum spacing; the two
            // are expected to be set together.
            get { return isDataEvenlySpaced; }
            set { isDataEvenlySpaced = value; }
        }

        /// <summary>
        /// Returns true if the DataSeries contains NaN (Not-a-number) points, this corresponds to gaps
        /// in plotted data
        /// </summary>
        public bool DoesDataContainNaN
        {
            // NaN values are drawn as gaps, so a true value rules out drawing methods that assume
            // continuous data.
            get { return doesDataContainNaN; }
            set { doesDataContainNaN = value; }
        }

        /// <summary>
        /// Returns true if the <see cref="IDataSeries" /> contains max (Double.MaxValue) or min (Double.MinValue) values, these are realised
        /// as boundary traces (for example a spectrum analyser style trace)
        /// </summary>
        public bool DoesDataContainBoundaryValues
        {
            // Boundary values are drawn as traces running to the edge of the chart rather than as
            // ordinary points.
            get { return doesDataContainBoundaryValues; }
            set { doesDataContainBoundaryValues = value; }
        }
    }
}
