/*
 * Finds a peak Z value for one row of a uniform heatmap by averaging Z over the sampled X cells.
 * The values and thresholds come from OnBeginHeatmapDraw, which must be called before
 * GetPeakZValue.
 */
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Implements <see cref="IHeatmapPeakDetector"/> and detects heatmap peaks along Y axis returning max Z averages over all X values of <see cref="IHeatmapRenderableSeries"/>
    /// </summary>
    /// <remarks>Works for <see cref="UniformHeatmapDataSeries"/></remarks>
    /// <seealso cref="SciChart.Charting.Visuals.RenderableSeries.IHeatmapRenderableSeries.PeakDetector" />
    /// <seealso cref="SciChart.Charting.Visuals.RenderableSeries.DrawingProviders.IHeatmapPeakDetector" />
    public class UniformHeatmapYPeakDetector : IHeatmapPeakDetector
    {
        private double[,] _zValues;
        private double _minZ;
        private double _maxZ;
        private int _yCount;
        private int _xCount;

        /// <inheritdoc />
        public void OnBeginHeatmapDraw(double[,] zValues, IHeatmapRenderableSeries heatmapRenderableSeries)
        {
            _zValues = zValues;
            HeatmapColorPalette colorMap = heatmapRenderableSeries.ColorMap;
            _minZ = colorMap.Minimum;
            _maxZ = colorMap.Maximum;
            // The peak threshold is lowered by half the last gradient segment's share of the
            // range, e.g. Minimum 0, Maximum 100 and last stops at 0.8 and 1.0 give 100 - 100 *
            // 0.2 / 2 = 90.
            int count = colorMap.GradientStops.Count;
            double position = 0.0;
            if (count > 1)
            {
                position = colorMap.GradientStops[count - 2].Offset;
                double diff = colorMap.GradientStops[count - 1].Offset - position;
                _maxZ = _maxZ - (_maxZ - _minZ) * diff / 2.0;
            }
            _yCount = _zValues.GetLength(1);
            _xCount = _zValues.GetLength(0);
        }

        /// <inheritdoc />
        public double GetPeakZValue(int xStart, int xStep, int xCount, int yStart, int yStep, int yCount, out int peakXIndex, out int peakYIndex)
        {
            double zPeakSum = 0;
            double maxZFound = _minZ;
            peakYIndex = yStart;
            // peakXIndex stays -1 unless some sampled value exceeds the color map minimum;
            // peakYIndex is always yStart.
            peakXIndex = -1;
            int count = xCount;
            for (var x = xStart; count-- > 0; x += xStep)
            {
                var zNext = _zValues[yStart, x];
                if (zNext > maxZFound)
                {
                    maxZFound = zNext;
                    peakXIndex = x;
                }
                zPeakSum += zNext;
                // Once a value reaches the threshold the loop stops and the sum is replaced so the
                // returned average equals that peak value, e.g. threshold 90 and a cell of 95
                // returns 95.
                if (maxZFound >= _maxZ)
                {
                    zPeakSum = maxZFound * xCount;
                    break;
                }
            }
            return zPeakSum / xCount;
        }
    }
}
