/*
 * Formats axis and cursor labels with a digit count that follows the axis's visible range. Init
 * keeps the parent axis. Each label call reads the current VisibleRange, optionally maps the value
 * through ValueCalculationFunction, gets a digit count from CalculateRequiredPrecision, and hands
 * both to Utils.doubleToNiceString.ToNiceString. Init must run before any label is formatted,
 * because both label methods read Axis.
 */
using System;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;

namespace ScichartV6Helpers
{
    public class AdaptiveDoubleToNiceStringAxisLabelProvider : NumericLabelProvider
    {
        /// <summary>
        /// Digit count returned when the range is NaN, zero or infinite, or when the computed count
        /// is below this value or above 10.
        /// </summary>
        public int NumberOfSignificantDigisFallback { get; set; }
        public override void Init(IAxisCore parentAxis)
        {
            base.Init(parentAxis);

            Axis = parentAxis;
        }

        private IAxisCore Axis { get; set; }

        private double Diff => (double)Axis.VisibleRange.Max - (double)Axis.VisibleRange.Min;

        public AdaptiveDoubleToNiceStringAxisLabelProvider()
        {
            NumberOfSignificantDigisFallback = 3;
        }

        /// <summary>
        /// Divides a tenth of the range by each end, takes the magnitude of its base-10 logarithm,
        /// and rounds the larger plus one up. For 1000 to 1001 the step 0.1 gives about 4.0004 and
        /// 4, so the result is 6 digits. For 100 to 200 it gives 1.30 and 1, so 3 digits.
        /// </summary>
        public int CalculateRequiredPrecision(double min, double max)
        {
            const int desiredNumberOfTicks = 10;

            int daNum = NumberOfSignificantDigisFallback;

            double delta = max - min;

            double ticksEpsilon = delta / desiredNumberOfTicks;

            if (double.IsNaN(delta) || delta == 0 || double.IsInfinity(delta))
            {
                return daNum;
            }

            var maxValueLength = Math.Abs(Math.Log10(Math.Abs(ticksEpsilon / max / 1.0)));
            var minValueLength = Math.Abs(Math.Log10(Math.Abs(ticksEpsilon / min / 1.0)));

            var digitsToShow = (int)Math.Ceiling(Math.Max(maxValueLength, minValueLength) + 1);

            if (digitsToShow < daNum || digitsToShow > 10)
            {
                return daNum;
            }

            return digitsToShow;
        }

        public Func<double, double> ValueCalculationFunction { get; set; }

        public override string FormatLabel(IComparable dataValue)
        {
            if (Axis.VisibleRange == null)
                return base.FormatLabel(dataValue);

            // The cast unboxes, so dataValue must be a boxed double; the mapped result is what
            // gets shown.
            double number = (double)dataValue;

            if (ValueCalculationFunction != null)
            {
                number = ValueCalculationFunction((double)dataValue);
            }

            // Recomputed for every label, so the precision follows each zoom.
            var precision = CalculateRequiredPrecision((double)Axis.VisibleRange.Min, (double)Axis.VisibleRange.Max);

            return Utils.doubleToNiceString.ToNiceString(number,precision, true);
        }

        public override string FormatCursorLabel(IComparable dataValue)
        {
            if (Axis.VisibleRange == null)
                return base.FormatCursorLabel(dataValue);

            double number = (double)dataValue;

            if (ValueCalculationFunction != null)
            {
                number = ValueCalculationFunction((double)dataValue);
            }

            			var precision = CalculateRequiredPrecision((double)Axis.VisibleRange.Min, (double)Axis.VisibleRange.Max);
			
			return Utils.doubleToNiceString.ToNiceString(number, precision, true);
        }
    }
}
