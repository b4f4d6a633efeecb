namespace SciChart.Charting3D.Primitives
{
    using SciChart.Charting.Numerics.CoordinateCalculators;

    /// <summary>
    /// What a render pass of the 3D surface hands to its entities: the axis calculators and the
    /// size of the world.
    /// </summary>
    public interface IRenderPassInfo3D
    {
        ICoordinateCalculator<double> XCalc { get; }

        ICoordinateCalculator<double> YCalc { get; }

        ICoordinateCalculator<double> ZCalc { get; }

        Vector3 WorldDimensions { get; }

        /// <summary>
        /// Set when something of the surface changed since the last pass.
        /// </summary>
        bool HasChanges { get; }
    }

    public class RenderPassInfo3D : IRenderPassInfo3D
    {
        public ICoordinateCalculator<double> XCalc { get; set; }

        public ICoordinateCalculator<double> YCalc { get; set; }

        public ICoordinateCalculator<double> ZCalc { get; set; }

        public Vector3 WorldDimensions { get; set; }

        public bool HasChanges { get; set; }
    }
}
