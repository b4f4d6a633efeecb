using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;

namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    /// <summary>
    /// Dictates how vertical position of the Data Labels is handled by <see cref="BarDataLabelProvider"/>
    /// <remarks>
    ///     Top positions labels above bar value (or below if negative).
    ///     Bottom positions labels below bar value (or above if negative).
    ///     Also uses positive/negative color schema if <see cref="BarDataLabelProvider.PositiveColor"/> and <see cref="BarDataLabelProvider.NegativeColor"/> were assigned.
    ///     <see cref="BandDataLabelProvider"/> provides different implementations of this enum.
    ///     With auto positive values are labeled above bar and negative ones are labeled below 
    ///     while center aligns labels in the middle of the bar regardless of bar value. 
    /// </remarks>
    /// </summary>
    public enum BarAnchorPoint
    {
        /// <summary>
        /// Auto is the first member, so it is the default value of a BarAnchorPoint field.
        /// </summary>
        Auto,
        Top,
        Bottom,
        Center
    }
}
