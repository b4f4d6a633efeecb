/*
 * Exposes the IIndexCalculator that an IIndexAxis reaches through its IndexDataProvider.
 */
using SciChart.Charting.Numerics.CoordinateCalculators;

namespace SciChart.Charting.Visuals.Axes.IndexDataProviders
{
    public interface IIndexDataProvider
    {
        IIndexCalculator IndexCalculator { get; }
    }
}
