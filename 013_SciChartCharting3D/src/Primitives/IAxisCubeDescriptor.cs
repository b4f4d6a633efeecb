/*
 * Describes the axis cube of a 3D scene: its dimensions, one axis descriptor and one cursor
 * descriptor per axis, and visibility, label and title settings for the ZX, XY and ZY planes.
 */
namespace SciChart.Charting3D.Primitives
{
    using SciChart.Charting.Common.Extensions;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Visuals;
    using SciChart.Charting3D.Visuals.Axis;
    using SciChart.Charting3D.Visuals.Primitives;
    using SciChart.Core.Extensions;
    using SciChart.Data.Model;

    public interface IAxisCubeDescriptor
    {
        Vector3 Dimensions { get; set; }

        IAxisDescriptor XAxisDescriptor { get; set; }

        IAxisDescriptor YAxisDescriptor { get; set; }

        IAxisDescriptor ZAxisDescriptor { get; set; }

        IAxisCursorDescriptor XAxisCursorDescriptor { get; set; }

        IAxisCursorDescriptor YAxisCursorDescriptor { get; set; }

        IAxisCursorDescriptor ZAxisCursorDescriptor { get; set; }

        bool IsVisible { get; set; }

        eAxisPlaneVisibilityMode PlaneVisibilityMode { get; set; }

        /// <summary>
        /// Each plane is named by the two axes that span it, and each has its own label, title and
        /// visibility mode.
        /// </summary>
        eAxisPlaneDrawLabelsMode ZxPlaneDrawLabelsMode { get; set; }
        eAxisPlaneDrawLabelsMode XyPlaneDrawLabelsMode { get; set; }
        eAxisPlaneDrawLabelsMode ZyPlaneDrawLabelsMode { get; set; }

        AxisPlaneDrawTitlesMode ZxPlaneDrawTitlesMode { get; set; }
        AxisPlaneDrawTitlesMode XyPlaneDrawTitlesMode { get; set; }
        AxisPlaneDrawTitlesMode ZyPlaneDrawTitlesMode { get; set; }

        AxisPlaneVisibilityMode ZxPlaneVisibilityMode { get; set; }
        AxisPlaneVisibilityMode XyPlaneVisibilityMode { get; set; }
        AxisPlaneVisibilityMode ZyPlaneVisibilityMode { get; set; }

        /// <summary>
        /// Plane visibility is also kept as a bool for each plane, next to the per-plane modes
        /// above.
        /// </summary>
        bool IsZxPlaneVisible { get; set; }

        bool IsXyPlaneVisible { get; set; }

        bool IsZyPlaneVisible { get; set; }

    }

}
