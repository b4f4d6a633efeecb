/*
 * Renders one point series into a drawing helper, using X and Y coordinate calculators and three
 * boolean options.
 */
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Data.Model;

internal interface IDrawingManager
{
    void RenderSeries(
        SeriesDrawingHelper helper,
        IPointSeries pointSeries,
        ICoordinateCalculator<double> xCalculator,
        ICoordinateCalculator<double> yCalculator,
        bool optionA,
        bool optionB,
        bool optionC);
}
