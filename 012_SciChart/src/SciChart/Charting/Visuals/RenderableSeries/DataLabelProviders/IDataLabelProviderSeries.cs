namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    /// <summary>
    /// Defines an interface for a Renderableseries which uses a <see cref="IDataLabelProvider"/> to generate and render "data labels"
    /// placed onto the chart surface.
    /// </summary>
    public interface IDataLabelProviderSeries
    {
        /// <summary>
        /// A series opts in through ShowDataLabels and supplies the provider that makes the labels.
        /// </summary>
        bool ShowDataLabels { get; set; }
        IDataLabelProvider DataLabelProvider { get; set; }
    }
}
