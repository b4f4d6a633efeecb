/*
 * Fits a polynomial of the given order to the whole source series and publishes the fitted Y
 * values, at the source X values, as the filtered series. The constructor points
 * FilteredDataSeries at a private XyDataSeries and then calls FilterOnAppend(0). FilterAll refits
 * from full copies of the source values, keeps the coefficients in Coeff and replaces the contents
 * of the result.
 */
using System.Linq;

using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Model.Filters.PolynomialTrendFilter
{
    public class PolynomialTrendFilter<TX, TY> : FilterBase where TX : System.IComparable where TY : System.IComparable
    {
        private readonly IDataSeries<TX, TY> _originalDataSeries;
        private readonly int _order;
        private double[] _coeff;
        private readonly XyDataSeries<TX, TY> _result = new XyDataSeries<TX, TY>();

        public PolynomialTrendFilter(IDataSeries<TX, TY> originalDataSeries, int order, bool acceptUnsortedData = false) : base(originalDataSeries)
        {
            _originalDataSeries = originalDataSeries;
            _order = order;
            _result.AcceptsUnsortedData = acceptUnsortedData;
            FilteredDataSeries = _result;
            FilterOnAppend(0);
        }

        public double[] Coeff
        {
            get { return _coeff; }
            private set { _coeff = value; }
        }

        public override void FilterAll()
        {
            var xData = _originalDataSeries.XValues.ToArray();
            var fittedPoints = new PolynomialFitter<TX, TY>(xData, _originalDataSeries.YValues.ToArray(), _order);
            Coeff = fittedPoints.Coefficients;
            var yData = fittedPoints.Predict(xData);
            // Clearing first makes each run replace the previous fit instead of adding to it.
            _result.Clear();
            var metadata = _originalDataSeries.Metadata;
            _result.Append(xData, yData, metadata);
        }
    }
}
