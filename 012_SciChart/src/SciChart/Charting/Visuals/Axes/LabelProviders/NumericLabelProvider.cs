/*
 * Turns axis tick values into NumericTickLabelViewModel instances, splitting labels into mantissa,
 * exponent and separator when scientific notation applies. NumericLabelProvider formats each value
 * with the axis TextFormatting and cuts the resulting text at its first 'e' or 'E'.
 * LogarithmicNumericLabelProvider accepts only logarithmic axes and, for the logarithmic-base
 * notations, computes exponent and mantissa arithmetically from LogarithmicBase. In every other
 * case it falls back to the numeric path.
 */
using System;
using System.Globalization;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    public class LogarithmicNumericLabelProvider : NumericLabelProvider
    {
        private readonly char[] _exponentChars = new[] { 'e', 'E' };
        private const string NumberPattern = "##0.##"; //Number pattern in Custom Format Strings 

        /// <summary>
        /// Throws before base initialisation is reached when the axis does not implement
        /// ILogarithmicAxis.
        /// </summary>
        public override void Init(IAxisCore parentAxis)
        {
            if (!(parentAxis is ILogarithmicAxis))
            {
                throw new ArgumentException("LogarithmicNumericLabelProvider must be used on axis which support logarithmic scale");
            }

            base.Init(parentAxis);
        }

        //overridden base methods
        public override ITickLabelViewModel UpdateDataContext(ITickLabelViewModel labelDataContext, IComparable dataValue)
        {
            var axis = ParentAxis as ILogarithmicAxis;
            var dataContext = (NumericTickLabelViewModel)labelDataContext;
            dataContext.HasExponent = axis != null && (axis.ScientificNotation == ScientificNotation.LogarithmicBase || axis.ScientificNotation == ScientificNotation.LogarithmicBaseIntegerExponent);
            if (axis != null && dataContext.HasExponent)
            {
                //obtain text format for exponent part of number
                var format = ParentAxis.TextFormatting;
                int expChar;
                // A format without an exponent letter reuses itself for both parts, e.g. "0.0"
                // becomes "0.0E0.0".
                if ((expChar = format.IndexOfAny(_exponentChars)) < 0)
                {
                    //transform regular number format to exponent format by adding number exponent part format
                    format = format + "E" + format;
                    expChar = format.IndexOfAny(_exponentChars);
                }
                //obtain tick text format string
                var tickFormat = format.Substring(0, expChar);
                //obtain base text format string
                var baseExpFormat = format.Substring(expChar + 1);
                // The exponent pattern is the exponent part of TextFormatting, with an explicit
                // sign on positive values when that part starts with '+'.
                var expDigits = baseExpFormat.TrimStart('+', '-');
                // For an exponent part of "+0" this gives "+0;-0", so positive exponents show a
                // plus sign. Without the leading '+', only negative exponents carry a sign.
                baseExpFormat = baseExpFormat.StartsWith("+") ? "+" + expDigits + ";-" + expDigits : expDigits;
                var dataDouble = dataValue.ToDouble();

                // The logarithm uses the absolute value, so a negative tick keeps its sign in the
                // mantissa.
                var exp = (axis.LogarithmicBase == 10) ? System.Math.Log10(System.Math.Abs(dataDouble)) : System.Math.Log(System.Math.Abs(dataDouble), axis.LogarithmicBase);
                if (axis.ScientificNotation == ScientificNotation.LogarithmicBaseIntegerExponent)
                {
                    // Rounds outward when within 0.1 of the next whole number, otherwise floors.
                    // For example, 2.95 becomes 3 while 2.5 becomes 2.
                    double tmpExp = exp < 0 ? System.Math.Floor(exp) : System.Math.Ceiling(exp);
                    exp = System.Math.Abs(tmpExp - exp) <= 0.1 ? tmpExp : System.Math.Floor(exp);
                }
                // For example, 950 on base 10 gives exp 2.977, which rounds to 3 in integer mode,
                // so the mantissa is 0.95.
                var mantissa = dataDouble / System.Math.Pow(axis.LogarithmicBase, exp);

                dataContext.Text = String.Format(CultureInfo.InvariantCulture, "{0:" + tickFormat + "}", mantissa);
                dataContext.Exponent = String.Format(CultureInfo.InvariantCulture, "{0:" + baseExpFormat + "}", exp);

                dataContext.HasExponent = true;
                // Only base e uses the format's own exponent letter. Any other base is shown as
                // its number, e.g. "10".
                dataContext.Separator = axis.LogarithmicBase.Equals(System.Math.E) ? format.Substring(expChar, 1) : axis.LogarithmicBase.ToString(CultureInfo.InvariantCulture);
                return labelDataContext;
            }
            // Applies when the axis uses neither logarithmic-base notation.
            return base.UpdateDataContext(labelDataContext, dataValue);
        }
    }
    /// <summary>
    /// LabelProvider provides labels along axis as NumericTickLabelViewModel instances
    /// </summary>
    public class NumericLabelProvider : LabelProviderBase
    {
        public override ITickLabelViewModel CreateDataContext(IComparable dataValue)
        {
            var numericLabelDataContext = new NumericTickLabelViewModel();
            // UpdateDataContext is virtual, so the logarithmic subclass's override fills new
            // labels as well.
            return UpdateDataContext(numericLabelDataContext, dataValue);
        }

        public override ITickLabelViewModel UpdateDataContext(ITickLabelViewModel labelDataContext, IComparable dataValue)
        {
            base.UpdateDataContext(labelDataContext, dataValue);

            var tickLabelViewModel = (NumericTickLabelViewModel)labelDataContext;
            // Throws InvalidCastException when the parent axis is not a NumericAxis.
            var numericAxis = (NumericAxis)ParentAxis;

            // Text is read only after the base call has filled it.
            var label = labelDataContext.Text;
            var expChar = label.IndexOfAny(new[] { 'e', 'E' });

            tickLabelViewModel.Text = label;

            // For example, "1.5E+03" yields Text "1.5" and Exponent "+03". The separator is "x"
            // under Normalized notation, otherwise "E".
            tickLabelViewModel.HasExponent = numericAxis.ScientificNotation != ScientificNotation.None && expChar >= 0;

            if (tickLabelViewModel.HasExponent)
            {
                tickLabelViewModel.Text = label.Substring(0, expChar);
                tickLabelViewModel.Exponent = label.Substring(expChar + 1);
                tickLabelViewModel.Separator = numericAxis.ScientificNotation == ScientificNotation.Normalized ? "x" : label[expChar].ToString(CultureInfo.InvariantCulture);
            }

            return tickLabelViewModel;
        }

        public override string FormatCursorLabel(IComparable dataValue)
        {
            // Cursor labels prefer CursorTextFormatting and use TextFormatting only when it is
            // null or empty.
            return !string.IsNullOrEmpty(ParentAxis.CursorTextFormatting)
                ? FormatLabel(dataValue, ParentAxis.CursorTextFormatting)
                : FormatLabel(dataValue);
        }

        private static string FormatLabel(IComparable dataValue, string format)
        {
            // No format provider is passed, so the current culture applies, unlike the invariant
            // culture used by the logarithmic provider.
            return string.Format("{0:" + format + "}", dataValue);
        }

        public override string FormatLabel(IComparable dataValue)
        {
            return FormatLabel(dataValue, ParentAxis.TextFormatting);
        }
    }
}
