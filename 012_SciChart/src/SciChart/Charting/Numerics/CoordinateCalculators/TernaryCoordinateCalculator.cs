/*
 * Converts between ternary data triples (x, y, z on a 0 to 100 scale) and screen points on a
 * ternary surface. The horizontal position comes from the X axis's current calculator, given a
 * display value that moves x by half of what is left after z. The vertical position and its
 * reverse use two reusable absolute calculators over 0..100 on the render surface height,
 * differing only in a boolean flag and reconfigured with the current height on each request.
 * GetDataValuesFromCoord reverses GetIntersectionCoord for triples that sum to 100.
 */
using System.Windows;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    public class TernaryCoordinateCalculator
    {
        private AbsoluteCoordinateCalculator _xCalcForYAxis;
        private AbsoluteCoordinateCalculator _xCalcForZAxis;

        private SciChartTernarySurface _parentSurface;
        public SciChartTernarySurface ParentSurface { get { return _parentSurface; } set { _parentSurface = value; } }

        private ITernaryAxis _xAxis;
        public ITernaryAxis XAxis { get { return _xAxis; } set { _xAxis = value; } }
        private ITernaryAxis _yAxis;
        public ITernaryAxis YAxis { get { return _yAxis; } set { _yAxis = value; } }
        private ITernaryAxis _zAxis;
        public ITernaryAxis ZAxis { get { return _zAxis; } set { _zAxis = value; } }

        public TernaryCoordinateCalculator(SciChartTernarySurface scts, ITernaryAxis xAxis, ITernaryAxis yAxis, ITernaryAxis zAxis)
        {
            ParentSurface = scts;
            XAxis = xAxis;
            YAxis = yAxis;
            ZAxis = zAxis;

            // Reading RenderSurface.ActualHeight here requires the parent surface and its render
            // surface to exist at construction.
            _xCalcForYAxis = new AbsoluteCoordinateCalculator(ParentSurface.RenderSurface.ActualHeight, 0, 100, true, 0);
            _xCalcForZAxis = new AbsoluteCoordinateCalculator(ParentSurface.RenderSurface.ActualHeight, 0, 100, false, 0);
        }

        public ICoordinateCalculator<double> GetXCoordCalculatorForXAxis()
        {
            return XAxis.GetCurrentCoordinateCalculator();
        }

        public ICoordinateCalculator<double> GetXCoordCalculatorForYAxis()
        {
            return YAxis.GetCurrentCoordinateCalculator();
        }

        public ICoordinateCalculator<double> GetXCoordCalculatorForZAxis()
        {
            return ZAxis.GetCurrentCoordinateCalculator();
        }
        
        public ICoordinateCalculator<double> GetYCoordCalculatorForYAxis()
        {
            // Reconfigured on every call so the size follows the current ActualHeight after
            // resizes; callers all receive the same shared instance.
            _xCalcForYAxis.Configure(ParentSurface.RenderSurface.ActualHeight, 0, 100, true, 0);
            return _xCalcForYAxis;
        }

        public ICoordinateCalculator<double> GetYCoordCalculatorForZAxis()
        {
            _xCalcForZAxis.Configure(ParentSurface.RenderSurface.ActualHeight, 0, 100, false, 0);
            return _xCalcForZAxis;
        }

        public void GetDataValuesFromCoord(Point rawPoint, out double xDataValue, out double yDataValue, out double zDataValue)
        {
            var xDisplay = GetXCoordCalculatorForXAxis().GetDataValue(rawPoint.X);

            // This first holds the vertical display value, 100 - y, not z; the next two lines turn
            // it into x and z.
            zDataValue = GetYCoordCalculatorForZAxis().GetDataValue(rawPoint.Y);

            // Assumes x + y + z = 100, so the forward display value x + (100 - z - x) / 2 equals x
            // + y / 2. Tracing point (20, 30, 50): xDisplay is 35 and the temporary value is 70,
            // so x = 35 - 15 = 20 and z = 100 - (35 + 15) = 50.
            xDataValue = xDisplay - ((100 - zDataValue) / 2);

            zDataValue = 100 - (xDisplay + (100 - zDataValue) / 2);

            // y is read separately from the same screen Y through the other absolute calculator.
            yDataValue = GetYCoordCalculatorForYAxis().GetDataValue(rawPoint.Y);
        }

        /// <summary>
        /// Gets the X,Y screen coordinate components of the isometric projection
        /// from the XIJ, YIJ, and ZIJ dataset values, by applying a Ternary transformation
        /// </summary>
        public Point GetIntersectionCoord(IXyzDataSeries<double, double, double> dataSeries, int index)
        {
            // The index must be valid in all three value lists of the series.
            var xij = dataSeries.XValues[index];
            var yij = dataSeries.YValues[index];
            var zij = dataSeries.ZValues[index];

            return GetIntersectionCoord(xij, yij, zij);
        }

        public Point GetIntersectionCoord(double x, double y, double z)
        {
            // For (20, 30, 50) this gives 20 + 50 / 2 = 35 horizontally and 100 - 30 = 70
            // vertically, which the X axis calculator and the Z-axis absolute calculator then turn
            // into pixels.
            var xDisplay = x + (100 - z - x) / 2;
            var yDisplay = 100 - y;

            return new Point(GetXCoordCalculatorForXAxis().GetCoordinate(xDisplay), GetYCoordCalculatorForZAxis().GetCoordinate(yDisplay));
        }
    }
}
