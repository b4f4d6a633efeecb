/*
 * Maps an axis' minor and major tick values to pixel coordinates and keeps only those that land on
 * the axis. Init binds the axis; GetTickCoordinates then asks it for its current coordinate
 * calculator, runs each tick list through Convert and packs the kept values and coordinates into
 * parallel arrays. The derived provider stores the major coordinates of one layout and, while the
 * number of major ticks stays the same, reuses those pixel positions and reads back the data
 * values now under them.
 */
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Numerics.CoordinateProviders
{
    /// <summary>
    /// Turns tick values into pixel coordinates with the axis' current coordinate calculator, and
    /// drops the ticks that fall outside the axis.
    /// </summary>
    public class DefaultTickCoordinatesProvider : ITickCoordinatesProvider
    {
        protected IAxisCore ParentAxis { get; private set; }

        public virtual void Init(IAxisCore parentAxis)
        {
            ParentAxis = parentAxis;
        }

        public virtual TickCoordinates GetTickCoordinates(IList<double> minorTicks, IList<double> majorTicks)
        {
            // Until Init has run, or while the axis has no calculator, four empty arrays come back
            // instead of an exception.
            var calculator = ParentAxis?.GetCurrentCoordinateCalculator();
            if (calculator == null)
            {
                return new TickCoordinates(new double[0], new double[0], new float[0], new float[0]);
            }

            List<double> minorValues, majorValues;
            List<float> minorCoords, majorCoords;
            Convert(calculator, minorTicks, out minorValues, out minorCoords);
            Convert(calculator, majorTicks, out majorValues, out majorCoords);
            return new TickCoordinates(minorValues.ToArray(), majorValues.ToArray(), minorCoords.ToArray(), majorCoords.ToArray());
        }

        /// <summary>
        /// Both ends count as inside: on an axis 500 pixels long, coordinates 0 and 500 are kept
        /// and -0.1 is dropped.
        /// </summary>
        protected virtual bool IsInBounds(double coord)
        {
            return coord >= 0 && coord <= ParentAxis.GetAxisSize();
        }

        private void Convert(SciChart.Charting.Numerics.CoordinateCalculators.ICoordinateCalculator<double> calculator, IList<double> ticks, out List<double> values, out List<float> coords)
        {
            values = new List<double>();
            coords = new List<float>();
            // A null tick list is read as empty; a value and its coordinate are added together, so
            // index i of both lists names the same tick.
            foreach (var tick in ticks ?? Enumerable.Empty<double>())
            {
                var coord = calculator.GetCoordinate(tick);
                if (IsInBounds(coord))
                {
                    values.Add(tick);
                    coords.Add((float)coord);
                }
            }
        }
    }

    /// <summary>
    /// Keeps the major tick coordinates of the first layout, so that labels stay where they are and
    /// only their values change as the range scrolls.
    /// </summary>
    public class StaticTickCoordinatesProvider : DefaultTickCoordinatesProvider
    {
        private float[] _majorCoordinates;

        public override void Init(IAxisCore parentAxis)
        {
            // Clearing the stored coordinates makes the next call take a fresh layout for the
            // newly bound axis.
            base.Init(parentAxis);
            _majorCoordinates = null;
        }

        public override TickCoordinates GetTickCoordinates(IList<double> minorTicks, IList<double> majorTicks)
        {
            var result = base.GetTickCoordinates(minorTicks, majorTicks);
            // A change in the number of major ticks, such as 5 becoming 6 after a zoom, replaces
            // the stored positions with the new ones.
            if (_majorCoordinates == null || _majorCoordinates.Length != result.MajorTickCoordinates.Length)
            {
                _majorCoordinates = result.MajorTickCoordinates;
                return result;
            }

            var calculator = ParentAxis.GetCurrentCoordinateCalculator();
            // Each stored pixel is turned back into a data value, so labels stay in place and show
            // what now lies under them; minor ticks pass through unchanged.
            var values = _majorCoordinates.Select(c => calculator.GetDataValue(c)).ToArray();
            return new TickCoordinates(result.MinorTicks, values, result.MinorTickCoordinates, _majorCoordinates);
        }
    }
}
