/*
 * Defines what a series carries from one render pass: its point range, resampled points, axis
 * calculators, resampling hash and transformation strategy. RenderPassData stores the seven
 * constructor values as given, without checks, so nulls are kept. Only the X calculator and the
 * native-calculator flag can be reset later, and only from within the assembly. IsVerticalChart is
 * not stored but is worked out from the X calculator on each read.
 */
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.StrategyManager;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// What one series draws in one frame: its resampled points, the index range they come from
    /// and the coordinate calculators of its X and Y axes.
    /// </summary>
    public interface IRenderPassData
    {
        IndexRange PointRange { get; }

        ICoordinateCalculator<double> XCoordinateCalculator { get; }

        ICoordinateCalculator<double> YCoordinateCalculator { get; }

        IPointSeries PointSeries { get; }

        int ResamplingHash { get; }

        /// <summary>
        /// Hit testers read this strategy, and the box plot hit test treats a null strategy as no
        /// hit.
        /// </summary>
        ITransformationStrategy TransformationStrategy { get; }

        bool SupportsNativeCoordinateCalculators { get; }

        /// <summary>
        /// True when the X axis runs vertically.
        /// </summary>
        bool IsVerticalChart { get; }
    }

    public class RenderPassData : IRenderPassData
    {
        public RenderPassData(IndexRange pointRange, ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator, IPointSeries pointSeries, int resamplingHash, ITransformationStrategy transformationStrategy, bool supportsNativeCoordinateCalculators)
        {
            PointRange = pointRange;
            XCoordinateCalculator = xCoordinateCalculator;
            YCoordinateCalculator = yCoordinateCalculator;
            PointSeries = pointSeries;
            ResamplingHash = resamplingHash;
            TransformationStrategy = transformationStrategy;
            SupportsNativeCoordinateCalculators = supportsNativeCoordinateCalculators;
        }

        public IndexRange PointRange { get; private set; }

        /// <summary>
        /// Because this setter is internal, resetting the X calculator also changes what
        /// IsVerticalChart reports from then on.
        /// </summary>
        public ICoordinateCalculator<double> XCoordinateCalculator { get; internal set; }

        public ICoordinateCalculator<double> YCoordinateCalculator { get; private set; }

        public IPointSeries PointSeries { get; private set; }

        public int ResamplingHash { get; private set; }

        public ITransformationStrategy TransformationStrategy { get; private set; }

        public bool SupportsNativeCoordinateCalculators { get; internal set; }

        public bool IsVerticalChart
        {
            // A null X calculator counts as horizontal. For example, an X calculator whose
            // IsHorizontalAxisCalculator is false gives true here.
            get { return XCoordinateCalculator != null && !XCoordinateCalculator.IsHorizontalAxisCalculator; }
        }
    }
}
