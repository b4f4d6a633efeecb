/*
 * Expresses tick counts on a time-span axis as multiples of a configurable ReferenceUnit, which
 * defaults to one second, and converts them back by multiplying.
 */
using System;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace SciChart.Charting.ViewportManagers
{
    public class TimeSpanAspectReferenceScale : IAspectReferenceScale
    {
        private TimeSpan _referenceUnit = TimeSpan.FromSeconds(1);
        public TimeSpan ReferenceUnit
        {
            get { return _referenceUnit; }
            set
            {
                // Zero or negative units are rejected because ToReferenceUnits divides by the
                // unit's tick count.
                if (value <= TimeSpan.Zero)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, "ReferenceUnit should be a time span bigger than zero");
                }

                _referenceUnit = value;
            }
        }

        public bool IsSuitableFor(SciChart.Charting.Visuals.Axes.IAxis axis)
        {
            // Gives false for a null axis or for a visible range that is not a TimeSpanRange.
            return axis?.VisibleRange is TimeSpanRange;
        }

        public double ToReferenceUnits(SciChart.Charting.Visuals.Axes.IAxis axis, double rawTicks)
        {
            // The axis is unused; with the default one-second unit of 10,000,000 ticks, 25,000,000
            // ticks gives 2.5.
            return rawTicks / ReferenceUnit.Ticks;
        }

        public double FromReferenceUnits(SciChart.Charting.Visuals.Axes.IAxis axis, double referenceValue)
        {
            return referenceValue * ReferenceUnit.Ticks;
        }
    }
}
