/*
 * Sequential record of one pie section, holding the inner and outer radius, percentage, start
 * angle and thickness as floats, then a WPF Color, in that memory order.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System.Runtime.InteropServices;
    using SciChart.Charting3D.Interop;
    using SciChart.Core.Extensions;
    using SciChart.Drawing;

    [StructLayout(LayoutKind.Sequential)]
    public struct PieSection
    {
        public float fInnerRadius;
        public float fOuterRadius;
        public float fPercentage;
        public float fStartAngle;
        public float fThickness;
        public System.Windows.Media.Color color;
    }
}
