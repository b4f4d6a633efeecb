using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace SciChart.Charting.ViewportManagers
{
    /// <summary>
    /// Default implementation of <see cref="IAspectReferenceScale"/> that can evaluate mixed axes by first testing
    /// <see cref="LogarithmicAspectReferenceScale"/>, then <see cref="DateAspectReferenceScale"/>, then
    /// <see cref="TimeSpanAspectReferenceScale"/>, and finally falling back to the <see cref="DefaultAspectReferenceScale"/>.
    /// The class is not responsible for converting between reference units and raw axis coordinates by itself; it only
    /// delegates to the first suitable strategy.
    /// </summary>
    /// <remarks>
    /// <para>Use this implementation when the axes may switch between scales (e.g. linear→log) during the
    /// interaction so callers do not keep track of the concrete scale type.</para>
    /// <para>If you need deterministic behaviour you can assign custom instances for each scale or override
    /// <see cref="ResolveFor"/> in a derived type.</para>
    /// </remarks>
    /// <example>
    /// <code>
    /// var compositeScale = new CompositeAspectReferenceScale();
    /// var vpm = new AspectRatioViewportManager
    /// {
    ///     AspectRatio = 1.0,
    ///     AspectReferenceScale = compositeScale,
    /// };
    /// </code>
    /// </example>
    public class CompositeAspectReferenceScale : IAspectReferenceScale
    {
        private LogarithmicAspectReferenceScale _logarithmicScale = new LogarithmicAspectReferenceScale();
        private DateAspectReferenceScale _dateScale = new DateAspectReferenceScale();
        private TimeSpanAspectReferenceScale _timeSpanScale = new TimeSpanAspectReferenceScale();
        private DefaultAspectReferenceScale _defaultScale = new DefaultAspectReferenceScale();

        /// <summary>
        /// Gets or sets the strategy used when the axis behaves like a logarithmic axis.
        /// </summary>
        public LogarithmicAspectReferenceScale LogarithmicScale
        {
            get { return _logarithmicScale; }
            set { _logarithmicScale = value; }
        }

        /// <summary>
        /// Gets or sets the strategy used for <see cref="DateRange"/> axes where values are represented as ticks.
        /// </summary>
        public DateAspectReferenceScale DateScale
        {
            get { return _dateScale; }
            set { _dateScale = value; }
        }

        /// <summary>
        /// Gets or sets the strategy used for time span axes.
        /// </summary>
        public TimeSpanAspectReferenceScale TimeSpanScale
        {
            get { return _timeSpanScale; }
            set { _timeSpanScale = value; }
        }

        /// <summary>
        /// Gets or sets the fallback strategy used for linear or double-precision axes.
        /// </summary>
        public DefaultAspectReferenceScale DefaultScale
        {
            get { return _defaultScale; }
            set { _defaultScale = value; }
        }

        /// <inheritdoc />
        public bool IsSuitableFor(IAxis axis)
        {
            // The composite variant should always attempt to resolve the first supported scale and only fall back to
            // the default implementation when no other strategy is able to process the provided axis.
            return true;
        }

        /// <inheritdoc />
        public double ToReferenceUnits(IAxis axis, double rawValue)
        {
            // The scale is resolved on each call, so an axis that switches type between calls
            // converts correctly.
            return ResolveFor(axis).ToReferenceUnits(axis, rawValue);
        }

        /// <inheritdoc />
        public double FromReferenceUnits(IAxis axis, double referenceValue)
        {
            return ResolveFor(axis).FromReferenceUnits(axis, referenceValue);
        }

        /// <summary>
        /// Picks the first suitable reference scale for the given axis. Override to customise how scales are resolved
        /// (for example to make the default override the result of logarithmic or date detection).
        /// </summary>
        /// <param name="axis">Axis instance that participates in the operation.</param>
        /// <returns>The concrete strategy that must be used to convert values for the provided axis.</returns>
        protected virtual IAspectReferenceScale ResolveFor(IAxis axis)
        {
            // The order matters: log is tested first, so a log axis is never treated as linear,
            // and Default catches everything else. A null strategy is skipped.
            if (LogarithmicScale != null && LogarithmicScale.IsSuitableFor(axis))
            {
                return LogarithmicScale;
            }

            if (DateScale != null && DateScale.IsSuitableFor(axis))
            {
                return DateScale;
            }

            if (TimeSpanScale != null && TimeSpanScale.IsSuitableFor(axis))
            {
                return TimeSpanScale;
            }

            // If DefaultScale has been set to null this returns null, and the calling conversion
            // then fails.
            return DefaultScale;
        }
    }
}
