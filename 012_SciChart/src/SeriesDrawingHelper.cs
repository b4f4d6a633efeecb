using SciChart.Data;
using SciChart.Data.Model;

/// <summary>
/// Implementations receive drawn vertices in batches through Apply.
/// </summary>
internal interface SeriesDrawingHelper
{
    void Apply(Values<ColoredVertex> vertices);
}
