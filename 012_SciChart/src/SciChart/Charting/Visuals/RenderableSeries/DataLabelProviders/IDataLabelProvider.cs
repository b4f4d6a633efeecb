using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Annotations;

namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    /// <summary>
    /// Defines a Data-label provider attached to a <see cref="IRenderableSeries"/> or multiple <see cref="IRenderableSeries"/> to provide text data-labels
    /// on top of them
    /// </summary>
    public interface IDataLabelProvider
    {
        string LabelTextFormatting { get; set; }
        Func<IPointMetadata, string> MetadataLabelSelector { get; set; }
        HorizontalAnchorPoint LabelHorizontalAnchorPoint { get; set; }
        VerticalAnchorPoint LabelVerticalAnchorPoint { get; set; }
        DataLabelSkipMode SkipMode { get; set; }
        Thickness LabelPadding { get; set; }

        void InvalidateLabels();
        /// <summary>
        /// releaseMemory defaults to false, so a plain Clear may keep its allocated storage for
        /// reuse.
        /// </summary>
        void Clear(bool releaseMemory = false);
        void OnAttached(IRenderableSeries renderableSeries);
        void OnDetached();
        /// <summary>
        /// Produces the labels for a single render pass as a read-only list.
        /// </summary>
        IReadOnlyList<DataLabel> GenerateDataLabels(IRenderPassData renderPassData);
    }
}
