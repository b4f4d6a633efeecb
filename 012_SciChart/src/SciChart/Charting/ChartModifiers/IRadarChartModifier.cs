/*
 * A radar chart modifier contract that is XML-serializable. It holds its parent radar surface, a
 * modifier surface and services, with attach and detach hooks.
 */
namespace SciChart.Charting.ChartModifiers
{
    using System.Xml.Serialization;
    using SciChart.Charting.Visuals;
    using SciChart.Core.Utility;

    public interface IRadarChartModifier : IXmlSerializable
    {
        ISciChartRadarSurface ParentSurface { get; set; }

        IChartModifierSurface ModifierSurface { get; }

        IServiceContainer Services { get; set; }

        void OnDetached();

        void OnAttached();
    }
}
