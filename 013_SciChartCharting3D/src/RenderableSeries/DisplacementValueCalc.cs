using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting3D.Model;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Turns the displacement values of a free surface into the engine's terms: a value moves a
    /// vertex along the displaced axes, by the value times each axis' propagation, the world units
    /// of that axis per data unit. Axes that are not displaced propagate nothing.
    /// </summary>
    public class DisplacementValueCalc
    {
        private readonly DisplacementAxis3D _axes;
        private readonly ICoordinateCalculator<double> _xCalc;
        private readonly ICoordinateCalculator<double> _yCalc;
        private readonly ICoordinateCalculator<double> _zCalc;

        public DisplacementValueCalc(DisplacementAxis3D axes, ICoordinateCalculator<double> xCalc, ICoordinateCalculator<double> yCalc, ICoordinateCalculator<double> zCalc, Vector3 worldDimensions)
        {
            _axes = axes;
            _xCalc = xCalc;
            _yCalc = yCalc;
            _zCalc = zCalc;
        }

        /// <summary>
        /// The displacement the engine takes for a value: the value itself, in data units, which
        /// the propagation scales into each axis.
        /// </summary>
        public double GetCoordinate(double displacementValue)
        {
            return displacementValue;
        }

        public void GetAxesPropagation(out double xScale, out double yScale, out double zScale)
        {
            xScale = GetScale(DisplacementAxis3D.XAxis, _xCalc);
            yScale = GetScale(DisplacementAxis3D.YAxis, _yCalc);
            zScale = GetScale(DisplacementAxis3D.ZAxis, _zCalc);
        }

        private double GetScale(DisplacementAxis3D axis, ICoordinateCalculator<double> calc)
        {
            return (_axes & axis) == axis ? System.Math.Abs(calc.GetCoordinate(1d) - calc.GetCoordinate(0d)) : 0d;
        }
    }
}
