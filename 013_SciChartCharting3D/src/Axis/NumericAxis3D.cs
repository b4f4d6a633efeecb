/*
 * Sets up a 3D surface axis for double data. The constructor installs a numeric label provider,
 * initialised against this axis, and a numeric tick provider. The overrides define NaN as the
 * undefined range, 0 to 10 as the default range, and DoubleRange as the only accepted range type.
 * ScientificNotation is stored as a dependency property so that subclasses can set it.
 */
using System.Windows;
using SciChart.Charting;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Axis
{
    /// <summary>
    /// A value axis of a 3D surface for numeric data.
    /// </summary>
    public class NumericAxis3D : AxisBase3D
    {
        /// <summary>
        /// Defaults to None. LogarithmicNumericAxis3D changes it in its constructor, and any change
        /// calls InvalidateParent.
        /// </summary>
        public static readonly DependencyProperty ScientificNotationProperty = DependencyProperty.Register("ScientificNotation", typeof(ScientificNotation), typeof(NumericAxis3D), new PropertyMetadata(ScientificNotation.None, InvalidateParent));

        public NumericAxis3D()
        {
            DefaultLabelProvider = new NumericLabelProvider();
            DefaultLabelProvider.Init(this);
            SetCurrentValue(TickProviderProperty, new NumericTickProvider());
        }

        public ScientificNotation ScientificNotation
        {
            get { return (ScientificNotation)GetValue(ScientificNotationProperty); }
            set { SetValue(ScientificNotationProperty, value); }
        }

        public override IRange GetUndefinedRange()
        {
            // NaN bounds mark a range with no data, because NaN cannot be confused with any real
            // interval.
            return new DoubleRange(double.NaN, double.NaN);
        }

        public override IRange GetDefaultNonZeroRange()
        {
            return new DoubleRange(0d, 10d);
        }

        public override bool IsOfValidType(IRange range)
        {
            // Only a DoubleRange passes, so a DateRange, for example, is rejected by this axis.
            return range is DoubleRange;
        }

        protected override IDeltaCalculator GetDeltaCalculator()
        {
            return DeltaCalculatorFactory.Numeric;
        }
    }
}
