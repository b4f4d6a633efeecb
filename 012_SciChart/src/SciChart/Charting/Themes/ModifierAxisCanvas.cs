using System.Windows.Controls;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Themes
{
    /// <summary>
    /// The canvas over an axis on which modifiers put their axis labels (a cursor's value) and
    /// annotations on the axis go.
    /// </summary>
    public class ModifierAxisCanvas : Canvas, IAnnotationCanvas
    {
        public IAxis ParentAxis { get; set; }

        /// <summary>
        /// The same axis as <see cref="ParentAxis"/>.
        /// </summary>
        public IAxis Axis
        {
            get { return ParentAxis; }
            set { ParentAxis = value; }
        }
    }
}
