using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;

/// <summary>
/// Default implementation of <see cref="IStripeContentViewModel"/>.
/// </summary>
internal class StripeContentViewModel : IStripeContentViewModel
{
   /// <summary>
   /// The label text.
   /// </summary>
   public string LabelText { get; set; }

   /// <summary>
   /// Data point metadata.
   /// </summary>
   public IPointMetadata Metadata { get; set; }

   /// <summary>
   /// The parent <see cref="IRenderableSeries"/>.
   /// </summary>
   public IRenderableSeries RenderableSeries { get; set; }
}
