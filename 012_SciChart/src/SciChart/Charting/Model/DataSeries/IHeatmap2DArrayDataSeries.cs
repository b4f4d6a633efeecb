/*
 * A heatmap over a 2D double array with its width and height, plus hit testing that interpolates
 * unless it is told otherwise.
 */
namespace SciChart.Charting.Model.DataSeries
{
    using SciChart.Charting.Visuals.RenderableSeries;

    public interface IHeatmap2DArrayDataSeries
    {
        double[,] GetArray2D();

        int ArrayHeight { get; }

        int ArrayWidth { get; }

        HitTestInfo ToHitTestInfo(double xValue, double yValue, bool interpolate = true);
    }
}
