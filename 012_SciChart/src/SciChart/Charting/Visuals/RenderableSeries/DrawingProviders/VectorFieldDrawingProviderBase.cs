using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public abstract class VectorFieldDrawingProviderBase : BaseDrawingProvider<VectorFieldRenderableSeries>
    {
        protected int[] _drawIndices;
        protected int _drawCount;

        public ArraySegment<int> GetVisibleIndices()
        {
            // Before any indices are gathered, an empty default segment is returned instead of
            // wrapping a null array.
            if (_drawIndices == null)
                return default(ArraySegment<int>);
            return new ArraySegment<int>(_drawIndices, 0, _drawCount);
        }

        // Pen and brush caches, keyed by color. They are cleared at the start of a render
        // pass when the renderer or the series drawing settings have changed.
        private readonly Dictionary<PenCacheKey, IPen2D> _penCache = new Dictionary<PenCacheKey, IPen2D>();
        private readonly Dictionary<System.Windows.Media.Color, IBrush2D> _brushCache = new Dictionary<System.Windows.Media.Color, IBrush2D>();

        // Renderer type and series settings seen in the last render pass.
        private Type _lastRendererType;
        private bool _lastAntiAliasing;
        private int _lastStrokeThickness;
        private double _lastOpacity;

        protected VectorFieldDrawingProviderBase(VectorFieldRenderableSeries renderableSeries) : base(renderableSeries)
        {
        }

        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            var series = RenderableSeries;
            var rendererType = renderContext.GetType();

            // The caches are keyed by colour, so any change to the renderer or to settings baked
            // into pens and brushes must empty them; otherwise objects built for the old settings
            // or renderer would be reused.
            if (_lastRendererType != rendererType
                || _lastAntiAliasing != series.AntiAliasing
                || _lastStrokeThickness != series.StrokeThickness
                || _lastOpacity != series.Opacity)
            {
                // Cleared before the last-seen values are updated, so a pass with changed settings
                // never serves a stale pen or brush.
                ClearCaches();
                _lastRendererType = rendererType;
                _lastAntiAliasing = series.AntiAliasing;
                _lastStrokeThickness = series.StrokeThickness;
                _lastOpacity = series.Opacity;
            }

            var palette = series.ColorMap;
            if (palette == null)
                return;
            // The colour map's lookup table follows the current opacity, even when the caches are
            // kept; it is rebuilt only when the opacity or the palette changed.
            palette.InitializeColorMap(RenderableSeries.Opacity);
        }

        internal void ClearCaches()
        {
            // Cached pens and brushes are disposed before being dropped, as they may hold renderer
            // resources.
            foreach (var pen in _penCache.Values)
            {
                pen.SafeDispose();
            }
            _penCache.Clear();

            foreach (var brush in _brushCache.Values)
            {
                brush.SafeDispose();
            }
            _brushCache.Clear();
        }

        protected IPen2D GetOrCreatePen(IRenderContext2D renderContext, Color color)
        {
            // The key includes the stroke settings as well as the colour, so a pen made with other
            // settings does not match.
            var key = new PenCacheKey(color, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null);
            if (!_penCache.TryGetValue(key, out var pen))
            {
                float penThickness;
                // Vx renderers get their pen thickness adjusted through StrokeHelper for
                // anti-aliasing; other renderers use StrokeThickness unchanged.
                if (renderContext is IVxRenderContext vxContext)
                {
                    penThickness = StrokeHelper.CalculateTransformedThickness(vxContext, RenderableSeries.AntiAliasing, false, RenderableSeries.StrokeThickness);
                }
                else
                {
                    penThickness = RenderableSeries.StrokeThickness;
                }
                pen = renderContext.CreatePen(color, RenderableSeries.AntiAliasing, penThickness, RenderableSeries.Opacity, null, PenLineCap.Round);
                _penCache[key] = pen;
            }
            return pen;
        }

        protected IBrush2D GetOrCreateBrush(IRenderContext2D renderContext, Color color)
        {
            if (!_brushCache.TryGetValue(color, out var brush))
            {
                brush = renderContext.CreateBrush(color, RenderableSeries.Opacity, null);
                _brushCache[color] = brush;
            }
            return brush;
        }

        // Resolves the end point of an arrow in screen pixels given its data position, the
        // data vector, its start point in pixels and the active vector-length mode.
        internal static void ComputeVectorEndpoints(double xValue, double yValue, double dx, double dy,
            double displayMag, double x1, double y1,
            ICoordinateCalculator<double> xCalc, ICoordinateCalculator<double> yCalc,
            VectorLengthMode vectorLengthMode, double scaleFactor, double fixedPixelLength,
            out double x2, out double y2)
        {
            switch (vectorLengthMode)
            {
                case VectorLengthMode.DataUnits:
                    x2 = xCalc.GetCoordinate(xValue + dx);
                    y2 = yCalc.GetCoordinate(yValue + dy);
                    break;
                default:
                {
                    var tipX = xCalc.GetCoordinate(xValue + dx);
                    var tipY = yCalc.GetCoordinate(yValue + dy);

                    var diffX = tipX - x1;
                    var diffY = tipY - y1;
                    var diffLen = Math.Sqrt(diffX * diffX + diffY * diffY);
                    // A vector whose tip lands on its start pixel has no direction to normalise,
                    // so the arrow collapses to a point instead of dividing by zero.
                    if (diffLen < double.Epsilon)
                    {
                        x2 = x1;
                        y2 = y1;
                        return;
                    }

                    diffX /= diffLen;
                    diffY /= diffLen;
                    // Any mode other than DataUnits keeps only the screen direction of the
                    // vector and sets its length here: FixedPixels uses fixedPixelLength, any
                    // other mode uses displayMag * scaleFactor. For example, displayMag 2 and
                    // scaleFactor 15 give a 30 px arrow.
                    var pixelLen = vectorLengthMode == VectorLengthMode.FixedPixels
                        ? fixedPixelLength
                        : displayMag * scaleFactor;
                    x2 = x1 + diffX * pixelLen;
                    y2 = y1 + diffY * pixelLen;
                    break;
                }
            }
        }

        // Computes the two arrow-head wing endpoints given the arrow direction and its squared
        // length, the arrow tip, the head length and the half-width of the wings. The wings are
        // perpendicular to the arrow direction.
        protected static void ComputeArrowHead(double dx, double dy, double lenSq, double headLength,
            double arrowHalfWidth, double tipX, double tipY,
            out double ax1, out double ay1, out double ax2, out double ay2)
        {
            // lenSq must be greater than zero; a zero length gives an infinite inverse and NaN
            // wing points, so callers must skip degenerate arrows before calling.
            var invLen = 1.0 / Math.Sqrt(lenSq);
            var ux = dx * invLen;
            var uy = dy * invLen;
            // Perpendicular in screen space: (-uy, ux)
            var px = -uy;
            var py = ux;
            // The wing base sits headLength back from the tip along the arrow. For a unit
            // direction (1, 0), tip (100, 50), head length 8 and half-width 4, the wings are (92,
            // 54) and (92, 46).
            var baseX = tipX - ux * headLength;
            var baseY = tipY - uy * headLength;

            ax1 = baseX + px * arrowHalfWidth;
            ay1 = baseY + py * arrowHalfWidth;
            ax2 = baseX - px * arrowHalfWidth;
            ay2 = baseY - py * arrowHalfWidth;
        }

        // Resolves the per-arrow color based on the active color mode and the optional palette provider.
        // displayMag is used when colorMode == ByMagnitude.
        // dataDx/dataDy are the raw vector components - used when colorMode == ByDirection.
        protected static Color ResolveColor(VectorFieldRenderableSeries series,
            VectorColorMode colorMode, HeatmapColorPalette colorMap, IStrokePaletteProvider strokePalette,
            int index, double dataDx, double dataDy, double displayMag, IPointMetadata metadata)
        {
            // A palette override wins over both colour modes; when it returns no value, the colour
            // falls through to the colour map or the series stroke.
            if (strokePalette != null)
            {
                var overrideColor = strokePalette.OverrideStrokeColor(series, index, metadata);
                if (overrideColor.HasValue)
                    return overrideColor.Value;
            }

            if (colorMap == null)
                return series.Stroke;

            if (colorMode == VectorColorMode.ByMagnitude)
            {
                return colorMap.GetColor(displayMag).ToColor();
            }

            if (colorMode == VectorColorMode.ByDirection)
            {
                // atan2(dy, dx) in [-pi, pi] -> [0, 2pi] for the palette.
                var angle = Math.Atan2(dataDy, dataDx);
                // Atan2 returns [-pi, pi]; adding 2pi to negative angles maps them to [0, 2pi), so
                // the vector (0, -1) gets 3pi/2 rather than -pi/2.
                if (angle < 0)
                    angle += 2.0 * Math.PI;
                return colorMap.GetColor(angle).ToColor();
            }

            return series.Stroke;
        }

        protected static void EnsureCapacity<T>(ref T[] arr, int required)
        {
            // Reallocates only when the array is missing or too short, so a larger array is
            // reused. A new array does not keep the old contents.
            if (arr == null || arr.Length < required)
                arr = new T[required];
        }
    }
}
