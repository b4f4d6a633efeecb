/*
 * Helpers for renderable series: an attached Style that keeps the values a series had before a
 * style was pushed onto it, an IsDigitalLine check across three series types, and the stroke and
 * fill lookup at a hit-test point. A last helper finds a typed child inside a point marker built
 * from a template. Only ApplyStyleToSeries writes the attached property, through SetSeriesStyle;
 * the other methods share no state.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SciChart.Core.Extensions;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Common.Extensions
{
    /// <summary>
    /// Contains extensions methods and attached properties for RenderableSeries
    /// </summary>
    public static partial class RenderableSeriesExtension
    {
        /// <summary>
        /// Registered with no change callback; it holds the snapshot of earlier values built by
        /// ApplyStyleToSeries, not the style that was applied.
        /// </summary>
        internal static readonly DependencyProperty SeriesStyleProperty = DependencyProperty.RegisterAttached(StringResources.GetString(231705), typeof(Style), typeof(RenderableSeriesExtension), new PropertyMetadata((PropertyChangedCallback)null));

        internal static Style GetSeriesStyle(DependencyObject element)
        {
            return (Style)element.GetValue(SeriesStyleProperty);
        }

        internal static void SetSeriesStyle(DependencyObject element, Style value)
        {
            element.SetValue(SeriesStyleProperty, value);
        }

        /// <summary>
        /// Only plain Setter entries are handled, since OfType skips other setter kinds. Each
        /// property is read before it is overwritten, so the saved Style can be passed back to this
        /// method to restore the earlier values. SetCurrentValue changes the effective value
        /// without replacing the value source, so existing bindings on the series are kept.
        /// </summary>
        internal static void ApplyStyleToSeries(this BaseRenderableSeries series, Style style)
        {
            // A null style leaves both the series and any earlier snapshot unchanged.
            if (style == null)
            {
                return;
            }
            Style previousValuesStyle = new Style() { TargetType = typeof(BaseRenderableSeries) };
            foreach (Setter setter in style.Setters.OfType<Setter>())
            {
                DependencyProperty property = setter.Property;
                object previousValue = series.GetValue(property);
                previousValuesStyle.Setters.Add(new Setter(property, previousValue));
                series.SetCurrentValue(property, setter.Value);
            }
            // Each call replaces the previous snapshot. For example, with Stroke Red and a style
            // setting Stroke Blue, the series shows Blue and the snapshot holds Stroke Red.
            SetSeriesStyle(series, previousValuesStyle);
        }

        internal static bool HasDigitalLine(this IRenderableSeries series)
        {
            FastLineRenderableSeries lineSeries = series as FastLineRenderableSeries;
            if (lineSeries != null && lineSeries.IsDigitalLine)
            {
                return true;
            }
            FastMountainRenderableSeries mountainSeries = series as FastMountainRenderableSeries;
            if (mountainSeries != null && mountainSeries.IsDigitalLine)
            {
                return true;
            }
            // A band series returns its own flag directly; any series not of the three checked
            // types gives false.
            FastBandRenderableSeries bandSeries = series as FastBandRenderableSeries;
            if (bandSeries != null)
            {
                return bandSeries.IsDigitalLine;
            }
            return false;
        }

        /// <summary>
        /// Returns the stroke colour and a fill brush for one hit point; defaultStroke, when given,
        /// replaces the series Stroke as the starting colour. An empty hit test returns that colour
        /// with a solid brush of it.
        /// </summary>
        public static Tuple<Color, Brush> GetSeriesColorAtPoint(this IRenderableSeries rSeries, HitTestInfo hitTestInfo, Color? defaultStroke = default)
        {
            Color serColor = defaultStroke.HasValue ? defaultStroke.GetValueOrDefault() : rSeries.Stroke;
            Brush backColor = null;
            if (!hitTestInfo.IsEmpty())
            {
                FastCandlestickRenderableSeries candleSeries = rSeries as FastCandlestickRenderableSeries;
                FastOhlcRenderableSeries ohlcSeries = rSeries as FastOhlcRenderableSeries;
                if (candleSeries != null || ohlcSeries != null)
                {
                    Color strokeUp = candleSeries != null ? candleSeries.StrokeUp : ohlcSeries.StrokeUp;
                    Color strokeDown = candleSeries != null ? candleSeries.StrokeDown : ohlcSeries.StrokeDown;
                    // CompareTo >= 0 picks StrokeUp, so a flat bar (open 10, close 10) counts as
                    // up.
                    serColor = hitTestInfo.CloseValue.CompareTo(hitTestInfo.OpenValue) >= 0 ? strokeUp : strokeDown;
                }

                IStrokePaletteProvider strokePaletteProvider = rSeries.PaletteProvider as IStrokePaletteProvider;
                if (strokePaletteProvider != null)
                {
                    Color? overrideColor = strokePaletteProvider.OverrideStrokeColor(rSeries, hitTestInfo.DataSeriesIndex, hitTestInfo.Metadata);
                    // A null override keeps the colour chosen so far, including the up or down
                    // choice.
                    serColor = overrideColor.GetValueOrDefault(serColor);
                }
                IFillPaletteProvider fillPaletteProvider = rSeries.PaletteProvider as IFillPaletteProvider;
                if (fillPaletteProvider != null)
                {
                    backColor = fillPaletteProvider.OverrideFillBrush(rSeries, hitTestInfo.DataSeriesIndex, hitTestInfo.Metadata);
                }
            }
            // With no fill override, the brush is a solid brush of the final stroke colour, so a
            // palette stroke override also tints the fill.
            Brush realBackColor = backColor;
            if (backColor == null)
            {
                realBackColor = new SolidColorBrush(serColor);
            }
            backColor = realBackColor;
            return new Tuple<Color, Brush>(serColor, backColor);
        }

        /// <summary>
        /// Builds a new marker from the template and data context on each call and returns the
        /// first visual child of type T. When no T is found, an InvalidOperationException naming T
        /// is thrown, so the method never returns null.
        /// </summary>
        internal static T FindMarkerTemplateChild<T>(this IRenderableSeriesBase series, ControlTemplate template, object dataContext) where T : DependencyObject
        {
            string msg = StringResources.GetString(231902);
            ArgumentGuard.NotNull(template, msg);
            T child = default(T);
            if (template != null)
            {
                child = DependencyObjectExtensions.FindVisualChild<T>(PointMarker.CreateFromTemplate(template, dataContext));
            }
            if (child == null)
            {
                throw new InvalidOperationException(string.Format(StringResources.GetString(231905), typeof(T)));
            }
            return child;
        }
    }
}
