using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an OHLC data series as candles: a body from open to close, filled with
    /// <see cref="FillUp"/> or <see cref="FillDown"/>, and a wick from low to high.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastCandlestickRenderableSeries : OhlcSeriesBase
    {
        public static readonly DependencyProperty FillUpProperty = DependencyProperty.Register("FillUp", typeof(Brush), typeof(FastCandlestickRenderableSeries), new PropertyMetadata(new SolidColorBrush(DefaultColors.Transparent), OnInvalidateParentSurface));

        public static readonly DependencyProperty FillDownProperty = DependencyProperty.Register("FillDown", typeof(Brush), typeof(FastCandlestickRenderableSeries), new PropertyMetadata(new SolidColorBrush(DefaultColors.SteelBlue), OnInvalidateParentSurface));

        public FastCandlestickRenderableSeries()
        {
            DefaultStyleKey = typeof(FastCandlestickRenderableSeries);
            HitTestProvider = new CandlestickSeriesHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new CandlestickSeriesDrawingProvider(this) };
        }

        public Brush FillUp
        {
            get { return (Brush)GetValue(FillUpProperty); }
            set { SetValue(FillUpProperty, value); }
        }

        public Brush FillDown
        {
            get { return (Brush)GetValue(FillDownProperty); }
            set { SetValue(FillDownProperty, value); }
        }

        /// <summary>
        /// The width in pixels of the candles last drawn.
        /// </summary>
        public int LastCandleWidth { get; set; }

        protected override bool GetIsValidForDrawing()
        {
            return base.GetIsValidForDrawing() && ((StrokeThickness > 0 && (StrokeUp.A != 0 || StrokeDown.A != 0)) || FillUp != null || FillDown != null);
        }
    }
}
