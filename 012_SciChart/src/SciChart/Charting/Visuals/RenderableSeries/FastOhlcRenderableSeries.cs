using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an OHLC data series as bars: a line from low to high with the open tick on the left
    /// and the close tick on the right, in <see cref="StrokeUp"/> or <see cref="StrokeDown"/>.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastOhlcRenderableSeries : OhlcSeriesBase
    {
        public static readonly DependencyProperty AutoSimplifyProperty = DependencyProperty.Register("AutoSimplify", typeof(bool), typeof(FastOhlcRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));

        public static readonly DependencyProperty SimplifyOpenThresholdPxProperty = DependencyProperty.Register("SimplifyOpenThresholdPx", typeof(double), typeof(FastOhlcRenderableSeries), new PropertyMetadata(double.NaN, OnInvalidateParentSurface));

        public static readonly DependencyProperty SimplifyCloseThresholdPxProperty = DependencyProperty.Register("SimplifyCloseThresholdPx", typeof(double), typeof(FastOhlcRenderableSeries), new PropertyMetadata(double.NaN, OnInvalidateParentSurface));

        public FastOhlcRenderableSeries()
        {
            DefaultStyleKey = typeof(FastOhlcRenderableSeries);
            HitTestProvider = new OhlcSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new OhlcSeriesDrawingProvider(this) };
        }

        /// <summary>
        /// When set, the open and close ticks are left out where the bars are narrower than
        /// <see cref="SimplifyOpenThresholdPx"/> and <see cref="SimplifyCloseThresholdPx"/>.
        /// </summary>
        public bool AutoSimplify
        {
            get { return (bool)GetValue(AutoSimplifyProperty); }
            set { SetValue(AutoSimplifyProperty, value); }
        }

        public double SimplifyOpenThresholdPx
        {
            get { return (double)GetValue(SimplifyOpenThresholdPxProperty); }
            set { SetValue(SimplifyOpenThresholdPxProperty, value); }
        }

        public double SimplifyCloseThresholdPx
        {
            get { return (double)GetValue(SimplifyCloseThresholdPxProperty); }
            set { SetValue(SimplifyCloseThresholdPxProperty, value); }
        }

        /// <summary>
        /// The width in pixels of the bars last drawn.
        /// </summary>
        public int LastOhlcWidth { get; set; }

        protected override bool GetIsValidForDrawing()
        {
            return base.GetIsValidForDrawing() && StrokeThickness > 0 && (StrokeUp.A != 0 || StrokeDown.A != 0);
        }
    }
}
