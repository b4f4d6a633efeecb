using SciChart.Charting.Visuals.Axes.AxisBandProviders;
using SciChart.Charting.Visuals.Axes.IndexDataProviders;
using SciChart.Charting.Visuals.Axes.LabelProviders;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// A Numeric axis with custom labels 
    /// </summary>
    public interface IIndexAxis : IAxis, IAxisCore
    {
        /// <summary>
        /// Gets or sets a <see cref="IIndexDataProvider"/>. This interface controls how  <see cref="IIndexAxis"/> translates XValues to indices 
        /// to display on a categorized axis. You can also inject customer labels and label formats
        /// </summary>
        IIndexDataProvider IndexDataProvider { get; set; }
    }
}
