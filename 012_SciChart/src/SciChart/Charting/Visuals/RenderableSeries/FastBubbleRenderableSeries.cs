using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Draws an XYZ data series as bubbles at X, Y whose size follows Z, coloured with
    /// <see cref="BubbleColor"/>, <see cref="FillBrush"/> or the Z value through <see cref="ColorMap"/>.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastBubbleRenderableSeries : BaseRenderableSeries
    {
        public static readonly DependencyProperty BubbleColorProperty = DependencyProperty.Register("BubbleColor", typeof(Color), typeof(FastBubbleRenderableSeries), new PropertyMetadata(Colors.White, OnInvalidateParentSurface));

        public static readonly DependencyProperty FillBrushProperty = DependencyProperty.Register("FillBrush", typeof(Brush), typeof(FastBubbleRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

        public static readonly DependencyProperty MaxBubbleSizeInPixelsProperty = DependencyProperty.Register("MaxBubbleSizeInPixels", typeof(double), typeof(FastBubbleRenderableSeries), new PropertyMetadata(100d, OnInvalidateParentSurface));

        public static readonly DependencyProperty AutoZRangeProperty = DependencyProperty.Register("AutoZRange", typeof(bool), typeof(FastBubbleRenderableSeries), new PropertyMetadata(true, OnInvalidateParentSurface));

        public static readonly DependencyProperty ApplyAreaSizingInsteadOfRadiusProperty = DependencyProperty.Register("ApplyAreaSizingInsteadOfRadius", typeof(bool), typeof(FastBubbleRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));

        public static readonly DependencyProperty ColorMapProperty = DependencyProperty.Register("ColorMap", typeof(IColorMap), typeof(FastBubbleRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

        public static readonly DependencyProperty ColorMapValueProviderProperty = DependencyProperty.Register("ColorMapValueProvider", typeof(IPointColorMapValueProvider), typeof(FastBubbleRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));


        public FastBubbleRenderableSeries()
        {
            DefaultStyleKey = typeof(FastBubbleRenderableSeries);
            HitTestProvider = new DefaultHitTestProvider<FastBubbleRenderableSeries>(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new BubbleSeriesDrawingProvider(this) };
        }

        public Color BubbleColor
        {
            get { return (Color)GetValue(BubbleColorProperty); }
            set { SetValue(BubbleColorProperty, value); }
        }

        /// <summary>
        /// The fill of the bubbles; when null they are filled with <see cref="BubbleColor"/>.
        /// </summary>
        public Brush FillBrush
        {
            get { return (Brush)GetValue(FillBrushProperty); }
            set { SetValue(FillBrushProperty, value); }
        }

        public double MaxBubbleSizeInPixels
        {
            get { return (double)GetValue(MaxBubbleSizeInPixelsProperty); }
            set { SetValue(MaxBubbleSizeInPixelsProperty, value); }
        }

        /// <summary>
        /// When set, the largest Z in view is drawn <see cref="MaxBubbleSizeInPixels"/> wide and the
        /// others in proportion; otherwise Z is the diameter in pixels.
        /// </summary>
        public bool AutoZRange
        {
            get { return (bool)GetValue(AutoZRangeProperty); }
            set { SetValue(AutoZRangeProperty, value); }
        }

        /// <summary>
        /// When set, the area of a bubble rather than its diameter follows Z.
        /// </summary>
        public bool ApplyAreaSizingInsteadOfRadius
        {
            get { return (bool)GetValue(ApplyAreaSizingInsteadOfRadiusProperty); }
            set { SetValue(ApplyAreaSizingInsteadOfRadiusProperty, value); }
        }

        public IColorMap ColorMap
        {
            get { return (IColorMap)GetValue(ColorMapProperty); }
            set { SetValue(ColorMapProperty, value); }
        }

        public IPointColorMapValueProvider ColorMapValueProvider
        {
            get { return (IPointColorMapValueProvider)GetValue(ColorMapValueProviderProperty); }
            set { SetValue(ColorMapValueProviderProperty, value); }
        }

        /// <summary>
        /// The largest size (Z, or its square root with area sizing) of the bubbles in view, which
        /// the drawing measures in each frame.
        /// </summary>
        public double MaxZValue { get; set; }

        /// <summary>
        /// The diameter in pixels of the bubble of a Z value.
        /// </summary>
        public double GetBubbleDiameter(double zValue)
        {
            var size = ApplyAreaSizingInsteadOfRadius ? Math.Sqrt(Math.Abs(zValue)) : zValue;
            if (AutoZRange)
            {
                return MaxZValue > 0 ? MaxBubbleSizeInPixels * size / MaxZValue : 0d;
            }
            return Math.Min(size, MaxBubbleSizeInPixels);
        }

        /// <summary>
        /// Spans the colour map over the Z range drawn in this frame.
        /// </summary>
        public void PrepareColorMap(Type renderContextType, double opacity, double minZValue, double maxZValue)
        {
            ColorMap?.SetDataRange(minZValue, maxZValue);
        }

        public override SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            return new XyzSeriesInfo(this, hitTestInfo);
        }

        /// <summary>
        /// Bubbles take X, Y and Z values only.
        /// </summary>
        protected override void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            if (newDataSeries != null && !(newDataSeries is IXyzDataSeries))
            {
                throw new InvalidOperationException(string.Format("{0} does not support data of type {1}. Please use an XyzDataSeries", GetType().Name, newDataSeries.GetType().Name));
            }

            base.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
        }
    }
}
