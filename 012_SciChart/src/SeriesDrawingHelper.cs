using SciChart.Data;
using SciChart.Data.Model;

/// <summary>
/// Implementations receive drawn vertices in batches through Consume.
/// </summary>
internal interface SeriesDrawingHelper
{
    void Consume(Values<ColoredVertex> vertices);
}
