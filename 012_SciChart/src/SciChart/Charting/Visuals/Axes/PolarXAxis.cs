using System.Windows;
using SciChart.Charting.Numerics.CoordinateCalculators;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// The angular axis of a polar chart: its visible range spans the full circle, starting at
    /// <see cref="RotationAngle"/> degrees.
    /// </summary>
    public class PolarXAxis : NumericAxis
    {
        public static readonly DependencyProperty RotationAngleProperty = DependencyProperty.Register("RotationAngle", typeof(double), typeof(PolarXAxis), new PropertyMetadata(0d, OnDependencyPropertyChanged));

        public PolarXAxis()
        {
            DefaultStyleKey = typeof(PolarXAxis);
        }

        /// <summary>
        /// The angle in degrees at which the axis' visible range begins.
        /// </summary>
        public double RotationAngle
        {
            get { return (double)GetValue(RotationAngleProperty); }
            set { SetValue(RotationAngleProperty, value); }
        }

        public override bool IsPolarAxis
        {
            get { return true; }
        }

        public override AxisParams GetAxisParams()
        {
            var axisParams = base.GetAxisParams();
            axisParams.PolarStartAngle = RotationAngle;
            return axisParams;
        }
    }
}
