using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Axes.AxisBandProviders
{
    /// <summary>
    /// Defines an interface for <see cref="IAxis"/> Axis Band Provider implementations
    /// </summary>
    public interface IAxisBandsProvider
    {
        IAxisCore ParentAxis { get; }

        /// <summary>
        /// ParentAxis has no setter; Init is how a parent axis is supplied.
        /// </summary>
        void Init(IAxisCore parentAxis);

        void DrawAxisBands(IRenderContext2D renderContext, TickCoordinates tickCoords);
    }
}
