using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;

namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    /// <summary>
    /// Describes a string value used in a DataLabel for a bar or spline/line chart in SciChart Framework. Contains the Text, X-Y position and
    /// <see cref="BaseSeriesDrawingProvider"/> and <see cref="IRenderableSeries"/> instances that produced this label.
    /// AnchorPoint effects drawing/rendering of label and may later be exposed in some manner to the client
    /// </summary>
    public struct DataLabel
    {
        /// <summary>
        /// DataLabel is a mutable struct. Changing a copy taken from a list does not change the
        /// label stored in the list.
        /// </summary>
        public int Key;
        public string Text;
        /// <summary>
        /// AnchorPoint and Position are stored separately, so a label can be drawn away from the
        /// point it refers to.
        /// </summary>
        public Point AnchorPoint;
        public Point Position;
        public Size Size;
        public Color Color;
        public bool IsVisible;
    }
}
