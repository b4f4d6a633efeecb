/*
 * A heatmap data contract that gives X and Y bounds and raw values, and maps those values to color
 * indices through mapping settings.
 */
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;

internal interface HeatmapSeriesBase
{
    double MinX { get; }

    double MaxX { get; }

    double MinY { get; }

    double MaxY { get; }

    IList<int> MapToColorIndices(DoubleToColorMappingSettings settings);

    IList<double> GetValues();
}
