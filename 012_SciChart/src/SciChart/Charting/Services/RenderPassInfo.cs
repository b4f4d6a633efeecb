/*
 * Holds what one render pass needs as parallel arrays indexed by series position, plus coordinate
 * calculators keyed by axis Id and a list of warnings. The sized constructor allocates all five
 * arrays at the series count so slot i of each describes the same series; the parameterless one
 * leaves them null. The two Store methods fill the calculator dictionaries from the axes.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;

namespace SciChart.Charting.Services
{
    /// <summary>
    /// What one frame of a surface draws, index by index: each series, its data, the index range
    /// in view, its resampled points; plus the coordinate calculators of the axes by axis Id.
    /// </summary>
    public class RenderPassInfo
    {
        public Size ViewportSize;

        public IRenderableSeries[] RenderableSeries;

        public IDataSeries[] DataSeries;

        public IPointSeries[] PointSeries;

        public IndexRange[] IndicesRanges;

        public int[] ResamplingHashes;

        public ITransformationStrategy TransformationStrategy;

        /// <summary>
        /// The field is readonly but the dictionary is not, so entries build up over calls.
        /// </summary>
        public readonly IDictionary<string, ICoordinateCalculator<double>> XCoordinateCalculators = new Dictionary<string, ICoordinateCalculator<double>>();

        public readonly IDictionary<string, ICoordinateCalculator<double>> YCoordinateCalculators = new Dictionary<string, ICoordinateCalculator<double>>();

        public readonly IList<string> Warnings = new List<string>();

        public RenderPassInfo()
        {
        }

        /// <summary>
        /// The arrays start empty (null references, zero hashes) and are filled by the caller slot
        /// by slot.
        /// </summary>
        public RenderPassInfo(int renderableSeriesCount, Size viewportSize)
        {
            ViewportSize = viewportSize;
            RenderableSeries = new IRenderableSeries[renderableSeriesCount];
            DataSeries = new IDataSeries[renderableSeriesCount];
            PointSeries = new IPointSeries[renderableSeriesCount];
            IndicesRanges = new IndexRange[renderableSeriesCount];
            ResamplingHashes = new int[renderableSeriesCount];
        }

        public void StoreXAxisCoordinateCalculators(IEnumerable<IAxis> axes)
        {
            Store(axes, XCoordinateCalculators);
        }

        public void StoreYAxisCoordinateCalculators(IEnumerable<IAxis> axes)
        {
            Store(axes, YCoordinateCalculators);
        }

        /// <summary>
        /// Axes with no current calculator are skipped, and a repeated Id overwrites the earlier
        /// entry, so the last such axis wins.
        /// </summary>
        private static void Store(IEnumerable<IAxis> axes, IDictionary<string, ICoordinateCalculator<double>> calculators)
        {
            foreach (var axis in axes)
            {
                var calculator = axis.GetCurrentCoordinateCalculator();
                if (calculator != null)
                {
                    calculators[axis.Id] = calculator;
                }
            }
        }
    }
}
