using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Visuals.RenderableSeries
{
   /// <summary>
   /// Provides properties necessary to create content for a <see cref="FastStripeRenderableSeries"/>.
   /// </summary>
   public interface IStripeContentViewModel
    {
        /// <summary>
        /// The label text.
        /// </summary>
        string LabelText { get; set; }

        /// <summary>
        /// Data point metadata.
        /// </summary>
        IPointMetadata Metadata { get; set; }

        /// <summary>
        /// The parent <see cref="IRenderableSeries"/>.
        /// </summary>
        IRenderableSeries RenderableSeries { get; set; }
    }
}
