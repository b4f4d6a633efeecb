using System;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Model.Filters.RatioFilters
{
    /// <summary>
    /// Implements a filter which produces a ratio of 2 <see cref="IDataSeries"/> which may have different positions in X or Y
    /// </summary>
    /// <typeparam name="TX">The X Indexed data-type of the <see cref="IDataSeries"/></typeparam>
    /// <typeparam name="TY">The Y Indexed data-type of the <see cref="IDataSeries"/></typeparam>
    public class RatioFilter<TX, TY> : FilterBase where TX : IComparable where TY : IComparable
    {
        private readonly IFilter _ratioFilterMethod;
        private readonly IDataSeries<TX, TY> _dataSeriesB;

        /// <summary>
        /// Initializes a new instance of the <see cref="RatioFilter{TX,TY}" /> class.
        /// </summary>
        /// <param name="dataSeriesA">The parent <see cref="IDataSeries" /></param>
        /// <param name="dataSeriesB">The second <see cref="IDataSeries" /> which produces the RatioFilter</param>
        public RatioFilter(IDataSeries<TX, TY> dataSeriesA, IDataSeries<TX, TY> dataSeriesB) : base(dataSeriesA)
        {
            ArgumentGuard.NotNull(dataSeriesA, "dataSeriesA");
            ArgumentGuard.NotNull(dataSeriesB, "dataSeriesB");

            _dataSeriesB = dataSeriesB;
            _ratioFilterMethod = RatioFilterFactory.CreateFilter<TX, TY>(dataSeriesA, dataSeriesB);
            // Shares the inner filter's output series, so its recomputation appears here without
            // copying.
            FilteredDataSeries = _ratioFilterMethod.FilteredDataSeries;
            FilterOnAppend(0);
            // Subscribed only after the inner filter and the output series exist, so a change to
            // dataSeriesB never reaches a half-built filter and the ratio is refreshed when the
            // second series changes.
            _dataSeriesB.DataSeriesChanged += OnOriginalDataSeriesChanged;
        }
        
        /// <summary>
        /// Calls the actual filtering on the DataSeries, using the currently defined filter settings and procedure
        /// </summary>
        public override void FilterAll()
        {
            _ratioFilterMethod.FilterAll();
        }

        internal override void Detach()
        {
            base.Detach();
            // Without this, dataSeriesB's event keeps a reference to this filter, so a detached
            // filter would stay alive and keep recomputing.
            _dataSeriesB.DataSeriesChanged -= OnOriginalDataSeriesChanged;
        }
    }
}
