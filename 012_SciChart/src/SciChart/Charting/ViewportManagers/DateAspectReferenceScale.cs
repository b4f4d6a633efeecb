using System;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace SciChart.Charting.ViewportManagers
{
    /// <summary>
    /// Aspect reference scale that converts <see cref="DateRange"/> axes to and from a configurable time span.
    /// </summary>
    /// <remarks>
    /// The conversion relies on ticks: reference units equal to <c>value.Ticks / ReferenceUnit.Ticks</c>. This keeps
    /// the existing aspect ratio logic expressed in simple numbers while still being able to tick-level precision.
    /// </remarks>
    /// <example>
    /// <code>
    /// var dateScale = new DateAspectReferenceScale
    /// {
    ///     ReferenceUnit = TimeSpan.FromMinutes(1)
    /// };
    /// </code>
    /// </example>
    public class DateAspectReferenceScale : IAspectReferenceScale
    {
        private TimeSpan _referenceUnit = TimeSpan.FromDays(1);

        /// <summary>
        /// Gets or sets the time span that represents a single reference unit. Must be larger than zero.
        /// </summary>
        public TimeSpan ReferenceUnit
        {
            get => _referenceUnit;
            set
            {
                // A zero unit would make the reference-unit conversion divide by zero.
                if (value <= TimeSpan.Zero)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, "ReferenceUnit must be greater than zero");
                }

                _referenceUnit = value;
            }
        }

        /// <inheritdoc />
        public bool IsSuitableFor(IAxis axis)
        {
            // The check is on the type of the visible range, not on the axis type, so a null axis
            // or range is simply unsuitable.
            return axis?.VisibleRange is DateRange;
        }

        /// <inheritdoc />
        public double ToReferenceUnits(IAxis axis, double rawTicks)
        {
            // Example: with the one-day default unit, a tick value of 864,000,000,000 (one day)
            // maps to 1.0.
            return rawTicks / ReferenceUnit.Ticks;
        }

        /// <inheritdoc />
        public double FromReferenceUnits(IAxis axis, double referenceValue)
        {
            return referenceValue * ReferenceUnit.Ticks;
        }
    }
}
