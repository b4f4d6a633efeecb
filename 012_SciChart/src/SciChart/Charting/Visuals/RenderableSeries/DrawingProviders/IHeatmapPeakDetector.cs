/*
 * Finds the peak Z value in a strided region of a heatmap grid.
 */
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public interface IHeatmapPeakDetector
    {
        /// <summary>
        /// Receives the full Z grid and the series before peak queries are made.
        /// </summary>
        void OnBeginHeatmapDraw(double[,] zValues, IHeatmapRenderableSeries heatmapRenderableSeries);
        /// <summary>
        /// Returns the peak value and reports its grid indices through out parameters.
        /// </summary>
        double GetPeakZValue(int xStart, int xStep, int xCount, int yStart, int yStep, int yCount, out int peakXIndex, out int peakYIndex);
    }
}
