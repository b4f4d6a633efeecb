using System.ComponentModel;
using SciChart.Charting.Numerics.CoordinateProviders;

namespace SciChart.Charting.Themes
{
    /// <summary>
    /// Defines an interface contract for an axis panel, which is used in chart layout
    /// </summary>
    public interface IAxisPanel : INotifyPropertyChanged
    {
        /// <summary>
        /// Clears tick labels from the axis panel
        /// </summary>
        void ClearLabels();

        /// <summary>
        /// Invalidates the axis panel
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Draws ticks on the axis panel
        /// </summary>
        /// <param name="tickCoords">Coordinates of primary and minor ticks</param>
        void DrawTicks(TickCoordinates tickCoords, float offset, bool isSoftwareMode);

        /// <summary>
        /// Adds tick labels to the axis panel
        /// </summary>
        /// <param name="addOnCanvas">Canvas to be added on</param>
        void AddTickLabels(System.Action<AxisCanvas> addOnCanvas);
    }
}
