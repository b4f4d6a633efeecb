/*
 * Flags naming the displacement axes; their bit values 1, 2 and 4 combine, so XAxis | ZAxis is 5.
 */
namespace SciChart.Charting3D.Model
{
    using System;
    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Charting3D.Modifiers;
    using SciChart.Charting3D.Modifiers.Tooltip3D;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;

    [Flags]
    public enum DisplacementAxis3D
    {
        XAxis = 0x01,
        YAxis = 0x02,
        ZAxis = 0x04,
    }
}
