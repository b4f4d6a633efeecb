/*
 * Makes a numeric 3D axis logarithmic. The constructor swaps in log label and tick providers and
 * sets scientific notation to the log-base mode. LogarithmicBase is passed on in two places: to
 * the axis params returned by GetAxis3DParams, and to the delta calculator on each
 * GetDeltaCalculator call. Range validation adds a positive-minimum rule on top of the base check.
 */
using System.Windows;
using SciChart.Charting;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Axis
{
    /// <summary>
    /// A numeric axis of a 3D surface on a logarithmic scale of <see cref="LogarithmicBase"/>:
    /// only positive ranges are valid.
    /// </summary>
    public class LogarithmicNumericAxis3D : NumericAxis3D, ILogarithmicAxis3D
    {
        /// <summary>
        /// Defaults to 10, and any change calls InvalidateParent.
        /// </summary>
        public static readonly DependencyProperty LogarithmicBaseProperty = DependencyProperty.Register("LogarithmicBase", typeof(double), typeof(LogarithmicNumericAxis3D), new PropertyMetadata(10d, InvalidateParent));

        public LogarithmicNumericAxis3D()
        {
            DefaultLabelProvider = new LogarithmicNumericLabelProvider();
            DefaultLabelProvider.Init(this);
            SetCurrentValue(TickProviderProperty, new LogarithmicNumericTickProvider());
            // Replaces the None default that NumericAxis3D registers for ScientificNotation.
            SetCurrentValue(ScientificNotationProperty, ScientificNotation.LogarithmicBase);
        }

        public double LogarithmicBase
        {
            get { return (double)GetValue(LogarithmicBaseProperty); }
            set { SetValue(LogarithmicBaseProperty, value); }
        }

        public override bool IsLogarithmicAxis
        {
            get { return true; }
        }

        public override IRange GetDefaultNonZeroRange()
        {
            // Covers three decades in base 10, from 10^0 to 10^3, with both bounds positive.
            return new DoubleRange(1d, 1000d);
        }

        public override bool IsValidRange(IRange range)
        {
            // A log of zero or a negative number is undefined, so a range that passes the base
            // checks is still rejected when its minimum is 0 or below, for example 0 to 100.
            return base.IsValidRange(range) && range.AsDoubleRange().Min > 0;
        }

        public override AxisParams GetAxis3DParams()
        {
            var axisParams = base.GetAxis3DParams();
            // Extends the base class's params so they carry the log flag and the current base.
            axisParams.IsLogAxis = true;
            axisParams.LogarithmicBase = LogarithmicBase;
            return axisParams;
        }

        protected override IDeltaCalculator GetDeltaCalculator()
        {
            var calculator = (LogarithmicDeltaCalculator)DeltaCalculatorFactory.Logarithmic;
            // Receives the base on every call, so a changed LogarithmicBase takes effect the next
            // time deltas are computed.
            calculator.LogarithmicBase = LogarithmicBase;
            return calculator;
        }
    }
}
