using System.Windows.Media;
using System.Xml.Serialization;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The base of the view models of the mountain series: the brush of the area under the line.
    /// </summary>
    public abstract class BaseMountainRenderableSeriesViewModel : LabelCapableRenderableSeriesViewModel
    {
        private Brush _fill;

        [XmlIgnore]
        public Brush Fill
        {
            get { return _fill; }
            set { SetValue(ref _fill, value, "Fill"); }
        }
    }
}
