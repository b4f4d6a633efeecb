/*
 * Draws a stripe series, where each point is a band running from its X value to its X1 value and
 * across the series' whole Y range, from GetYRange().Min to GetYRange().Max. OnBeginRenderPass
 * runs first: it drops the cached pen and brush when the series settings or the render context
 * type have changed, and it copies the label font settings. OnDraw returns early when the Y span
 * lies entirely off-screen. Otherwise it uses DrawNative, which fills native vertex batches, when
 * the context is an IVxRenderContext that is also an IVerticesBuffer and the pass supports native
 * coordinate calculators; if not, it runs a managed loop of boxes and thin lines. Both paths apply
 * palette overrides per point through stripeSeries.Indexes. Both can also centre either templated
 * content (DrawControl) or label text (DrawTextOnBar) inside each stripe that is large enough.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing;
using SciChart.Drawing.Common;
using SciChart.Drawing.Extensions;
using SciChart.Drawing.VisualXcceleratorRasterizer;
using ColorExtensions = SciChart.Drawing.VisualXcceleratorRasterizer.ColorExtensions;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Warning!!! This API is subject to change in future! Use at your own risk
    /// </summary>
    public class StripeSeriesDrawingProvider : BaseDrawingProvider<FastStripeRenderableSeries>
    {
        /// <summary>
        /// Pen for the native path. It is created lazily in DrawNative and is cleared in
        /// OnBeginRenderPass when the stroke settings in _penKey change or the render context type
        /// changes.
        /// </summary>
        private IPen2D _pen2D;
        /// <summary>
        /// Value snapshot of the stroke settings that _pen2D was built from, compared at each
        /// render pass.
        /// </summary>
        private PenCacheKey _penKey;

        /// <summary>
        /// Brush for the native path, created lazily in DrawNative and cleared in OnBeginRenderPass
        /// on the same kind of change as the pen.
        /// </summary>
        private IBrush2D _brush2D;
        /// <summary>
        /// Value snapshot of Fill and Opacity that _brush2D was built from.
        /// </summary>
        private BrushKey _brushKey;

        /// <summary>
        /// Label font settings are copied from the series at the start of each render pass, and
        /// DrawTextOnBar uses them both to measure and to draw.
        /// </summary>
        private float _labelFontSize;
        private FontFamily _fontFamily;
        private Color _labelColor;
        private FontWeight _fontWeigth;
        private FontStyle _fontStyle;
        /// <summary>
        /// Holds the array returned by GetVertexArray for copies of batch vertices, and is passed
        /// back on the next call.
        /// </summary>
        private XyColumnVertex[] _labelVertices;

        /// <summary>
        /// Draws in batches because the vertex buffer may lock fewer vertices than requested:
        /// m_uiVertexCount sets the batch size, and start advances by that amount. For example,
        /// with 10,000 points and 4,096 vertices per lock, the batches cover 0–4095, 4096–8191 and
        /// 8192–9999.
        /// </summary>
        private void DrawNative(IVxRenderContext targetContext, IRenderPassData renderPassData, StripePointSeries stripeSeries)
        {
            var strokePaletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
            var fillPaletteProvider = RenderableSeries.PaletteProvider as IFillPaletteProvider;
            var labelProvider = RenderableSeries.PointLabelProvider;

            // OnDraw only calls this method with a context that is also a vertex buffer, so this
            // return is a guard.
            var verticesBuffer = targetContext as IVerticesBuffer;
            if (verticesBuffer == null)
            {
                return;
            }
            int strokeSize = RenderableSeries.StrokeThickness;
            // StrokeHelper combines the thickness with the series AntiAliasing setting to decide
            // whether the pen is anti-aliased.
            bool antiAliasing = StrokeHelper.IsAntiAliased(strokeSize, RenderableSeries.AntiAliasing);
            if (strokeSize > 0)
            {
                // The pen is only created here when it is null, so it is OnBeginRenderPass
                // clearing it that makes new stroke settings take effect.
                if (_pen2D == null)
                {
                    _pen2D = targetContext.CreatePen(RenderableSeries.Stroke, antiAliasing, strokeSize, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray, PenLineCap.Round);
                }
            }
            else
            {
                // we should provide some pen even if a user doesn't specify StrokeThickness, such pen will be rendered with thickness equal to 1
                var penColor = RenderableSeries.Stroke;
                if (RenderableSeries.StrokeThickness <= 0)
                {
                    // With no stroke thickness, the 1px fallback pen takes the fill colour if that
                    // colour is not fully transparent, so the edges match the fill; otherwise it
                    // keeps Stroke.
                    var fillColor = RenderableSeries.Fill.ExtractColor();
                    penColor = fillColor.A > 0 ? fillColor : penColor;
                }

                if (_pen2D == null)
                {
                    _pen2D = targetContext.CreatePen(penColor, false, 1, RenderableSeries.Opacity, null, PenLineCap.Round);
                }
            }

            if (_brush2D == null)
            {
                _brush2D = targetContext.CreateBrush(RenderableSeries.Fill, RenderableSeries.Opacity, TextureMappingMode.PerPrimitive);
            }

            // Even a reused brush is refreshed with the current Fill and Opacity on every draw.
            targetContext.UpdateBrush(_brush2D, RenderableSeries.Fill, RenderableSeries.Opacity);

            int pointsCount = stripeSeries.Count;
            // Every stripe shares one Y extent. The series Y range minimum and maximum become
            // m_fYLine and m_fY1Line, and they are passed with the native calculators.
            var yRange = stripeSeries.GetYRange();
            var xValues = stripeSeries.XValues.Items;
            // X1Values supply each stripe's second edge; the local is named y1Values but holds X1
            // data.
            var y1Values = stripeSeries.X1Values.Items;

            var yLine = (float)yRange.Min;
            var y1Line = (float)yRange.Max;

            int start = 0;
            int toDraw = pointsCount;

            // The args object and both native calculators are disposed when drawing ends.
            using (var stripeSeriesVertexProcessorArgs = new BRATETORStripeVertexProcessorArgs())
            using (var xCoordinateCalculator = renderPassData.XCoordinateCalculator.ToNativeCalculator(eAxisType.X, stripeSeries.OriginalXType))
            using (var yCoordinateCalculator = renderPassData.YCoordinateCalculator.ToNativeCalculator(eAxisType.Y, stripeSeries.OriginalYType))
            {
                ArgumentGuard.NotNull(xCoordinateCalculator, nameof(xCoordinateCalculator));
                ArgumentGuard.NotNull(yCoordinateCalculator, nameof(yCoordinateCalculator));

                stripeSeriesVertexProcessorArgs.m_fYLine = yLine;
                stripeSeriesVertexProcessorArgs.m_fY1Line = y1Line;
                // A vertical chart is detected from the X calculator not being a horizontal-axis
                // calculator.
                stripeSeriesVertexProcessorArgs.m_bIsVerticalChart = !renderPassData.XCoordinateCalculator.IsHorizontalAxisCalculator;
                stripeSeriesVertexProcessorArgs.m_pXCalc = xCoordinateCalculator;
                stripeSeriesVertexProcessorArgs.m_pYCalc = yCoordinateCalculator;
                stripeSeriesVertexProcessorArgs.m_bForceShaderMethod = false;

                if (labelProvider != null)
                {
                    // OnBeginSeriesDraw runs once, before any GetLabelText call in the batches
                    // below.
                    labelProvider.OnBeginSeriesDraw(RenderableSeries);
                }

                IStripeContentViewModel stripeContentViewModel = null;
                TemplatableControl stripeContentControl = null;

                // With a template, one control and one view model are shared by all stripes, and
                // DrawStripeContent reassigns the content for each stripe.
                if (RenderableSeries.StripeContentTemplate != null)
                {
                    stripeContentControl = CreateControlFromTemplate(RenderableSeries.StripeContentTemplate);
                    stripeContentViewModel = new StripeContentViewModel() { RenderableSeries = RenderableSeries };
                }

                while (toDraw > 0)
                {
                    var mappedVerticesData = verticesBuffer.LockColumnVertices((uint)toDraw);
                    var vertexCount = (int)mappedVerticesData.m_uiVertexCount;
                    var pVertices = mappedVerticesData.GetPointer();

                    stripeSeriesVertexProcessorArgs.m_iCount = vertexCount;
                    stripeSeriesVertexProcessorArgs.m_iStartOffset = start;
                    XyColumnVertex[] labelVertices = null;

                    // ProcessStripeVertex writes the vertices for the window (m_iStartOffset,
                    // m_iCount) into the locked memory and returns the transform that
                    // DrawColumnsBatch needs.
                    using (BRATETORVertexTransform xyVtxTransform = BRATETORStripeVertexProcessor.ProcessStripeVertex(xValues, y1Values, pVertices, stripeSeriesVertexProcessorArgs))
                    {
                        if (strokePaletteProvider != null || fillPaletteProvider != null)
                        {
                            // Colour overrides are written into the locked vertices before
                            // unlocking, so the batch draws with per-stripe colours.
                            OverrideStripeVertexColors(pVertices, start, vertexCount, stripeSeries, strokePaletteProvider, fillPaletteProvider);
                        }

                        // Labels and templated content are drawn after the batch, when the mapped
                        // vertices may no longer be read, so they take a copy made while locked.
                        if (!stripeSeries.IsRawPoints && (stripeContentViewModel != null || labelProvider != null))
                        {
                            // Raw point series skip this copy, because labels and content are
                            // never drawn for them.
                            labelVertices = _labelVertices = GetVertexArray(_labelVertices, vertexCount);
                            unsafe
                            {
                                for (int i = 0; i < vertexCount; i++)
                                {
                                    labelVertices[i] = ((XyColumnVertex*)pVertices)[i];
                                }
                            }
                        }

                        // The buffer is unlocked before the batch is drawn; pVertices must not be
                        // read after this point.
                        verticesBuffer.UnlockColumnVertices();
                        targetContext.DrawColumnsBatch(null, vertexCount, _pen2D, _brush2D, xyVtxTransform);
                    }

                    // Templated content takes precedence over point labels; a stripe gets one or
                    // the other, never both.
                    if (!stripeSeries.IsRawPoints)
                    {
                        if (stripeContentViewModel != null)
                        {
                            DrawStripeContent(targetContext, stripeContentViewModel, stripeContentControl, start, vertexCount, labelVertices, stripeSeries, stripeSeriesVertexProcessorArgs.m_bIsVerticalChart);
                        }
                        else if (RenderableSeries.PointLabelProvider != null)
                        {
                            DrawPointLabels(targetContext, start, vertexCount, labelVertices, stripeSeries, stripeSeriesVertexProcessorArgs.m_bIsVerticalChart);
                        }
                    }

                    // The remaining count and the absolute start offset both move by the number of
                    // vertices actually processed.
                    toDraw -= vertexCount;
                    start += vertexCount;
                }
            }
        }

        /// <summary>
        /// Here i is an absolute point position, used for Indexes, while the vertices array starts
        /// at zero for the batch, so it is read at i minus the batch start. A vertex X is the
        /// stripe centre: X = 100 with Width = 40 gives a box from 80 to 120.
        /// </summary>
        private void DrawStripeContent(
            IRenderContext2D targetContext,
            IStripeContentViewModel viewModel, 
            TemplatableControl control, 
            int verticesBatchStartIndex, 
            int verticesBatchSize, 
            XyColumnVertex[] vertices, 
            StripePointSeries stripeSeries,
            bool isVerticalChart)
        {
            var labelProvider = RenderableSeries.PointLabelProvider;
            var labelMinWidth = (float)RenderableSeries.LabelMinWidth;

            bool hasMetadata = RenderableSeries.DataSeries.HasMetadata;
            var metadataCollection = RenderableSeries.DataSeries.Metadata;
            var viewportSize = targetContext.ViewportSize.Width;
                    
            for (int i = verticesBatchStartIndex; i < verticesBatchStartIndex + verticesBatchSize; i++)
            {
                var vertex = vertices[i - verticesBatchStartIndex];

                var x = vertex.X - vertex.Width / 2f;
                var y = vertex.Y;

                var w = vertex.Width;
                var h = vertex.Height;

                // On vertical charts the axes are swapped, so x, y, w and h end up in screen
                // orientation.
                if (isVerticalChart)
                {
                    ValueSwapper.Swap(ref x, ref y);
                    ValueSwapper.Swap(ref h, ref w);
                }

                // A stripe is skipped if its X is NaN, if either side is not larger than
                // LabelMinWidth, or if it lies entirely outside [0, viewport width).
                if (!ValueSwapper.IsNaN(x) && w > labelMinWidth && h > labelMinWidth && x < viewportSize && x + w > 0d)
                {
                    var index = stripeSeries.Indexes[i];
                    var metadata = hasMetadata ? metadataCollection[index] : null;

                    // Without a label provider, the content receives an empty label.
                    viewModel.LabelText = labelProvider?.GetLabelText(RenderableSeries, index, metadata) ?? string.Empty;
                    viewModel.Metadata = metadata;

                    // Setting the content to null before the same view model makes the shared
                    // control see a content change, and UpdateLayout measures it before
                    // DrawControl renders it.
                    control.Content = null;
                    control.Content = viewModel;
                    control.UpdateLayout();
                        
                    DrawControl(control, x, y, w, h, targetContext);
                }
            }
        }

        /// <summary>
        /// Writes straight into the locked native vertex memory, so it must run before
        /// UnlockColumnVertices. A null override leaves the colour that ProcessStripeVertex wrote.
        /// </summary>
        private unsafe void OverrideStripeVertexColors(IntPtr vertices, int verticesBatchStartIndex, int verticesBatchSize, StripePointSeries stripeSeries, IStrokePaletteProvider strokePaletteProvider, IFillPaletteProvider fillPaletteProvider)
        {
            var metadataCollection = RenderableSeries.DataSeries.Metadata;
            bool hasMetadata = RenderableSeries.DataSeries.HasMetadata;

            var pVertices = (XyColumnVertex*)vertices;

            for (int i = verticesBatchStartIndex; i < verticesBatchStartIndex + verticesBatchSize; i++)
            {
                var index = stripeSeries.Indexes[i];
                var metadata = hasMetadata ? metadataCollection[index] : null;

                if (strokePaletteProvider != null)
                {
                    var strokeColor = strokePaletteProvider.OverrideStrokeColor(this.RenderableSeries, index, metadata);

                    if (strokeColor != null)
                    {                       
                        pVertices[i - verticesBatchStartIndex].StrokeColorArgb = strokeColor.Value.ToArgb();
                    }
                }

                if (fillPaletteProvider != null)
                {
                    var fillBrush = fillPaletteProvider.OverrideFillBrush(RenderableSeries, index, metadata);

                    if (fillBrush != null)
                    {
                        // Each vertex stores a single ARGB fill, so only the colour extracted from
                        // the override brush is kept.
                        pVertices[i - verticesBatchStartIndex].FillColorArgb = fillBrush.ExtractColor().ToArgb();
                    }
                }
            }
        }

        /// <summary>
        /// Only called when PointLabelProvider is set. Unlike DrawStripeContent, it compares only
        /// the width with LabelMinWidth; DrawTextOnBar then rejects text that is taller than the
        /// stripe.
        /// </summary>
        private void DrawPointLabels(IVxRenderContext targetContext, int verticesBatchStartIndex, int verticesBatchSize, XyColumnVertex[] vertices, StripePointSeries stripeSeries, bool isVerticalChart)
        {
            var labelProvider = RenderableSeries.PointLabelProvider;

            var labelMinWidth = (float)RenderableSeries.LabelMinWidth;

            bool hasMetadata = RenderableSeries.DataSeries.HasMetadata;
            var metadataCollection = RenderableSeries.DataSeries.Metadata;
                    
            for (int i = verticesBatchStartIndex; i < verticesBatchStartIndex + verticesBatchSize; i++)
            {
                var index = stripeSeries.Indexes[i];
                var metadata = hasMetadata ? metadataCollection[index] : null;

                var pVertex = vertices[i - verticesBatchStartIndex];

                float x = pVertex.X - pVertex.Width / 2f;
                float y = pVertex.Y;

                float w = pVertex.Width;
                float h = pVertex.Height;

                if (isVerticalChart)
                {
                    ValueSwapper.Swap(ref x, ref y);
                    ValueSwapper.Swap(ref h, ref w);
                }

                // The label text is requested before the skip checks, so the provider is queried
                // for every stripe in the batch.
                var text = labelProvider.GetLabelText(RenderableSeries, index, metadata);
                // The NaN test reads the vertex's own X, taken before any vertical swap.
                if (string.IsNullOrEmpty(text) || ValueSwapper.IsNaN(pVertex.X) || w <= labelMinWidth)
                {
                    continue;
                }

                // The new Point is a scratch value whose coordinates DrawTextOnBar overwrites.
                DrawTextOnBar(text, new Point(), x, y, w, h, targetContext);
            }
        }

        /// <summary>
        /// Only the cache keys are set here; the pen and brush themselves are created on the first
        /// native draw.
        /// </summary>
        public StripeSeriesDrawingProvider(FastStripeRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
            _penKey = new PenCacheKey(RenderableSeries.Stroke, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            _brushKey = new BrushKey(RenderableSeries.Fill, RenderableSeries.Opacity);
        }

        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);
            // recreate pen it it has beed removed from cache
            var penKey = new PenCacheKey(RenderableSeries.Stroke, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            // A pen made for a different kind of render context counts as stale even when the
            // stroke settings are unchanged.
            var renderContext2DChanged = !renderContext.IsCompatibleType<IPen2D>(_pen2D);
            if (!penKey.Equals(_penKey) || renderContext2DChanged)
            {
                _penKey = penKey;
                // The pen is disposed and cleared so that the next DrawNative call creates a new
                // one from current settings.
                _pen2D.SafeDispose();
                _pen2D = null;
            }

            // recreate brush if it's been removed from cache
            var brushKey = new BrushKey(RenderableSeries.Fill, RenderableSeries.Opacity);
            if (!brushKey.Equals(_brushKey) || !renderContext.IsCompatibleType<IBrush2D>(_brush2D))
            {
                _brushKey = brushKey;
                _brush2D.SafeDispose();
                _brush2D = null;
            }

            // The label appearance is fixed for the whole pass from these copies.
            _labelColor = RenderableSeries.LabelColor;
            _fontFamily = RenderableSeries.FontFamily;
            _fontWeigth = RenderableSeries.FontWeight;
            _labelFontSize = RenderableSeries.LabelFontSize;
            _fontStyle = RenderableSeries.FontStyle;
        }

        /// <summary>
        /// Draws the stripes, using the BRATETOR library where the render context supports it
        /// </summary>
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var stripeSeries = (renderPassData?.PointSeries) as StripePointSeries;
            // Throws if the pass data is null or its point series is not a StripePointSeries.
            ArgumentGuard.NotNull(stripeSeries, StringResources.GetString(59587));

            // This is the viewport extent along the Y axis: height on a horizontal chart, width on
            // a vertical one.
            var viewportSize = !renderPassData.IsVerticalChart ? renderContext.ViewportSize.Height : renderContext.ViewportSize.Width;

            var yCalc = renderPassData.YCoordinateCalculator;

            var yRange = stripeSeries.GetYRange();

            double startVertex = yCalc.GetCoordinate(yRange.Min);
            double endVertex = yCalc.GetCoordinate(yRange.Max);

            // Culling needs both Y edges on the same side outside the viewport. With a size of
            // 400, coordinates -50 and -10 are skipped, while 380 and 450 are still drawn.
            if (startVertex <= 0 && endVertex <= 0)
            {
                return;
            }

            if (startVertex >= viewportSize && endVertex >= viewportSize)
            {
                return;
            }

            // Then we perform rendering through the BRATETOR library
            var vc = renderContext as IVxRenderContext;
            // The native path needs the context to be both an IVxRenderContext and an
            // IVerticesBuffer.
            if (vc != null && !(vc is IVerticesBuffer))
            {
                vc = null;
            }

            if (vc != null && renderPassData != null && renderPassData.SupportsNativeCoordinateCalculators)
            {
                DrawNative(vc, renderPassData, stripeSeries);
                return;
            }

            // strokeCache follows the series anti-aliasing and thickness for boxes; thinLineCache
            // makes 1px pens without anti-aliasing for stripes at most 1px wide. Both are disposed
            // at the end.
            using (var strokeCache = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            using (var thinLineCache = new RenderObjectCache(renderContext, false, 1f, RenderableSeries.Opacity, null))
            {
                renderContext.SetPrimitivesCachingEnabled(true);

                double[] xValues = stripeSeries.XValues.Items;
                double[] x1Values = stripeSeries.X1Values.Items;

                int availablePoints = stripeSeries.Count;

                var angle = RenderableSeries.GetChartRotationAngle(renderPassData);

                IPen2D defaultPen = strokeCache.GetPen(RenderableSeries.Stroke);

                var thinLineColor = RenderableSeries.Stroke;
                if (RenderableSeries.StrokeThickness <= 0)
                {
                    var fillColor = RenderableSeries.Fill.ExtractColor();
                    thinLineColor = fillColor.A > 0 ? fillColor : thinLineColor;
                }

                IPen2D thinPen = thinLineCache.GetPen(thinLineColor);
                IBrush2D defaultBrush = strokeCache.CreateBrush(RenderableSeries.Fill);

                var drawHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);

                var xCoordCalc = renderPassData.XCoordinateCalculator;
                var yCoordCalc = renderPassData.YCoordinateCalculator;

                // Both edges of every point are converted to pixels in one pass before the loop.
                var x1PixelValues = new double[availablePoints];
                var x2PixelValues = new double[availablePoints];
                xCoordCalc.GetCoordinates(xValues, x1PixelValues, availablePoints, 0d);
                xCoordCalc.GetCoordinates(x1Values, x2PixelValues, availablePoints, 0d);

                double y1PixelValue = yCoordCalc.GetCoordinate(yRange.Min);
                double y2PixelValue = yCoordCalc.GetCoordinate(yRange.Max);
                // The Y pixel edges are ordered so that y1 is not greater than y2; coordinates 300
                // and 20 become 20 and 300.
                if (y1PixelValue > y2PixelValue)
                {
                    ValueSwapper.Swap(ref y1PixelValue, ref y2PixelValue);
                }

                bool isVertical = renderPassData.IsVerticalChart;

                var strokePaletteProvider = this.RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                var fillPaletteProvider = this.RenderableSeries.PaletteProvider as IFillPaletteProvider;

                var hasMetadata = this.RenderableSeries.DataSeries.HasMetadata;
                var metadataCollection = this.RenderableSeries.DataSeries.Metadata;

                var labelProvider = RenderableSeries.PointLabelProvider;

                var labelMinWidth = (float) RenderableSeries.LabelMinWidth;
                if (labelProvider != null)
                {
                    labelProvider.OnBeginSeriesDraw(RenderableSeries);
                }

                var labelPt = new Point();

                IStripeContentViewModel stripeContentViewModel = null;
                TemplatableControl stripeContentControl = null;

                if (RenderableSeries.StripeContentTemplate != null)
                {
                    stripeContentControl = CreateControlFromTemplate(RenderableSeries.StripeContentTemplate);
                    stripeContentViewModel = new StripeContentViewModel() { RenderableSeries = RenderableSeries };
                }

                var viewportWidth = renderContext.ViewportSize.Width;

                for (int i = 0; i < availablePoints; i++)
                {
                    double xValue1 = x1PixelValues[i];
                    double xValue2 = x2PixelValues[i];

                    // The X edges are ordered in the same way, so pt1 is always the near edge.
                    if (xValue1 > xValue2)
                    {
                        ValueSwapper.Swap(ref xValue1, ref xValue2);
                    }
                    
                    // SwapPointXY transposes the points on vertical charts, so pt1 and pt2 are
                    // screen points.
                    var pt1 = PathGeometryHelper.SwapPointXY(new Point(xValue1, y1PixelValue), isVertical);
                    var pt2 = PathGeometryHelper.SwapPointXY(new Point(xValue2, y2PixelValue), isVertical);

                    // The width is measured along screen X after the swap.
                    double width = Math.Abs(pt2.X - pt1.X);

                    // Stripes are skipped if either edge is NaN or the stripe lies entirely left
                    // of or right of the viewport width.
                    if (ValueSwapper.IsNaN(xValue1) || ValueSwapper.IsNaN(xValue2) ||
                        (pt1.X >= viewportWidth && pt2.X >= viewportWidth) ||
                        (pt1.X <= 0d && pt2.X <= 0d))
                    {
                        continue;
                    }

                    int index = stripeSeries.Indexes[i];
                    var metadata = hasMetadata ? metadataCollection[index] : null;

                    // The defaults apply unless a palette override returns a value; override pens
                    // come from strokeCache and so keep the series thickness.
                    IPen2D pen = defaultPen;
                    IBrush2D brush = defaultBrush;

                    if (strokePaletteProvider != null)
                    {
                        var strokeColor = strokePaletteProvider.OverrideStrokeColor(RenderableSeries, index, metadata);
                        if (strokeColor != null)
                        {
                            pen = strokeCache.GetPen(strokeColor.Value);
                        }
                    }

                    if (fillPaletteProvider != null)
                    {
                        var fillBrush = fillPaletteProvider.OverrideFillBrush(RenderableSeries, index, metadata);
                        if (fillBrush != null)
                        {
                            brush = strokeCache.CreateBrush(fillBrush);
                        }
                    }

                    // Stripes wider than 1px are drawn as boxes and may get labels; narrower ones
                    // fall through to a single thin line.
                    if (width > 1)
                    {
                        drawHelper.DrawBox(pt1, pt2, brush, pen, angle);

                        // A label needs a width greater than LabelMinWidth; templated content also
                        // needs the height to exceed it.
                        if (!stripeSeries.IsRawPoints && width > labelMinWidth)
                        {
                            var textRect = new Rect(pt1, pt2);

                            if (stripeContentViewModel != null)
                            {
                                if (textRect.Height <= labelMinWidth)
                                {
                                    // This continue also skips the plain label, because content
                                    // templates take precedence.
                                    continue;
                                }
                                
                                stripeContentViewModel.LabelText = (labelProvider?.GetLabelText(RenderableSeries, index, metadata) ?? string.Empty);
                                stripeContentViewModel.Metadata = metadata;
                                
                                // workaround to make rendering in custom DrawingVisuals work
                                stripeContentControl.Content = null;
                                stripeContentControl.Content = stripeContentViewModel;
                                stripeContentControl.UpdateLayout();

                                DrawControl(stripeContentControl, (float)textRect.Left, (float)textRect.Top, (float)textRect.Width, (float)textRect.Height, renderContext);
                                continue;
                            }
                            
                            if (this.RenderableSeries.PointLabelProvider == null)
                            {
                                continue;
                            }

                            string pointText = labelProvider.GetLabelText(RenderableSeries, index, metadata);
                            if (string.IsNullOrEmpty(pointText))
                            {
                                continue;
                            }

                            DrawTextOnBar(pointText, labelPt, (float)textRect.Left, (float)textRect.Top, (float)textRect.Width, (float)textRect.Height, renderContext);
                        }

                        // Wide stripes are finished here and never reach the thin-line code.
                        continue;
                    }

                    // Thin lines always use thinPen, so a fully transparent thin colour means
                    // nothing is drawn.
                    var pathColor = thinPen.Color;
                    if (pathColor.A == 0)
                    {
                        continue;
                    }

                    // The line sits at the first X edge and is extended past both Y edges by the
                    // current pen thickness. For example, Y 20..300 with thickness 2 becomes
                    // 18..302, which is then clipped to the viewport.
                    pt1 = PathGeometryHelper.SwapPointXY(new Point(xValue1, y1PixelValue - pen.StrokeThickness), isVertical);
                    pt2 = PathGeometryHelper.SwapPointXY(new Point(xValue1, y2PixelValue + pen.StrokeThickness), isVertical);

                    RenderContextBase.ClipLine(ref pt1, ref pt2, renderContext.ViewportSize);

                    drawHelper.DrawLine(pt1, pt2, thinPen);
                }
            }
        }

        private TemplatableControl CreateControlFromTemplate(DataTemplate template)
        {
            // ApplyTemplate builds the visual tree right away, so the control is ready before its
            // first content assignment.
            var control = new TemplatableControl() { ContentTemplate = template };
            control.ApplyTemplate();
            return control;
        }

        #region text label maniac
        /// <summary>
        /// Software and hardware contexts get a sprite made from a rendered bitmap; other contexts
        /// get one made from the control itself. The sprite is dropped unless it fits within the
        /// box. It is centred: a 60×20 sprite in a 120×40 box is drawn at (x+30, y+10).
        /// </summary>
        private void DrawControl(TemplatableControl control, float x, float y, float availableWidth, float availableHeight, IRenderContext2D targetContext)
        {
            ISprite2D sprite = null;
            if (targetContext is ISoftwareRenderContext 
                || targetContext is IHardwareRenderContext)
            {
                WriteableBitmap renderedBitmap = control.RenderToBitmap();
                sprite = targetContext.CreateSprite(renderedBitmap);
            }
            else
            {
                sprite = targetContext.CreateSprite(control);
            }

            var spriteWidth = sprite.Width;
            var spriteHeight = sprite.Height;

            if (spriteHeight <= 0)
            {
                return;
            }

            if (spriteWidth > availableWidth || spriteHeight > availableHeight || spriteWidth <= 0 || spriteHeight <= 0)
            {
                return;
            }

            var xShift = (float) ((availableWidth - sprite.Width) / 2);
            var yShift = (float) ((availableHeight - sprite.Height) / 2);

            targetContext.DrawSprite(sprite, new Point(x + xShift, y + yShift));
        }

        /// <summary>
        /// The text must be strictly smaller than the box in both directions, and is then centred.
        /// In a 40×280 box at (80, 20), text of 30×12 is drawn at (85, 154).
        /// </summary>
        private void DrawTextOnBar(string formattedText, Point offsetPt, float x, float y, float availableWidth, float availableHeight, IRenderContext2D targetContext)
        {
            var size = targetContext.MeasureText(formattedText, _labelFontSize , _fontFamily, _fontWeigth, _fontStyle);
            if (size.Height >= availableHeight)
            {
                return;
            }

            if (size.Width >= availableWidth)
            {
                return;
            }

            // Point is a value type, so this sets a local copy and the caller's point is
            // unchanged.
            offsetPt.Y = y + (availableHeight - size.Height) / 2d;
            offsetPt.X = x + (availableWidth - size.Width) / 2d;

            targetContext.DrawText(offsetPt, formattedText, _labelFontSize, _fontFamily, _fontWeigth, _fontStyle, _labelColor);
        }

        #endregion
    }
}
