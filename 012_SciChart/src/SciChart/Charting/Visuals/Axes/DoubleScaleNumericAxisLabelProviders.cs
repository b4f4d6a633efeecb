using SciChart.Charting.Visuals.Axes.LabelProviders;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// The labels of the top scale of a <see cref="DoubleScaleNumericAxis"/>: its coarse, major
    /// steps.
    /// </summary>
    public class DoubleScaleNumericAxisTopScaleLabelProvider : NumericLabelProvider
    {
    }

    /// <summary>
    /// The labels of the bottom scale of a <see cref="DoubleScaleNumericAxis"/>: its fine, minor
    /// steps.
    /// </summary>
    public class DoubleScaleNumericAxisBottomScaleLabelProvider : NumericLabelProvider
    {
    }
}
