/*
 * Replaces the point indexes carried in each vertex's ColorArgb with packed stroke colors from a
 * palette provider. The default stroke is used wherever the provider returns null.
 */
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Data;
using System.Windows.Media;
using SciChart.Charting.Visuals.PaletteProviders;

internal sealed class StrokeColorApplier
{
    private readonly IRenderableSeries _rs;
    private readonly IStrokePaletteProvider _paletteProvider;
    private readonly Color _defaultStroke;

    public StrokeColorApplier(IRenderableSeries rs, IStrokePaletteProvider paletteProvider, Color defaultStroke)
    {
        _rs = rs;
        _paletteProvider = paletteProvider;
        _defaultStroke = defaultStroke;
    }

    public void ApplyStrokeColors(Values<ColoredVertex> vertices)
    {
        var count = vertices.Count;
        var vs = vertices.Items;
        var indexes = _rs.CurrentRenderPassData.PointSeries.Indexes.Items;
        var dataSeries = _rs.DataSeries;

        IList<IPointMetadata> metadata;
        if (dataSeries.HasMetadata)
        {
            metadata = dataSeries.Metadata;
            // Vertex i's color is written into vertex i-1, so each segment takes the color of the
            // point it ends at. The last vertex keeps its index, and a run of fewer than two
            // vertices is left unchanged.
            for (int i = 1; i < count; ++i)
            {
                // ColorArgb holds a position in the point series, and Indexes maps it to the data
                // series index used for the provider and the metadata.
                int index = indexes[vs[i].ColorArgb];
                var color = _paletteProvider.OverrideStrokeColor(_rs, index, metadata[index]) ?? _defaultStroke;
                vs[i - 1].ColorArgb = color.ToInt();
            }
        }
        else
        {
            for (int i = 1; i < count; ++i)
            {
                int index = indexes[vs[i].ColorArgb];
                var color = _paletteProvider.OverrideStrokeColor(_rs, index, null) ?? _defaultStroke;
                vs[i - 1].ColorArgb = color.ToInt();
            }
        }
    }
}
