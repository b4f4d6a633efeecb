using System.Windows.Media;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.Axis
{
    /// <summary>
    /// An axis of a 3D surface: one of X, Y or Z, with the plane clipping and label style it
    /// hands to the engine.
    /// </summary>
    public interface IAxis3D : IAxisCore
    {
        ISciChart3DSurface ParentSurface { get; set; }

        /// <summary>
        /// Set when the axis changed since the surface last drew it.
        /// </summary>
        bool HasChanges { get; set; }

        bool IsYAxis { get; set; }

        bool IsZAxis { get; set; }

        AxisSideClipping PositiveSideClipping { get; set; }

        AxisSideClipping NegativeSideClipping { get; set; }

        FontFamily FontFamily { get; set; }

        double FontSize { get; set; }

        ILabelProvider LabelProvider { get; set; }

        /// <summary>
        /// Describes the axis, its ticks, labels and styles, for the engine.
        /// </summary>
        IAxisDescriptor ToAxisDescriptor();
    }
}
