/*
 * Holds what is needed to draw one axis of the cube: title and tick label text, major and minor
 * coordinates, line and text styles, draw toggles, colours, offsets, label orientation, overlap
 * and culling options, and the visible range with a logarithmic base.
 */
namespace SciChart.Charting3D.Primitives
{
    using System.Collections.Generic;
    using SciChart.Charting3D.Axis;
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Visuals.Primitives;
    using SciChart.Core.Extensions;

    public interface IAxisDescriptor
    {
        string AxisTitle { get; set; }

        float AxisSize { get; set; }

        /// <summary>
        /// These are exposed as List&lt;T&gt;, so a caller can change their contents in place
        /// without going through the setter.
        /// </summary>
        List<float> MajorCoordinates { get; set; }

        List<float> MinorCoordinates { get; set; }

        List<string> TickLabels { get; set; }

        List<string> ExponentialTickLabels { get; set; }

        LineStyle MajorLineStyle { get; set; }

        LineStyle MajorTickStyle { get; set; }

        LineStyle MinorLineStyle { get; set; }

        LineStyle MinorTickStyle { get; set; }

        TextStyle TitleStyle { get; set; }

        TextStyle LabelStyle { get; set; }

        bool DrawMajorGridLines { get; set; }

        bool DrawMinorGridLines { get; set; }

        bool DrawMajorTicks { get; set; }

        bool DrawMinorTicks { get; set; }

        bool DrawBands { get; set; }

        bool DrawLabels { get; set; }

        bool DrawTitle { get; set; }

        System.Windows.Media.Color BandColor { get; set; }

        System.Windows.Media.Color BackgroundColor { get; set; }

        bool IsVisible { get; set; }

        float BorderThickness { get; set; }

        bool LabelDepthTestEnabled { get; set; }

        System.Windows.Media.Color BorderColor { get; set; }

        float TitleOffset { get; set; }

        AxisTitleOrientation3D TitleOrientation { get; set; }

        TickLabelOrientation3D TickLabelOrientation { get; set; }

        float TickLabelsOffset { get; set; }

        bool SmoothLabelOverlapAvoidance { get; set; }

        bool IsLabelCullingEnabled { get; set; }

        bool HasFlippedCoordinates { get; set; }

        double LogarithmicBase { get; set; }

        /// <summary>
        /// This is the only double-based range here; sizes, offsets and the border thickness are
        /// floats.
        /// </summary>
        Data.Model.DoubleRange VisibleRange { get; set; }
    }
}
