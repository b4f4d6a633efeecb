/*
 * Draws candles from OHLC data, with separate stroke colours and fill brushes for up and down
 * candles, text settings, and a styled zero line. The constructor installs one volume candlestick
 * drawing provider and one hit-test provider. Both receive this instance, so they can read the
 * properties declared here. Changing any styling property except ZeroLineStyle calls
 * OnInvalidateParentSurface; ZeroLineStyle instead reaches the zero line through a binding.
 * GetYRange pads the autorange by text height and bar spacing measured in pixels, and assigning a
 * data series that is not IOhlcDataSeries throws.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Drawing.Extensions;
using SciChart.Charting.Licensing;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Represents a volume candlestick series on the SciChart Surface. 
    /// </summary>
    /// <inheritdoc />
    /// <seealso cref="T:SciChart.Charting.Visuals.RenderableSeries.BaseRenderableSeries" />
    [LicenseProviderAttribute(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastVolumeCandlestickRenderableSeries : BaseRenderableSeries, IBarRenderableSeries
    {
        /// <summary>
        /// Created once in the constructor, where its Style and Opacity are bound to this series;
        /// ZeroLine only exposes it and never replaces it.
        /// </summary>
        private readonly Line _zeroLine;
        private IHitTestProvider _hitTestProvider;
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;
        private int _lastCandleWidth;
        /// <summary>
        /// Like the other styling properties below, a change runs OnInvalidateParentSurface so the
        /// parent surface is invalidated; defaults are white up strokes and steel-blue down
        /// strokes.
        /// </summary>
        public static readonly DependencyProperty StrokeUpProperty = DependencyProperty.Register("StrokeUp", typeof(Color), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata(DefaultColors.White, OnInvalidateParentSurface));
        public static readonly DependencyProperty StrokeDownProperty = DependencyProperty.Register("StrokeDown", typeof(Color), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata(DefaultColors.SteelBlue, OnInvalidateParentSurface));
        /// <summary>
        /// The default up fill is a transparent brush rather than null. GetIsValidForDrawing tests
        /// only for null, so this default still counts as a fill.
        /// </summary>
        public static readonly DependencyProperty FillUpProperty = DependencyProperty.Register("FillUp", typeof(Brush), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata(new SolidColorBrush(DefaultColors.Transparent), OnInvalidateParentSurface));
        public static readonly DependencyProperty FillDownProperty = DependencyProperty.Register("FillDown", typeof(Brush), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata(new SolidColorBrush(DefaultColors.SteelBlue), OnInvalidateParentSurface));
        /// <summary>
        /// Defaults to 0.8. The value is read as a relative width because the DataPointWidthMode
        /// implementation further down always returns Relative.
        /// </summary>
        public static readonly DependencyProperty DataPointWidthProperty = DependencyProperty.Register("DataPointWidth", typeof(double), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata(0.8d, OnInvalidateParentSurface));

        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Color), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata(Colors.White, OnInvalidateParentSurface));
        /// <summary>
        /// Stored as float. GetYRange measures text at this size to decide how much headroom and
        /// footroom to add to the Y range.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register("FontSize", typeof(float), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata(12f, OnInvalidateParentSurface));
        /// <summary>
        /// Extra padding in pixels, default 2, that GetYRange adds beyond the text height at both
        /// ends of the range.
        /// </summary>
        public static readonly DependencyProperty VerticalBarSpacingProperty = DependencyProperty.Register("VerticalBarSpacing", typeof(double), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata(2d, OnInvalidateParentSurface));
        public static readonly DependencyProperty TextFormattingProperty = DependencyProperty.Register("TextFormatting", typeof(string), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata("0.00", OnInvalidateParentSurface));
        /// <summary>
        /// Registered with no change callback, so changing it does not invalidate the surface; the
        /// new style reaches _zeroLine through the binding set in the constructor.
        /// </summary>
        public static readonly DependencyProperty ZeroLineStyleProperty = DependencyProperty.Register("ZeroLineStyle", typeof(Style), typeof(FastVolumeCandlestickRenderableSeries), new PropertyMetadata(null));
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FastVolumeCandlestickRenderableSeries"/> class.
        /// </summary>
        public FastVolumeCandlestickRenderableSeries()
        {
            // Makes WPF look up the default theme style keyed by this exact type rather than by a
            // base class.
            DefaultStyleKey = typeof(FastVolumeCandlestickRenderableSeries);
            _zeroLine = new Line();
            // Binds by property name, so setting ZeroLineStyle later restyles the existing line
            // without recreating it.
            _zeroLine.Databind(FrameworkElement.StyleProperty, this, ZeroLineStyleProperty.Name);
            // OneWay, so the zero line follows the series opacity but changes made directly on the
            // line never flow back to the series.
            _zeroLine.Databind(UIElement.OpacityProperty, this, UIElement.OpacityProperty.Name, BindingMode.OneWay);

            // Holds a single provider. It is constructed with this series so it can read the
            // stroke, fill, width and text properties at render time.
            DrawingProviders = new[] { new VolumeCandlestickSeriesDrawingProvider(this) };
            HitTestProvider = new VolumeCandlestickSeriesHitTestProvider(this);
            // SetCurrentValue changes the effective value without replacing the value source, so a
            // style or binding can still supply a different ResamplingMode.
            SetCurrentValue(ResamplingModeProperty, ResamplingMode.Mid);
        }
        #endregion

        /// <summary>
        /// The protected setter means only this class and subclasses can swap the hit tester; the
        /// constructor assigns it once.
        /// </summary>
        public override IHitTestProvider HitTestProvider
        {
            get
            {
                return _hitTestProvider;
            }

            protected set
            {
                _hitTestProvider = value;
            }
        }

        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders
        {
            get
            {
                return _drawingProviders;
            }

            protected set
            {
                _drawingProviders = value;
            }
        }
        /// <summary>
        /// A plain read/write value with no validation or redraw; nothing in this class sets it
        /// apart from this setter.
        /// </summary>
        public int LastCandleWidth
        {
            get
            {
                return _lastCandleWidth;
            }
            set
            {
                _lastCandleWidth = value;
            }
        }
        public Line ZeroLine
        {
            get
            {
                return _zeroLine;
            }
        }

        public Style ZeroLineStyle
        {
            get
            {
                return (Style)GetValue(ZeroLineStyleProperty);
            }

            set
            {
                SetValue(ZeroLineStyleProperty, value);
            }
        }

        public double VerticalBarSpacing
        {
            get
            {
                return (double)GetValue(VerticalBarSpacingProperty);
            }

            set
            {
                SetValue(VerticalBarSpacingProperty, value);
            }
        }

        public string TextFormatting
        {
            get
            {
                return (string)GetValue(TextFormattingProperty);
            }

            set
            {
                SetValue(TextFormattingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Text Font Size
        /// </summary>
        public float FontSize
        {
            get
            {
                return (float)GetValue(FontSizeProperty);
            }

            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Text Foreground color
        /// </summary>
        public Color Foreground
        {
            get
            {
                return (Color)GetValue(ForegroundProperty);
            }

            set
            {
                SetValue(ForegroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the relative width for every DataPoint of the series. 
        /// </summary>
        public double DataPointWidth
        {
            get
            {
                return (double)GetValue(DataPointWidthProperty);
            }

            set
            {
                SetValue(DataPointWidthProperty, value);
            }
        }

        /// <summary>
        /// Hard-codes DataPointWidthMode to Relative for this series. 
        /// </summary>
        DataPointWidthMode IBarRenderableSeries.DataPointWidthMode
        {
            get { return DataPointWidthMode.Relative; }
        }

        /// <summary>
        /// Gets or sets the stroke color to apply to up candles
        /// </summary>
        public Color StrokeUp
        {
            get
            {
                return (Color)GetValue(StrokeUpProperty);
            }

            set
            {
                SetValue(StrokeUpProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the stroke color to apply to down candles
        /// </summary>
        public Color StrokeDown
        {
            get
            {
                return (Color)GetValue(StrokeDownProperty);
            }

            set
            {
                SetValue(StrokeDownProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the fill brush to apply to up candles
        /// </summary>
        public Brush FillUp
        {
            get
            {
                return (Brush)GetValue(FillUpProperty);
            }

            set
            {
                SetValue(FillUpProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the fill brush to apply to down candles
        /// </summary>
        public Brush FillDown
        {
            get
            {
                return (Brush)GetValue(FillDownProperty);
            }

            set
            {
                SetValue(FillDownProperty, value);
            }
        }

        /// <summary>
        /// Drawing needs the base conditions plus something visible. That means either a stroke
        /// with positive thickness and at least one non-transparent stroke colour, or a non-null
        /// fill. Example: StrokeThickness 0 with both fills null returns false. A transparent but
        /// non-null brush still returns true.
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            return base.GetIsValidForDrawing() && ((StrokeThickness > 0 && (StrokeUp.A != 0 || StrokeDown.A != 0))
                                                   || FillUp != null || FillDown != null);
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets the YRange of the current DataSeries within the specified XRange, if provided, used for YAxis AutoRange
        /// </summary>
        /// <param name="xRange">The X-Visible range specified</param>
        /// <param name="getPositiveRange">True if we need the positive Range; false for negative range</param>
        /// <returns>YRange of the current DataSeries within the specified XRange</returns>
        public override IRange GetYRange(IRange xRange, bool getPositiveRange)
        {
            // Starts from the base data range for the visible X range and pads it afterwards.
            var yRange = base.GetYRange(xRange, getPositiveRange);

            // Without an axis there is no pixel mapping, so the unpadded base range, which may be
            // null, is returned as is.
            if (YAxis != null && yRange != null)
            {
                // The string is measured only to get the line height of text drawn at FontSize.
                var textSize = "TEST".Measure(FontSize);
                double yMaxToMove = textSize.Height;
                double yMinToMove = textSize.Height;
                // Works in pixel space and converts back to data values. Example on an axis whose
                // pixels grow downward: Max maps to pixel 50, text height is 16 and spacing is 2,
                // so the new top is pixel 32, a larger data value. Min moves 18 pixels down, which
                // is a smaller value. The padding in data units depends on the axis's current
                // mapping at the time of the call.
                var yRangeMaxCoord = this.YAxis.GetCoordinate(yRange.Max) - yMaxToMove - VerticalBarSpacing ;
                var yRangeMinCoord = this.YAxis.GetCoordinate(yRange.Min) + VerticalBarSpacing + yMinToMove;
                // Mutates the range returned by the base call in place, and that same object is
                // returned.
                yRange.SetMinMax(this.YAxis.GetDataValue(yRangeMinCoord).ToDouble(), this.YAxis.GetDataValue(yRangeMaxCoord).ToDouble());
            }

            return yRange;
        }

        protected override void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            // A null series is allowed so the series can be cleared. Any non-null series that is
            // not OHLC throws before the base handler runs.
            if (newDataSeries != null && !(newDataSeries is IOhlcDataSeries))
            {
                throw new InvalidOperationException(
                    string.Format("{0} does not support data of type {1}. Please use XyDataSeries as DataSeries",
                        GetType().Name, typeof(IOhlcDataSeries)));
            }

            // Reached only after the type check, so the base never receives a rejected series.
            base.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
        }
    }
}
