/*
 * Draws contour lines for a heatmap data series whose Z values form a uniform 2D grid. OnDraw
 * computes the screen rectangle from the series' X/Y extents and then picks one of two paths. The
 * line path traces each level with ContourTracer, caches the traced contours per level on the
 * series, and draws them with major or minor pens. The texture path flattens the grid into a
 * reused float array, uploads it to a float texture, and has the render context draw minor and
 * major contour passes from it. Both paths read the same grid orientation rules, taking vertical
 * charts and flipped axes into account.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using System.Threading.Tasks;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Draws the contour lines of a <see cref="FastUniformContourRenderableSeries"/>, either from a height texture or as line segments
    /// </summary>
    public class ContourSeriesDrawingProvider : BaseDrawingProvider<FastUniformContourRenderableSeries>
    {
        /// <summary>
        /// Minor and major ContourLine helpers hold the stroke, thickness and dash settings for the
        /// two pen kinds used by both drawing paths.
        /// </summary>
        private readonly ContourLine _minorLine;
        private readonly ContourLine _majorLine;
        private ITexture2D _heightTexture;
        protected int[] _colorData;
        protected float[] _heightData;
        /// <summary>
        /// Starts at -1 so the first ComputeHeightMap call always allocates the height array.
        /// </summary>
        protected int _lastArraySize = -1;
        public ContourSeriesDrawingProvider(FastUniformContourRenderableSeries renderableSeries) : base(renderableSeries)
        {
            // Each helper gets a style bound to a series property whose name comes from a string
            // resource lookup, and a default thickness of 1 (minor) or 2 (major).
            _minorLine = new ContourLine(renderableSeries);
            _majorLine = new ContourLine(renderableSeries);
            _minorLine.SetCurrentValue(ContourLine.StrokeThicknessProperty, 1.0);
            _majorLine.SetCurrentValue(ContourLine.StrokeThicknessProperty, 2.0);
            _minorLine.SetBinding(FrameworkElement.StyleProperty, new Binding(StringResources.GetString(7408)) { Source = renderableSeries });
            _majorLine.SetBinding(FrameworkElement.StyleProperty, new Binding(StringResources.GetString(7169)) { Source = renderableSeries });
        }
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var colorMap = RenderableSeries.ColorMap;
            if (colorMap != null)
            {
                var renderContextType = renderContext.GetType();
                var opacity = RenderableSeries.Opacity;
                // The colour map is initialised with the series opacity before any contour colour
                // is read from it.
                colorMap.InitializeColorMap(opacity);
            }

            var zValues = ((IArrayHeatmapDataSeries)RenderableSeries.DataSeries).GetZValuesAsDoubles();
            var isVertical = renderPassData.IsVerticalChart;
            // The grid's dimension 1 is its width on a horizontal chart and dimension 0 is its
            // width on a vertical one, because vertical charts swap the axes.
            var width = zValues.GetLength(isVertical ? 0 : 1);
            var height = zValues.GetLength(isVertical ? 1 : 0);

            var zRange = ContourStepExtensions.ComputeContourRange(RenderableSeries);

            var xStart = renderPassData.XCoordinateCalculator.GetCoordinate(RenderableSeries.DataSeries.XMin.ToDouble());
            var xEnd = renderPassData.XCoordinateCalculator.GetCoordinate(RenderableSeries.DataSeries.XMax.ToDouble());
            var yStart = renderPassData.YCoordinateCalculator.GetCoordinate(RenderableSeries.DataSeries.YMax.ToDouble());
            var yEnd = renderPassData.YCoordinateCalculator.GetCoordinate(RenderableSeries.DataSeries.YMin.ToDouble());

            // Min/Max put the corners in order whatever direction the axes run, so the rectangle
            // always has a non-negative size.
            var xMin = Math.Min(xStart, xEnd);
            var xMax = Math.Max(xStart, xEnd);
            var yMin = Math.Min(yStart, yEnd);
            var yMax = Math.Max(yStart, yEnd);

            // On vertical charts the rectangle's width is taken from the Y span and its height
            // from the X span.
            var rectWidth = isVertical ? yMax - yMin : xMax - xMin;
            var rectHeight = isVertical ? xMax - xMin : yMax - yMin;
            var rect = new Rect(xMin, yMin, rectWidth, rectHeight);

            // Line drawing is used when either line has a dash pattern, a colour map is set,
            // DrawingMode is Accurate, or the context is a hardware, software or fallback one.
            // Otherwise the height-texture path draws the contours.
            var useLines = !_majorLine.StrokeDashArray.IsNullOrEmpty()
                           || !_minorLine.StrokeDashArray.IsNullOrEmpty()
                           || RenderableSeries.ColorMap != null
                           || RenderableSeries.DrawingMode == DrawingMode.Accurate
                           || renderContext is IHardwareRenderContext
                           || renderContext is ISoftwareRenderContext
                           || renderContext is IFallbackRenderContext;
            if (useLines)
            {
                // The grid height is passed as rows, the width as columns, and yMax as the screen
                // offset for projection.
                DrawLineContours(renderContext, renderPassData, rect, height, width, yMax, zRange);
                return;
            }
            DrawTextureContours(renderContext, renderPassData, rect, height, width, zRange);
        }

        private void DrawTextureContours(IRenderContext2D renderContext, IRenderPassData renderPassData, Rect rect, int height, int width, ContourZRange zRange)
        {
            var isVertical = renderPassData.IsVerticalChart;
            var xFlipped = renderPassData.XCoordinateCalculator.HasFlippedCoordinates;
            var yFlipped = renderPassData.YCoordinateCalculator.HasFlippedCoordinates;
            var zValues = ((IArrayHeatmapDataSeries)RenderableSeries.DataSeries).GetZValuesAsDoubles();

            // The texture is rebuilt when it is missing, when the grid size has changed, or when
            // it is not compatible with the current render context.
            var recreateTexture = _heightTexture == null
                                  || _heightTexture.Width != width
                                  || _heightTexture.Height != height
                                  || !renderContext.IsCompatibleType<ITexture2D>(_heightTexture);

            // The height data is refilled on every frame, even when the existing texture is kept.
            ComputeHeightMap(height, width, zValues, isVertical, xFlipped, yFlipped);
            _heightTexture = ResourceHelper.RecreateIf<ITexture2D>(_heightTexture, recreateTexture, () =>
            {
                _heightTexture.SafeDispose();
                return CreateTexture(renderContext, width, height);
            });
            _heightTexture.SetFloatData(_heightData);

            // When ZMin is zero within float epsilon, an offset of 0.5 is passed; otherwise the
            // offset is 0.
            float offset = Math.Abs(zRange.ZMin) < float.Epsilon ? 0.5f : 0f;
            // The minor pass, spaced by MaxZStep, runs only when MinorsPerMajor is positive. It is
            // drawn before the major pass, which uses ZStepSize, so major lines are drawn on top.
            if (RenderableSeries.MinorsPerMajor > 0)
            {
                renderContext.DrawHeightTextureContours(null, _heightTexture, rect, _minorLine.Stroke ?? RenderableSeries.Stroke, (float)_minorLine.StrokeThickness, (float)zRange.MaxZStep, offset, (float)zRange.ZMin, (float)zRange.ZMax);
            }
            renderContext.DrawHeightTextureContours(null, _heightTexture, rect, _majorLine.Stroke ?? RenderableSeries.Stroke, (float)_majorLine.StrokeThickness, (float)zRange.ZStepSize, offset, (float)zRange.ZMin, (float)zRange.ZMax);
        }

        private void DrawLineContours(IRenderContext2D renderContext, IRenderPassData renderPassData, Rect rect, int rows, int columns, double screenOffset, ContourZRange zRange)
        {
            var isVertical = renderPassData.IsVerticalChart;
            var xFlipped = renderPassData.XCoordinateCalculator.HasFlippedCoordinates;
            var yFlipped = renderPassData.YCoordinateCalculator.HasFlippedCoordinates;
            var zValues = ((IArrayHeatmapDataSeries)RenderableSeries.DataSeries).GetZValuesAsDoubles();

            // Both pen caches are disposed when drawing ends, so pens from them must not be kept
            // past this method.
            using (var majorPens = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, (float)_majorLine.StrokeThickness, RenderableSeries.Opacity, _majorLine.StrokeDashArray))
            {
                using (var minorPens = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, (float)_minorLine.StrokeThickness, RenderableSeries.Opacity, _minorLine.StrokeDashArray))
                {
                    // Cell size is the rectangle size divided by the grid count; for example, 400
                    // px across 100 columns gives 4 px per cell.
                    var cellHeight = rect.Height / rows;
                    var cellWidth = rect.Width / columns;
                    var useParallel = RenderableSeries.GetParentSurface().EnableMultiThreadedRendering;
                    var tracer = new ContourTracer(zValues) { UseParallel = useParallel };

                    var index = 0;
                    var zMin = zRange.ZMin;
                    var zMax = zRange.ZMax;
                    var step = zRange.MaxZStep;
                    var level = zMin;

                    // Levels run from zMin in steps of MaxZStep and stop before zMax, so zMax
                    // itself is never drawn. A ZStep of zero or less counts as unset, so the step
                    // is positive whenever zMin < zMax.
                    while (level < zMax)
                    {
                        var majorPen = majorPens.GetPen(GetContourColor(index, zMin, step, _majorLine));
                        var minorPen = minorPens.GetPen(GetContourColor(index, zMin, step, _minorLine));
                        // Every (MinorsPerMajor + 1)th level is major. With MinorsPerMajor = 4,
                        // indices 0, 5 and 10 are major. With 0, every level is major.
                        var pen = (RenderableSeries.MinorsPerMajor == 0 || index % (RenderableSeries.MinorsPerMajor + 1) == 0) ? majorPen : minorPen;

                        // A level at zero is traced at 0.5, but the cache key stays the unshifted
                        // level.
                        var levelOffset = Math.Abs(level) < float.Epsilon ? 0.5f : 0f;
                        // Levels already in the series' ContourCache are reused without tracing
                        // again. The cache is keyed by the exact double level value.
                        if (!RenderableSeries.ContourCache.ContainsKey(level))
                        {
                            RenderableSeries.ContourCache[level] = tracer.ExtractContours(level + levelOffset, false);
                        }

                        var contours = RenderableSeries.ContourCache[level];
                        foreach (var points in tracer.ProjectToScreen(contours, rect, screenOffset, cellWidth, cellHeight, xFlipped, yFlipped, isVertical))
                        {
                            renderContext.DrawLines(pen, points);
                        }

                        level += step;
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Colour precedence is the line's own Stroke first, then a colour map with at least one
        /// gradient stop, and finally the series Stroke.
        /// </summary>
        private System.Windows.Media.Color GetContourColor(int index, double zMin, double step, ContourLine contourLine)
        {
            System.Windows.Media.Color? stroke = contourLine.Stroke;
            if (stroke.HasValue)
            {
                return stroke.Value;
            }

            var color = this.RenderableSeries.Stroke;
            if (this.RenderableSeries.ColorMap != null && this.RenderableSeries.ColorMap.GradientStops.Count > 0)
            {
                if (this.RenderableSeries.ColorMapMode == ColorPaletteMode.AlternateColors)
                {
                    // In AlternateColors mode the gradient stops are cycled by level index: with 3 stops,
                    // level 4 takes stop 1.
                    color = this.RenderableSeries.ColorMap.GradientStops[index % this.RenderableSeries.ColorMap.GradientStops.Count].Color;
                }
                else
                {
                    // This is the level's Z value. For example, zMin 10, step 2.5 and index 4 give
                    // 20, and the colour map is sampled there.
                    var value = index * step + zMin;
                    color = this.RenderableSeries.ColorMap.GetColor(value).ToColor();
                }
            }
            return color;
        }
        private ITexture2D CreateTexture(IRenderContext2D renderContext, int width, int height)
        {
            // Float format holds the raw heights written by ComputeHeightMap.
            return renderContext.CreateTexture(width, height, TextureFormats.Float);
        }
        /// <summary>
        /// The array is row-major, with texel (h, w) at h * textureWidth + w. It is reallocated
        /// only when the texel count changes. Horizontal charts read Z row textureHeight-1-h unless
        /// Y is flipped, so with height 3, texture row 0 reads Z row 2. Columns are reversed only
        /// when X is flipped. Vertical charts swap which Z index each texture axis drives.
        /// </summary>
        protected virtual void ComputeHeightMap(int textureHeight, int textureWidth, double[,] zValues,
            bool isVertical, bool xFlipped, bool yFlipped)
        {
            var arrayLength = textureWidth * textureHeight;
            this._heightData = ResourceHelper.RecreateIf<float[]>(this._heightData, arrayLength != this._lastArraySize, () =>
            {
                return new float[arrayLength];
            });
            this._lastArraySize = arrayLength;

            Action<int> fillRow = h =>
            {
                for (var w = 0; w < textureWidth; w++)
                {
                    double value;
                    if (isVertical)
                    {
                        value = zValues[!yFlipped ? textureWidth - 1 - w : w, xFlipped ? textureHeight - h - 1 : h];
                    }
                    else
                    {
                        value = zValues[!yFlipped ? textureHeight - 1 - h : h, xFlipped ? textureWidth - w - 1 : w];
                    }

                    if (!double.IsNaN(value))
                    {
                        this._heightData[h * textureWidth + w] = (float)value;
                    }
                    else
                    {
                        // NaN grid cells are written as -1.
                        this._heightData[h * textureWidth + w] = -1f;
                    }
                }
            };

            // Each row writes only its own slice of the array, so rows can be filled in parallel
            // when the surface enables multithreaded rendering.
            if (this.RenderableSeries.GetParentSurface().EnableMultiThreadedRendering)
            {
                Parallel.For(0, textureHeight, fillRow);
                return;
            }

            for (var h = 0; h < textureHeight; h++)
            {
                fillRow(h);
            }
        }
    }
}
