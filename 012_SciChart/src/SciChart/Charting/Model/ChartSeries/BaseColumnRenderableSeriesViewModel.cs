using System.Windows.Media;
using System.Xml.Serialization;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The base of the view models of the column series: the fill of the columns and their width,
    /// with labels at the bars.
    /// </summary>
    public abstract class BaseColumnRenderableSeriesViewModel : LabelCapableRenderableSeriesViewModel
    {
        private Brush _fill;
        private double _dataPointWidth = 0.4d;

        [XmlIgnore]
        public Brush Fill
        {
            get { return _fill; }
            set { SetValue(ref _fill, value, "Fill"); }
        }

        public double DataPointWidth
        {
            get { return _dataPointWidth; }
            set { SetValue(ref _dataPointWidth, value, "DataPointWidth"); }
        }

        protected override IDataLabelProvider CreateDefaultDataLabelProvider()
        {
            return new BarDataLabelProvider();
        }
    }
}
