/*
 * Gives the box-plot element its box settings and its default labels from
 * BoxPlotDataLabelProvider; a SourceCollectionBase binds the element's properties of the same
 * names to these.
 */
using System;
using System.Windows.Media;
using System.Xml.Serialization;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The view model for <see cref="FastBoxPlotRenderableSeries"/>: the fill and the width of the
    /// boxes.
    /// </summary>
    public class BoxPlotRenderableSeriesViewModel : LabelCapableRenderableSeriesViewModel
    {
        private Brush _fill;
        /// <summary>
        /// Half the 0.4 default of BaseColumnRenderableSeriesViewModel.
        /// </summary>
        private double _dataPointWidth = 0.2d;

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

        public override Type ViewType
        {
            // SourceCollectionBase makes the element from this type with Activator.CreateInstance,
            // so the type needs a public parameterless constructor.
            get { return typeof(FastBoxPlotRenderableSeriesForMvvm); }
        }

        protected override IDataLabelProvider CreateDefaultDataLabelProvider()
        {
            return new BoxPlotDataLabelProvider();
        }
    }
}
