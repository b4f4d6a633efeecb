using System;

namespace SciChart.Charting.Visuals.Events
{
    /// <summary>
    /// Provides Event arguments when the <see cref="Axes.AxisAlignment"/> is changed
    /// </summary>
    public class AxisAlignmentChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="axisId">The <see cref="IAxis.AxisId"/></param>
        /// <param name="oldValue">The old Alissnment</param>
        /// <param name="newValue">The new Alignment</param>
        public AxisAlignmentChangedEventArgs(string axisId, Axes.AxisAlignment oldValue, Axes.AxisAlignment newValue)
        {
            // Values are stored as given, with no check that the two alignments differ or that the
            // axis id is non-null, so handlers must allow for equal alignments and a null id.
            OldAlignment = oldValue;
            NewAlignment = newValue;
            // The setters are private, so these three values are fixed once the constructor
            // returns and every handler of one raise reads the same data.
            AxisId = axisId;
        }

        /// <summary>
        /// Gets / sets the old <see cref="Axes.AxisAlignment"/>
        /// </summary>
        public Axes.AxisAlignment OldAlignment { get; private set; }

        /// <summary>
        /// Gets / sets the new <see cref="Axes.AxisAlignment"/>
        /// </summary>
        public Axes.AxisAlignment NewAlignment { get; private set; }

        /// <summary>
        /// Gets / sets the <see cref="Visuals.Axes.IAxis.AxisId"/> for which the changed Alignment is concerned
        /// </summary>
        public string AxisId { get; private set; }
    }
}
