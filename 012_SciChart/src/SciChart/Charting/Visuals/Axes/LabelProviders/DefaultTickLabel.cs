using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.Themes;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    /// <summary>
    /// One tick label on an axis' label canvas. Its DataContext is the label provider's
    /// <see cref="ITickLabelViewModel"/> and its content the text; where labels overlap, the ones
    /// with the higher <see cref="CullingPriority"/> stay.
    /// </summary>
    public class DefaultTickLabel : ContentControl
    {
        private Point _position;

        public DefaultTickLabel()
        {
            DefaultStyleKey = typeof(DefaultTickLabel);
            Focusable = false;
        }

        public int CullingPriority { get; set; }

        /// <summary>
        /// The point on the label canvas the label is centred on, along whichever direction the
        /// axis placed it centred (across a horizontal axis it stays pinned to its edge).
        /// </summary>
        public Point Position
        {
            get { return _position; }
            set
            {
                _position = value;
                if (!double.IsNaN(AxisCanvas.GetCenterLeft(this)))
                {
                    AxisCanvas.SetCenterLeft(this, value.X);
                }
                if (!double.IsNaN(AxisCanvas.GetCenterTop(this)))
                {
                    AxisCanvas.SetCenterTop(this, value.Y);
                }
            }
        }
    }
}
