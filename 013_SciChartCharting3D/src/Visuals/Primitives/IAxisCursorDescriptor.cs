/*
 * Cursor label settings for one axis: a float position, the text, an enable flag and the text
 * style to draw it with.
 */
namespace SciChart.Charting3D.Visuals.Primitives
{
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Primitives;
    using SciChart.Data.Model;

    public interface IAxisCursorDescriptor
    {
        float CursorLabelPosition { get; set; }

        string CursorLabelText { get; set; }

        bool CursorLabelEnabled { get; set; }

        TextStyle CursorLabelStyle { get; set; }
    }
}
