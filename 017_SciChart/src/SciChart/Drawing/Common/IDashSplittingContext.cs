/*
 * Holds a dash array with a settable current index and passed length; Reset supplies a new array.
 */
namespace SciChart.Drawing.Common
{
    public interface IDashSplittingContext
    {
        bool HasDashes { get; }

        double[] StrokeDashArray { get; }

        int StrokeDashArrayIndex { get; set; }

        double StrokeDashArrayItemPassedLength { get; set; }

        void Reset(double[] strokeDashArray);
    }
}
