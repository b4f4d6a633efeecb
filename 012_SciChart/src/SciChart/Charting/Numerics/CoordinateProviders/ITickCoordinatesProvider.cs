using System.Collections.Generic;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Numerics.CoordinateProviders
{
    /// <summary>
    /// Defines the common interface allowing to provide the list of calculated major and minor ticks coordinates ready to be used for rendering
    /// </summary>
    public interface ITickCoordinatesProvider
    {
        /// <summary>
        /// Initializes the ticks coordinates provider with a reference to the parent axis
        /// </summary>
        void Init(IAxisCore parentAxis);

        /// <summary>
        /// Returns the <see cref="TickCoordinates"/> for the specified set of major and minor ticks
        /// </summary>
        TickCoordinates GetTickCoordinates(IList<double> minorTicks, IList<double> majorTicks);
    }
}
