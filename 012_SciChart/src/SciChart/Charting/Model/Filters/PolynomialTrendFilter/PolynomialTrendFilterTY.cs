using System;
using System.Linq;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Model.Filters.PolynomialTrendFilter
{
    /// <summary>
    /// The polynomial trend filter, to fit data to a least squares poly
    /// </summary>
    public class PolynomialTrendFilter<TY> : FilterBase where TY : IComparable
    {
        private readonly IUniformXyDataSeries<TY> _originalDataSeries;
        private readonly int _polyOrder;
        private readonly UniformXyDataSeries<TY> _filteredDataSeries = new UniformXyDataSeries<TY>();
        private double[] _polynomialCoefs;

        /// <summary>
        /// Construct a polynomial trend filter
        /// </summary>
        /// <param name="originalDataSeries">The data series to fit</param>
        /// <param name="order">The order of the fitted polynomial</param>
        public PolynomialTrendFilter(IUniformXyDataSeries<TY> originalDataSeries, int order) : base(originalDataSeries)
        {
            _originalDataSeries = originalDataSeries;
            _polyOrder = order;

            // Setup the filtered data series for Xstart, Xstep
            _filteredDataSeries.XStart = _originalDataSeries.XStart;
            // XStart and XStep are copied only here, so the filtered series does not follow later
            // changes to them.
            _filteredDataSeries.XStep = _originalDataSeries.XStep;
            FilteredDataSeries = _filteredDataSeries;
        }

        /// <summary>
        /// Do not filter on data append
        /// </summary>
        protected override void FilterOnAppend(int originalStartIndex)
        {
        }

        /// <summary>
        /// Null until FilterAll has run once, and replaced with a new fit on each later call.
        /// </summary>
        public double[] PolynomialCoefs
        {
            get { return _polynomialCoefs; }
            private set { _polynomialCoefs = value; }
        }

        public override void FilterAll()
        {
            // Do the fit
            var count = _originalDataSeries.Count;
            var x = new double[count];
            // X values are read by index so the fit uses the same x positions as the source
            // points.
            Enumerable.Range(0, count).ForEachDo(i => x[i] = _originalDataSeries.GetXValue(i));
            PolynomialFitter<double, TY> leastSquares = new PolynomialFitter<double, TY>(x, _originalDataSeries.YValues.ToArray(), _polyOrder);
            PolynomialCoefs = leastSquares.Coefficients;
            // Predicting at the same x yields one fitted value per source point, keeping the
            // counts equal for the metadata passed on append.
            var fittedYValues = leastSquares.Predict(x);

            // Create the filtered series
            _filteredDataSeries.Clear(false);
            _filteredDataSeries.Append(fittedYValues, _originalDataSeries.Metadata);
        }
    }
}
