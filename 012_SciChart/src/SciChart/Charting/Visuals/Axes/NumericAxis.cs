/*
 * Gives AxisBase its numeric behaviour: the value types it can plot, the single range type it
 * accepts, its undefined and default ranges, its delta calculator and tick provider, and a
 * ScientificNotation setting for labels. Derived axes, such as the logarithmic and polar ones,
 * override parts of this behaviour.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// A value axis for numeric data, with evenly spaced ticks at "nice" multiples of 1, 2 or 5.
    /// </summary>
    public class NumericAxis : AxisBase
    {
        /// <summary>
        /// Defaults to ScientificNotation.None, and a change goes through
        /// OnDependencyPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty ScientificNotationProperty = DependencyProperty.Register("ScientificNotation", typeof(ScientificNotation), typeof(NumericAxis), new PropertyMetadata(ScientificNotation.None, OnDependencyPropertyChanged));

        /// <summary>
        /// This is one static list that GetSupportedTypes returns to every instance; it holds the
        /// eleven built-in integral and floating types, decimal included.
        /// </summary>
        private static readonly List<Type> SupportedTypes = new List<Type> { typeof(int), typeof(double), typeof(decimal), typeof(long), typeof(float), typeof(short), typeof(byte), typeof(uint), typeof(ulong), typeof(ushort), typeof(sbyte) };

        public NumericAxis()
        {
            DefaultStyleKey = typeof(NumericAxis);
            DefaultLabelProvider = new NumericLabelProvider();
            DefaultLabelProvider.Init(this);
            SetCurrentValue(TickProviderProperty, new NumericTickProvider());
            // GetDefaultNonZeroRange is virtual, so a derived axis such as the logarithmic one
            // gets its own default here rather than 0–10.
            SetCurrentValue(VisibleRangeProperty, RangeExtensions.ToDefaultRange(GetDefaultNonZeroRange()));
        }

        /// <summary>
        /// How labels show large and small numbers: plainly, or split into mantissa and exponent.
        /// </summary>
        public ScientificNotation ScientificNotation
        {
            get { return (ScientificNotation)GetValue(ScientificNotationProperty); }
            set { SetValue(ScientificNotationProperty, value); }
        }

        public override IRange GetUndefinedRange()
        {
            // NaN at both ends marks a range that is not known yet.
            return new DoubleRange(double.NaN, double.NaN);
        }

        public override IRange GetDefaultNonZeroRange()
        {
            return new DoubleRange(0d, 10d);
        }

        public override bool IsOfValidType(IRange range)
        {
            // Only a DoubleRange passes this check.
            return range is DoubleRange;
        }

        protected override IDeltaCalculator GetDeltaCalculator()
        {
            return DeltaCalculatorFactory.Numeric;
        }

        protected override List<Type> GetSupportedTypes()
        {
            return SupportedTypes;
        }

        public override IAxis Clone()
        {
            // The clone is built with the constructor's defaults and then given this axis' ranges
            // through CopyRangesTo.
            return CopyRangesTo(new NumericAxis());
        }
    }
}
