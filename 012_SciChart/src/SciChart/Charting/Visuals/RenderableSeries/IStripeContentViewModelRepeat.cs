using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Shapes;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines any content passed to the <see cref="Popup"/> used in the <see cref="ChartModifierBase"/> called the <see cref="HitTestModifier"/>
    /// </summary>
    public interface IStripeContentViewModel
    {
        /// <summary>
        /// The TextLabel value
        /// </summary>
        string LabelText { get; set; }

        /// <summary>
        /// Metadata key-value pairs bound to the Popup
        /// </summary>
        IPointMetadata Metadata { get; set; }  

        /// <summary>
        /// The <see cref="IRenderableSeries"/>
        /// </summary>
        IRenderableSeries RenderableSeries { get; set; }
    }
}
