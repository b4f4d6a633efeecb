/*
 * Coordinate calculator tied to a discontinuous calendar; GetExactCoordinate accepts either a raw
 * double or a DateTime.
 */
using SciChart.Charting.Numerics.Calendars;
using System;

namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    public interface IDiscontinuousCoordinateCalculator : ICoordinateCalculator<double>
    {
        IDiscontinuousDateTimeCalendar Calendar { get; }

        double GetExactCoordinate(double dataValue);

        double GetExactCoordinate(DateTime dataValue);
    }
}
