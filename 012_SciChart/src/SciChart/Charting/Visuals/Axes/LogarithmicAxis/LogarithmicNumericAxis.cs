/*
 * Makes a NumericAxis work on a log scale. The constructor gives it its own label provider and
 * tick provider, scientific notation in powers of the base, a "#.#E+0" format and a default range
 * on one side of zero. LogarithmicBase flows into the axis parameters and into the delta
 * calculator. IsNegativeLogarithmicAxis switches the default range and the validity check to
 * negative values, and NegativeLogarithmicAxis does nothing more than turn it on.
 */
using System;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.LogarithmicAxis
{
    /// <summary>
    /// A numeric axis on a logarithmic scale: ticks at the powers of <see cref="LogarithmicBase"/>,
    /// ranges of positive values only, GrowBy in decades.
    /// </summary>
    public class LogarithmicNumericAxis : NumericAxis, ILogarithmicAxis
    {
        /// <summary>
        /// The base defaults to 10, and a change goes through OnDependencyPropertyChanged, as
        /// ScientificNotation does on NumericAxis.
        /// </summary>
        public static readonly DependencyProperty LogarithmicBaseProperty = DependencyProperty.Register("LogarithmicBase", typeof(double), typeof(LogarithmicNumericAxis), new PropertyMetadata(10d, OnDependencyPropertyChanged));

        public LogarithmicNumericAxis()
        {
            DefaultStyleKey = typeof(LogarithmicNumericAxis);
            DefaultLabelProvider = new LogarithmicNumericLabelProvider();
            DefaultLabelProvider.Init(this);
            // SetCurrentValue leaves the property's value source alone, so a later binding or
            // local value still replaces these defaults.
            SetCurrentValue(TickProviderProperty, new LogarithmicNumericTickProvider());
            SetCurrentValue(ScientificNotationProperty, ScientificNotation.LogarithmicBase);
            // For example, 1000 formats as "1E+3".
            SetCurrentValue(TextFormattingProperty, "#.#E+0");
            // GetDefaultNonZeroRange is virtual, so a negative axis gets its own side of zero
            // here.
            SetCurrentValue(VisibleRangeProperty, RangeExtensions.ToDefaultRange(GetDefaultNonZeroRange()));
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

        public virtual bool IsNegativeLogarithmicAxis
        {
            get { return false; }
        }

        public override IRange GetDefaultNonZeroRange()
        {
            // Both defaults span three powers of ten.
            return IsNegativeLogarithmicAxis ? new DoubleRange(-1000d, -1d) : new DoubleRange(1d, 1000d);
        }

        /// <summary>
        /// Only ranges on one side of zero can be shown on a log scale.
        /// </summary>
        public override bool IsValidRange(IRange range)
        {
            // For example, 0–100 fails on a positive axis because Min must be above 0, while -5 to
            // -1 passes on a negative axis.
            if (!base.IsValidRange(range))
            {
                return false;
            }
            var doubleRange = range.AsDoubleRange();
            return IsNegativeLogarithmicAxis ? doubleRange.Max < 0 : doubleRange.Min > 0;
        }

        public override AxisParams GetAxisParams()
        {
            var axisParams = base.GetAxisParams();
            axisParams.LogarithmicBase = LogarithmicBase;
            return axisParams;
        }

        protected override IDeltaCalculator GetDeltaCalculator()
        {
            // The cast requires the factory's Logarithmic calculator to be a
            // LogarithmicDeltaCalculator, and setting the base on it makes the deltas use this
            // axis' base.
            var calculator = (LogarithmicDeltaCalculator)DeltaCalculatorFactory.Logarithmic;
            calculator.LogarithmicBase = LogarithmicBase;
            return calculator;
        }

        public override IAxis Clone()
        {
            // The clone takes the base through the initializer and the ranges through
            // CopyRangesTo.
            return CopyRangesTo(new LogarithmicNumericAxis { LogarithmicBase = LogarithmicBase });
        }
    }

    /// <summary>
    /// A logarithmic axis for negative values: -1, -10, -100 ...
    /// </summary>
    public class NegativeLogarithmicAxis : LogarithmicNumericAxis
    {
        public NegativeLogarithmicAxis()
        {
            DefaultStyleKey = typeof(NegativeLogarithmicAxis);
            // Sets the visible range to the negative default of -1000 to -1.
            SetCurrentValue(VisibleRangeProperty, RangeExtensions.ToDefaultRange(GetDefaultNonZeroRange()));
        }

        public override bool IsNegativeLogarithmicAxis
        {
            get { return true; }
        }
    }
}
