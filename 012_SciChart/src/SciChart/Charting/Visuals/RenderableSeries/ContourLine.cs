using System.Windows;
using System.Windows.Media;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The look of the major or the minor lines of a <see cref="FastUniformContourRenderableSeries"/>,
    /// set through the series' MajorLineStyle and MinorLineStyle; a change redraws the series.
    /// </summary>
    public class ContourLine : FrameworkElement
    {
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Color?), typeof(ContourLine), new PropertyMetadata(null, OnInvalidateParentSurface));

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(ContourLine), new PropertyMetadata(1d, OnInvalidateParentSurface));

        public static readonly DependencyProperty StrokeDashArrayProperty = DependencyProperty.Register("StrokeDashArray", typeof(double[]), typeof(ContourLine), new PropertyMetadata(null, OnInvalidateParentSurface));

        private readonly BaseRenderableSeries _renderableSeries;

        public ContourLine(BaseRenderableSeries renderableSeries)
        {
            _renderableSeries = renderableSeries;
        }

        /// <summary>
        /// The colour of the lines; without one they take the colour map's or the series' colour.
        /// </summary>
        public Color? Stroke
        {
            get { return (Color?)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public double[] StrokeDashArray
        {
            get { return (double[])GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        private static void OnInvalidateParentSurface(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ContourLine)d)._renderableSeries.OnInvalidateParentSurface();
        }
    }
}
