/*
 * Formats axis and cursor labels with the fixed digit count NumberOfSignificantDigis, using
 * Utils.doubleToNiceString.ToNiceString. Each value can first be mapped through
 * ValueCalculationFunction. Until the axis has a VisibleRange, the base NumericLabelProvider
 * formatting is used.
 */
using System;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;

namespace ScichartV6Helpers
{
    public class DoubleToNiceStringAxisLabelProvider : NumericLabelProvider
    {
        public int NumberOfSignificantDigis { get; set; }

        /// <summary>
        /// Must run before labels are formatted, because both label methods read Axis.
        /// </summary>
        public override void Init(IAxisCore parentAxis)
        {
            base.Init(parentAxis);

            Axis = parentAxis;
        }

        private IAxisCore Axis { get; set; }

        private double Diff => (double)Axis.VisibleRange.Max - (double)Axis.VisibleRange.Min;


        public DoubleToNiceStringAxisLabelProvider()
        {
            NumberOfSignificantDigis = 3;
        }

        public Func<double, double> ValueCalculationFunction { get; set; }

        public override string FormatLabel(IComparable dataValue)
        {
            if (Axis.VisibleRange == null)
                return base.FormatLabel(dataValue);

            // The cast unboxes, so dataValue must be a boxed double; ValueCalculationFunction
            // receives that raw value, and its result is what gets shown.
            double number = (double)dataValue;

            if (ValueCalculationFunction != null)
            {
                number = ValueCalculationFunction((double)dataValue);
            }

			return Utils.doubleToNiceString.ToNiceString(number, NumberOfSignificantDigis, true);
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

			return Utils.doubleToNiceString.ToNiceString(number, NumberOfSignificantDigis, true);
		}
    }
}
