using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Licensing;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The base of the column series: a bar from <see cref="BaseRenderableSeries.ZeroLineY"/> to
    /// each Y value, <see cref="DataPointWidth"/> wide, filled with <see cref="Fill"/>.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public abstract class BaseColumnRenderableSeries : BaseRenderableSeries, IFastColumnRenderableSeries, IDataLabelProviderSeries
    {
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(BaseColumnRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

        public static readonly DependencyProperty DataPointWidthProperty = DependencyProperty.Register("DataPointWidth", typeof(double), typeof(BaseColumnRenderableSeries), new PropertyMetadata(0.4d, OnInvalidateParentSurface));

        public static readonly DependencyProperty DataPointWidthModeProperty = DependencyProperty.Register("DataPointWidthMode", typeof(DataPointWidthMode), typeof(BaseColumnRenderableSeries), new PropertyMetadata(DataPointWidthMode.Relative, OnInvalidateParentSurface));

        public static readonly DependencyProperty FillBrushMappingModeProperty = DependencyProperty.Register("FillBrushMappingMode", typeof(TextureMappingMode), typeof(BaseColumnRenderableSeries), new PropertyMetadata(TextureMappingMode.PerScreen, OnInvalidateParentSurface));

        public static readonly DependencyProperty DrawZeroDataPointsProperty = DependencyProperty.Register("DrawZeroDataPoints", typeof(bool), typeof(BaseColumnRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));

        public static readonly DependencyProperty ShowDataLabelsProperty = DependencyProperty.Register("ShowDataLabels", typeof(bool), typeof(BaseColumnRenderableSeries), new PropertyMetadata(false, OnShowDataLabelsChanged));

        public static readonly DependencyProperty DataLabelProviderProperty = DependencyProperty.Register("DataLabelProvider", typeof(IDataLabelProvider), typeof(BaseColumnRenderableSeries), new PropertyMetadata(null, OnDataLabelProviderChanged));

        protected BaseColumnRenderableSeries()
        {
            SetCurrentValue(DataLabelProviderProperty, new BarDataLabelProvider());
        }

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Whether a gradient fill spans the whole screen or each column.
        /// </summary>
        public TextureMappingMode FillBrushMappingMode
        {
            get { return (TextureMappingMode)GetValue(FillBrushMappingModeProperty); }
            set { SetValue(FillBrushMappingModeProperty, value); }
        }

        /// <summary>
        /// Whether points on the zero line get a (flat) column.
        /// </summary>
        public bool DrawZeroDataPoints
        {
            get { return (bool)GetValue(DrawZeroDataPointsProperty); }
            set { SetValue(DrawZeroDataPointsProperty, value); }
        }

        public double DataPointWidth
        {
            get { return (double)GetValue(DataPointWidthProperty); }
            set { SetValue(DataPointWidthProperty, value); }
        }

        public bool ShowDataLabels
        {
            get { return (bool)GetValue(ShowDataLabelsProperty); }
            set { SetValue(ShowDataLabelsProperty, value); }
        }

        public IDataLabelProvider DataLabelProvider
        {
            get { return (IDataLabelProvider)GetValue(DataLabelProviderProperty); }
            set { SetValue(DataLabelProviderProperty, value); }
        }

        /// <summary>
        /// The width in pixels of the columns last drawn; the hit test falls back on it.
        /// </summary>
        public double MinColumnWidth { get; set; }

        /// <summary>
        /// Whether <see cref="DataPointWidth"/> is a share of the point spacing or pixels.
        /// </summary>
        public DataPointWidthMode DataPointWidthMode
        {
            get { return (DataPointWidthMode)GetValue(DataPointWidthModeProperty); }
            set { SetValue(DataPointWidthModeProperty, value); }
        }

        /// <summary>
        /// The width in pixels of a column over the given points: <see cref="DataPointWidth"/> of
        /// the spacing of the points, or pixels in absolute mode.
        /// </summary>
        public double GetColumnWidth(IPointSeries points, ICoordinateCalculator<double> xCoordinateCalculator)
        {
            var pointRange = CurrentRenderPassData?.PointRange;
            if (pointRange == null && points != null && points.Count > 0)
            {
                pointRange = new IndexRange(points.Indexes[0], points.Indexes[points.Count - 1]);
            }

            var width = DataPointWidthProvider.GetAbsoluteDataPointWidth(pointRange, xCoordinateCalculator);
            return double.IsNaN(width) || width < 0 ? 0d : width;
        }

        /// <summary>
        /// Columns draw when their outline or their fill shows.
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            return base.GetIsValidForDrawing() && ((StrokeThickness > 0 && Stroke.A > 0) || Fill != null);
        }
    }
}
