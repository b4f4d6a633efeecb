using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws the contour lines of a heatmap data series: levels from <see cref="ZMin"/> to
    /// <see cref="ZMax"/> every <see cref="ZStep"/> (NaN taking the data's Z range and a fifteenth
    /// of it), with <see cref="MinorsPerMajor"/> minor levels between the major ones.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastUniformContourRenderableSeries : BaseRenderableSeries
    {
        public static readonly DependencyProperty ColorMapProperty = DependencyProperty.Register("ColorMap", typeof(HeatmapColorPalette), typeof(FastUniformContourRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

        public static readonly DependencyProperty ColorMapModeProperty = DependencyProperty.Register("ColorMapMode", typeof(ColorPaletteMode), typeof(FastUniformContourRenderableSeries), new PropertyMetadata(ColorPaletteMode.GradientColors, OnInvalidateParentSurface));

        public static readonly DependencyProperty ZMinProperty = DependencyProperty.Register("ZMin", typeof(double), typeof(FastUniformContourRenderableSeries), new PropertyMetadata(double.NaN, OnInvalidateParentSurface));

        public static readonly DependencyProperty ZMaxProperty = DependencyProperty.Register("ZMax", typeof(double), typeof(FastUniformContourRenderableSeries), new PropertyMetadata(double.NaN, OnInvalidateParentSurface));

        public static readonly DependencyProperty ZStepProperty = DependencyProperty.Register("ZStep", typeof(double), typeof(FastUniformContourRenderableSeries), new PropertyMetadata(double.NaN, OnInvalidateParentSurface));

        public static readonly DependencyProperty MinorsPerMajorProperty = DependencyProperty.Register("MinorsPerMajor", typeof(int), typeof(FastUniformContourRenderableSeries), new PropertyMetadata(0, OnInvalidateParentSurface));

        public static readonly DependencyProperty DrawingModeProperty = DependencyProperty.Register("DrawingMode", typeof(DrawingMode), typeof(FastUniformContourRenderableSeries), new PropertyMetadata(DrawingMode.Fast, OnInvalidateParentSurface));

        public static readonly DependencyProperty MajorLineStyleProperty = DependencyProperty.Register("MajorLineStyle", typeof(Style), typeof(FastUniformContourRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

        public static readonly DependencyProperty MinorLineStyleProperty = DependencyProperty.Register("MinorLineStyle", typeof(Style), typeof(FastUniformContourRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

        private readonly Dictionary<double, IEnumerable<IEnumerable<ContourSegment>>> _contourCache = new Dictionary<double, IEnumerable<IEnumerable<ContourSegment>>>();
        private IDataSeries _cachedDataSeries;
        private int _cachedChangeCount;

        public FastUniformContourRenderableSeries()
        {
            DefaultStyleKey = typeof(FastUniformContourRenderableSeries);
            HitTestProvider = new ContourSeriesHitTestProvider(this);
            DrawingProviders = new[] { new ContourSeriesDrawingProvider(this) };
        }

        /// <summary>
        /// Colours the levels: by their Z value, or with <see cref="ColorMapMode"/> AlternateColors
        /// by taking the gradient stops' colours in turn.
        /// </summary>
        public HeatmapColorPalette ColorMap
        {
            get { return (HeatmapColorPalette)GetValue(ColorMapProperty); }
            set { SetValue(ColorMapProperty, value); }
        }

        public ColorPaletteMode ColorMapMode
        {
            get { return (ColorPaletteMode)GetValue(ColorMapModeProperty); }
            set { SetValue(ColorMapModeProperty, value); }
        }

        public double ZMin
        {
            get { return (double)GetValue(ZMinProperty); }
            set { SetValue(ZMinProperty, value); }
        }

        public double ZMax
        {
            get { return (double)GetValue(ZMaxProperty); }
            set { SetValue(ZMaxProperty, value); }
        }

        public double ZStep
        {
            get { return (double)GetValue(ZStepProperty); }
            set { SetValue(ZStepProperty, value); }
        }

        public int MinorsPerMajor
        {
            get { return (int)GetValue(MinorsPerMajorProperty); }
            set { SetValue(MinorsPerMajorProperty, value); }
        }

        /// <summary>
        /// Accurate traces the lines; Fast lets a render context that can draw them from a height
        /// texture do so.
        /// </summary>
        public DrawingMode DrawingMode
        {
            get { return (DrawingMode)GetValue(DrawingModeProperty); }
            set { SetValue(DrawingModeProperty, value); }
        }

        /// <summary>
        /// A style of <see cref="ContourLine"/> for the major lines.
        /// </summary>
        public Style MajorLineStyle
        {
            get { return (Style)GetValue(MajorLineStyleProperty); }
            set { SetValue(MajorLineStyleProperty, value); }
        }

        public Style MinorLineStyle
        {
            get { return (Style)GetValue(MinorLineStyleProperty); }
            set { SetValue(MinorLineStyleProperty, value); }
        }

        /// <summary>
        /// The contours traced at each level, kept while the data series and its data stay the same.
        /// </summary>
        internal Dictionary<double, IEnumerable<IEnumerable<ContourSegment>>> ContourCache
        {
            get
            {
                var dataSeries = DataSeries;
                if (dataSeries != _cachedDataSeries || dataSeries.ChangeCount != _cachedChangeCount)
                {
                    _contourCache.Clear();
                    _cachedDataSeries = dataSeries;
                    _cachedChangeCount = dataSeries.ChangeCount;
                }

                return _contourCache;
            }
        }

        /// <summary>
        /// The lines are traced in the cells of a heatmap data series.
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            return base.GetIsValidForDrawing() && DataSeries is IArrayHeatmapDataSeries;
        }
    }
}
