using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.Visuals.Primitives
{
    /// <summary>
    /// Plain settable holder for cursor label settings; nothing is validated, so null text or style
    /// are stored as given.
    /// </summary>
    public class AxisCursorDescriptor : IAxisCursorDescriptor
    {
        /// <inheritdoc />
        public float CursorLabelPosition { get; set; }

        /// <inheritdoc />
        public string CursorLabelText { get; set; }

        /// <inheritdoc />
        public bool CursorLabelEnabled { get; set; }

        /// <inheritdoc />
        /// <remarks>Can be used to set label styling such as Color, Font etc...</remarks>
        public TextStyle CursorLabelStyle { get; set; }
    }
}
