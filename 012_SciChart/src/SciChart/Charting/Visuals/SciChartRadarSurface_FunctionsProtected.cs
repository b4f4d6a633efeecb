using System.Xml.Schema;
using System.Xml.Serialization;

using SciChart.Charting.Common.Helpers.XmlSerialization;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.Axes.LayoutStrategies;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Utility;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals
{
    //Override Methods
    partial class SciChartRadarSurface : IXmlSerializable
    {
        /// <summary>
        /// This method is reserved and should not be used. When overridden in a derived class, 
        /// returns null.
        /// </summary>
        /// <remarks>
        /// Not implemented and not generally supported in SciChart
        /// </remarks>
        /// <returns>Not Applicable</returns>
        public XmlSchema GetSchema() { return null; }
    }
}
