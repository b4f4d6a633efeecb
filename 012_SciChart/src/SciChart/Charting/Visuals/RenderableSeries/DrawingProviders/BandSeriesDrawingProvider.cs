/*
 * Draws a band series: two lines, Y and Y1, over shared X values, with the area between them
 * filled by one brush where Y is below Y1 and another where it is not. OnBeginRenderPass builds
 * cache keys from the series' current stroke and fill settings and drops any cached pen, brush or
 * native palette that no longer matches. OnDraw then chooses a path. A native context with native
 * coordinate calculators gets DrawBandsNative, which recreates missing pens and brushes from the
 * stored keys and streams vertices in batches, optionally tagged with per-point palette colors.
 * Any other context gets DrawBandsManaged, which fills polygons split at NaN gaps and line
 * crossings, then strokes both lines; since the native path reads keys set in OnBeginRenderPass,
 * that method must run first each pass.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Numerics.Calendars;
    using SciChart.Charting.Numerics.CoordinateCalculators;
    using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
    using SciChart.Charting.Visuals.PaletteProviders;
    using SciChart.Charting2D;
    using SciChart.Charting2D.Interop;
    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;
    using SciChart.Drawing;
    using SciChart.Drawing.Common;
    using SciChart.Drawing.Utility;
    using System.Windows;
    using System.Windows.Media;
    using ColorExtensions = SciChart.Drawing.VisualXcceleratorRasterizer.ColorExtensions;

    /// <summary>
    /// Each cached pen or brush is paired with the key it was built from, so it is rebuilt only
    /// when its settings or the render context type change.
    /// </summary>
    public class BandSeriesDrawingProvider : BaseDrawingProvider<FastBandRenderableSeries>
    {
        /// <summary>
        /// Key of the pen for the Y line, built from Stroke and StrokeDashArray; when it stops
        /// matching, the pen is disposed and nulled so DrawBandsNative creates a fresh one.
        /// </summary>
        private PenCacheKey _bandPenCacheKeyPrimary;
        /// <summary>
        /// Key of the pen for the Y1 line, built from StrokeY1 and StrokeDashArrayY1 but sharing
        /// thickness, anti-aliasing and opacity with the primary pen.
        /// </summary>
        private PenCacheKey _bandPenCacheKeySecondary;
        private IPen2D _bandPenPrimary;
        private IPen2D _bandPenSecondary;
        /// <summary>
        /// Brush keys hold the color and opacity that DrawBandsNative creates its brushes from;
        /// which series fill lands in which key depends on whether the Y axis is flipped.
        /// </summary>
        private SolidColorBrushKey _brushCacheKeyFill;
        private SolidColorBrushKey _brushCacheKeyY1;
        private IBrush2D _brushFill;
        private IBrush2D _brushY1;
        private IPaletteProvider _paletteProvider;
        /// <summary>
        /// Native palette that gathers per-point colors from a palette provider; it is discarded
        /// when the provider changes or the context is not a Vx context.
        /// </summary>
        private NativePaletteBuilder _bratetorPalette;
        /// <summary>
        /// Calculators are stored in OnDraw and read by DrawBandsNative; yCalc is also set in
        /// OnBeginRenderPass to test for flipped coordinates.
        /// </summary>
        private ICoordinateCalculator<double> xCalc;
        private ICoordinateCalculator<double> yCalc;

        public BandSeriesDrawingProvider(FastBandRenderableSeries renderableSeries) : base(renderableSeries)
        {
        }

        /// <summary>
        /// Only invalidates cached resources; nothing is created here, creation is deferred to
        /// DrawBandsNative when a field is found null.
        /// </summary>
        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            {
                var penCacheKey =
                    new PenCacheKey(
                        this.RenderableSeries.Stroke,
                        this.RenderableSeries.AntiAliasing,
                        this.RenderableSeries.StrokeThickness,
                        this.RenderableSeries.Opacity,
                        this.RenderableSeries.StrokeDashArray);
                // A pen is dropped either when its key differs or when the stored pen does not
                // suit this kind of render context; disposing before nulling releases the old
                // resource instead of leaking it.
                if (!penCacheKey.Equals(this._bandPenCacheKeyPrimary) ||
                    !renderContext.IsCompatibleType(this._bandPenPrimary))
                {
                    this._bandPenCacheKeyPrimary = penCacheKey;
                    this._bandPenPrimary?.SafeDispose();
                    this._bandPenPrimary = null;
                }

                penCacheKey =
                    new PenCacheKey(
                        this.RenderableSeries.StrokeY1,
                        this.RenderableSeries.AntiAliasing,
                        this.RenderableSeries.StrokeThickness,
                        this.RenderableSeries.Opacity,
                        this.RenderableSeries.StrokeDashArrayY1);
                if (!penCacheKey.Equals(this._bandPenCacheKeySecondary) ||
                    !renderContext.IsCompatibleType(this._bandPenSecondary))
                {
                    this._bandPenCacheKeySecondary = penCacheKey;
                    this._bandPenSecondary?.SafeDispose();
                    this._bandPenSecondary = null;
                }

                this.yCalc = this.RenderableSeries.CurrentRenderPassData.YCoordinateCalculator;
                SolidColorBrushKey fillBrushCacheKey;
                SolidColorBrushKey fillY1BrushCacheKey;
                // On a flipped Y axis the fills swap keys, so FillY1 goes into the fill key and
                // Fill into the Y1 key, keeping each color on the same visual side of the band.
                if (this.yCalc.HasFlippedCoordinates)
                {
                    fillBrushCacheKey =
                        new SolidColorBrushKey(
                            this.RenderableSeries.FillY1,
                            this.RenderableSeries.Opacity);
                    fillY1BrushCacheKey =
                        new SolidColorBrushKey(
                            this.RenderableSeries.Fill,
                            this.RenderableSeries.Opacity);
                }
                else
                {
                    fillBrushCacheKey =
                        new SolidColorBrushKey(
                            this.RenderableSeries.Fill,
                            this.RenderableSeries.Opacity);
                    fillY1BrushCacheKey =
                        new SolidColorBrushKey(
                            this.RenderableSeries.FillY1,
                            this.RenderableSeries.Opacity);
                }

                // Same invalidation rule as the pens: the stored brush survives only if its key
                // matches and it suits the current context type.
                if (!fillBrushCacheKey.Equals(this._brushCacheKeyFill) ||
                    !renderContext.IsCompatibleType(this._brushFill))
                {
                    this._brushCacheKeyFill = fillBrushCacheKey;
                    this._brushFill?.SafeDispose();
                    this._brushFill = null;
                }

                if (!fillY1BrushCacheKey.Equals(this._brushCacheKeyY1) ||
                    !renderContext.IsCompatibleType(this._brushY1))
                {
                    this._brushCacheKeyY1 = fillY1BrushCacheKey;
                    this._brushY1?.SafeDispose();
                    this._brushY1 = null;
                }

                // The palette builder is kept only for a Vx context of a compatible type with the
                // same palette provider as the last pass; otherwise it is disposed and rebuilt on
                // demand while drawing.
                if (!(renderContext is IVxRenderContext) ||
                    !renderContext.IsCompatibleType(this._bratetorPalette) ||
                    this._paletteProvider != this.RenderableSeries.PaletteProvider)
                {
                    this._bratetorPalette.SafeDispose();
                    this._bratetorPalette = null;
                }

                // Stored after the comparison above so the next pass can detect a provider change.
                this._paletteProvider = this.RenderableSeries.PaletteProvider;
            }
        }

        /// <summary>
        /// Requires the pass data to hold a XyyPoint2DSeries, which carries X, Y and Y1 values
        /// together.
        /// </summary>
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var pointSeries = renderPassData?.PointSeries as XyyPoint2DSeries;
            ArgumentGuard.NotNull(pointSeries, StringResources.GetString(6891));

            // Falls back to the managed drawing path when the context is not native or the pass's
            // calculators cannot be converted to native ones.
            if (!(renderContext is NativeRenderContext nativeContext) ||
                renderPassData == null ||
                !renderPassData.SupportsNativeCoordinateCalculators)
            {
                this.DrawBandsManaged(renderContext, renderPassData);
                return;
            }

            // Stored in fields because DrawBandsNative reads them rather than taking them as
            // parameters.
            this.xCalc = renderPassData.XCoordinateCalculator;
            this.yCalc = renderPassData.YCoordinateCalculator;

            this.DrawBandsNative(nativeContext, pointSeries);
        }

        /// <summary>
        /// Draws the whole series in one or more native batches, filling each batch's mapped vertex
        /// buffer and, when a palette provider is present, writing per-vertex palette indexes.
        /// </summary>
        private unsafe void DrawBandsNative(NativeRenderContext renderContext, IPointSeries series)
        {
            {
                // One thickness, adjusted by StrokeHelper for anti-aliasing and digital lines, is
                // used for both pens.
                var strokeThickness = StrokeHelper.GetStrokeThickness(this.RenderableSeries.AntiAliasing, this.RenderableSeries.IsDigitalLine, this.RenderableSeries.StrokeThickness);
                // Pens and brushes nulled by OnBeginRenderPass are recreated here; otherwise the
                // ones from earlier passes are reused.
                if (null == this._bandPenPrimary)
                {
                    this._bandPenPrimary = renderContext.CreatePen(
                        this.RenderableSeries.Stroke,
                        this.RenderableSeries.AntiAliasing,
                        strokeThickness,
                        this.RenderableSeries.Opacity,
                        this.RenderableSeries.StrokeDashArray);
                }

                if (null == this._bandPenSecondary)
                {
                    this._bandPenSecondary = renderContext.CreatePen(
                        this.RenderableSeries.StrokeY1,
                        this.RenderableSeries.AntiAliasing,
                        strokeThickness,
                        this.RenderableSeries.Opacity,
                        this.RenderableSeries.StrokeDashArrayY1);
                }

                // Brushes are built from the stored keys rather than the series directly, so the
                // flipped-axis swap made in OnBeginRenderPass carries through.
                if (null == this._brushFill)
                {
                    this._brushFill = renderContext.CreateBrush(this._brushCacheKeyFill.Color, this._brushCacheKeyFill.Opacity);
                }

                if (null == this._brushY1)
                {
                    this._brushY1 = renderContext.CreateBrush(this._brushCacheKeyY1.Color, this._brushCacheKeyY1.Opacity);
                }

                // pointsToDraw counts what remains and pointIndex is the series offset of the next
                // batch; both move forward by the batch size after each draw.
                var pointsToDraw = series.Count;
                var pointIndex = 0; // start from scratch
                var pointSeries = series as XyyPoint2DSeries;
                ArgumentGuard.NotNull(pointSeries, StringResources.GetString(6722));
                // The args, X calculator and Y calculator are disposed in nested finally blocks,
                // so each is released even if a later step throws.
                var bandProcessorArgs = new BRATETORBandVertexProcessorArgs();
                try
                {
                    // Native calculators are built from the managed ones together with the series'
                    // original X and Y value types.
                    var xCalculator = this.xCalc.ToNativeCalculator(eAxisType.X, series.OriginalXType);
                    try
                    {
                        var yCalculator = this.yCalc.ToNativeCalculator(eAxisType.Y, series.OriginalYType);
                        try
                        {
                            ArgumentGuard.NotNull(xCalculator, StringResources.GetString(7077));
                            ArgumentGuard.NotNull(yCalculator, StringResources.GetString(6925));

                            var palette = this.RenderableSeries.PaletteProvider as IFillPaletteProvider;
                            var strokePaletteProvider = this.RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                            var hasMetadata = this.RenderableSeries.DataSeries.HasMetadata;
                            IList<IPointMetadata> metadatas = this.RenderableSeries.DataSeries.Metadata;

                            // The palette builder is created once and reused across draws, but
                            // cleared here so its color indexes restart for this draw.
                            if (palette != null || strokePaletteProvider != null)
                            {
                                if (this._bratetorPalette == null)
                                {
                                    this._bratetorPalette = new NativePaletteBuilder(
                                        NativeRenderContext.CreateBRATETORPalette());
                                }

                                this._bratetorPalette.Clear();
                            }

                            // The context can map fewer vertices than requested, so batches repeat
                            // until every point has been processed.
                            while (pointsToDraw > 0)
                            {
                                System.IntPtr vertexPointerET;
                                BRATETORMappedVertexData vertexData = renderContext.RegisterBandVertices((uint) pointsToDraw);
                                // m_uiVertexCount is this batch's size; m_uiBeginRepeats vertices
                                // at the start of the buffer are repeats, passed to the processor
                                // and skipped when palette indexes are written.
                                uint pointsToDrawInPass = vertexData.m_uiVertexCount;
                                uint alreadyRepeatedVertices = vertexData.m_uiBeginRepeats;
                                vertexPointerET = vertexData.GetPointer();
                                bandProcessorArgs.m_iNum = (int)pointsToDrawInPass;
                                // Dash offsets are requested only for a line whose pen has dashes.
                                bandProcessorArgs.m_bCalculateOffsetsXY = this._bandPenPrimary.HasDashes;
                                bandProcessorArgs.m_bCalculateOffsetsXY1 = this._bandPenSecondary.HasDashes;
                                bandProcessorArgs.m_bIsDigital = this.RenderableSeries.IsDigitalLine;
                                // The chart counts as vertical whenever the X calculator is not a
                                // horizontal one.
                                bandProcessorArgs.m_bVerticalChart = !this.xCalc.IsHorizontalAxisCalculator;
                                bandProcessorArgs.m_pXCalc = xCalculator;
                                bandProcessorArgs.m_pYCalc = yCalculator;
                                bandProcessorArgs.m_bForceShaderMethod = true;
                                // Fills the mapped buffer with band vertices for the points
                                // starting at pointIndex and returns a transform used for this
                                // batch's draw and disposed at its end.
                                BRATETORVertexTransform xyVertexTransform =
                                    BRATETORBandVertexProcessor.ProcessBandVertex(
                                        pointSeries.XValues.Items,
                                        pointSeries.YValues.Items,
                                        pointSeries.Y1Values.Items,
                                        vertexPointerET,
                                        pointIndex,
                                        (int)alreadyRepeatedVertices,
                                        bandProcessorArgs);
                                if (palette != null || strokePaletteProvider != null)
                                {
                                    // Moving the pointer past the repeated vertices makes slot 0
                                    // the first vertex written for this batch.
                                    var vertexPointer = (XyyBandVertex*) (void*) vertexPointerET;
                                    vertexPointer += (int) alreadyRepeatedVertices;
                                    using (var fillCache = new RenderObjectCache(renderContext, true, 1f, 1d, null))
                                    {
                                        for (int singlePointIndex = pointIndex;
                                            singlePointIndex < pointIndex + pointsToDrawInPass;
                                            singlePointIndex++)
                                        {
                                            // Indexes maps a position in the point series to the
                                            // data series index, which is what the providers and
                                            // the metadata list expect.
                                            var dataPointIndex = pointSeries.Indexes[singlePointIndex];
                                            var customPointMetadata = hasMetadata
                                                ? metadatas[dataPointIndex]
                                                : null;
                                            // Slot for the current point: with pointIndex 0,
                                            // offsets 0, 1, 2 and 3 map to slots 0, 0, 1 and 2.
                                            var pointIndexInVertexBuffer = singlePointIndex > pointIndex
                                                ? singlePointIndex - pointIndex - 1
                                                : 0;

                                            if (strokePaletteProvider != null)
                                            {
                                                var stroke = strokePaletteProvider.OverrideStrokeColor(
                                                    this.RenderableSeries,
                                                    dataPointIndex,
                                                    customPointMetadata);

                                                // A stroke color goes into the palette and its index
                                                // into the vertex; a null override writes index 0.
                                                if (stroke != null)
                                                {
                                                    var argb = ColorExtensions.ToArgb(
                                                        stroke.Value);
                                                    vertexPointer[pointIndexInVertexBuffer].StrokeColorPaletteIndex =
                                                        this._bratetorPalette.AddColor(argb);
                                                }
                                                else
                                                {
                                                    vertexPointer[pointIndexInVertexBuffer].StrokeColorPaletteIndex =
                                                        0;
                                                }
                                            }
                                            else
                                            {
                                                vertexPointer[pointIndexInVertexBuffer].StrokeColorPaletteIndex =
                                                    0;
                                            }

                                            // The fill override is a brush, so it is turned into
                                            // an ARGB value through the cache; a null value writes
                                            // index 0.
                                            if (palette != null)
                                            {
                                                var fill = palette.OverrideFillBrush(
                                                    this.RenderableSeries,
                                                    dataPointIndex,
                                                    customPointMetadata);
                                                var fillArgb =
                                                    fillCache.GetArgb(fill);
                                                if (fillArgb != null)
                                                {
                                                    vertexPointer[pointIndexInVertexBuffer].FillColorPaletteIndex =
                                                        this._bratetorPalette.AddColor(
                                                            fillArgb.Value);
                                                }
                                                else
                                                {
                                                    vertexPointer[pointIndexInVertexBuffer].FillColorPaletteIndex = 0;
                                                }
                                            }
                                            else
                                            {
                                                vertexPointer[pointIndexInVertexBuffer].FillColorPaletteIndex = 0;
                                            }
                                        }
                                    }
                                }

                                // The batch's vertices are committed before drawing, so the draw
                                // call takes the vertex array as null and reads the committed
                                // buffer instead.
                                renderContext.CommitBandVertices();
                                // The palette is passed only if a builder exists, which is only
                                // the case when a fill or stroke palette provider was found.
                                renderContext.DrawBandsBatch(
                                    (XyyBandVertex[]) null,
                                    (int) pointsToDrawInPass,
                                    this._bandPenPrimary,
                                    this._bandPenSecondary,
                                    this._brushFill,
                                    this._brushY1,
                                    this.RenderableSeries.IsDigitalLine, xyVertexTransform,
                                    this._bratetorPalette?.GetPalette());
                                pointsToDraw -= (int) pointsToDrawInPass;
                                pointIndex += (int) pointsToDrawInPass;
                                // The transform belongs to this batch only, so it is disposed
                                // before the next batch is mapped.
                                xyVertexTransform.SafeDispose();
                            }
                        }
                        finally
                        {
                            yCalculator.SafeDispose();
                        }
                    }
                    finally
                    {
                        xCalculator.SafeDispose();
                    }
                }
                finally
                {
                    bandProcessorArgs.SafeDispose();
                }
            }
        }

        /// <summary>
        /// Managed fallback: fills the band polygons first, then strokes the Y and Y1 lines on top
        /// with LegacyLineRenderer.
        /// </summary>
        private void DrawBandsManaged(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            {
                // These brushes are made per call and disposed in finally; FillY1 is passed as
                // yBrush and Fill as y1Brush, so Fill is used where Y lies below Y1.
                IBrush2D brushY1 = renderContext.CreateBrush(this.RenderableSeries.FillY1, this.RenderableSeries.Opacity);
                IBrush2D brushFill = null;
                try
                {
                    brushFill = renderContext.CreateBrush(this.RenderableSeries.Fill, this.RenderableSeries.Opacity);

                    var pointSeriesSource = (XyyPoint2DSeries) renderPassData.PointSeries;
                    var drawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);
                    // Primitive caching is switched off for this drawing and switched back on once
                    // both lines are stroked.
                    renderContext.SetPrimitivesCachingEnabled(false);
                    var polygons = this.CreateBandPolygons(
                        renderContext,
                        renderPassData,
                        pointSeriesSource.XValues,
                        pointSeriesSource.YValues,
                        pointSeriesSource.Y1Values,
                        brushY1,
                        brushFill);
                    // Polar X axes use a radial size built from the viewport; other axes use the
                    // viewport as is.
                    var viewportSize = renderPassData.XCoordinateCalculator.IsPolarAxisCalculator
                        ? PolarGeometry.CreateRadialSize(renderContext.ViewportSize)
                        : renderContext.ViewportSize;
                    foreach (Polygon polygon in polygons)
                    {
                        // Each polygon's points go through PointUtil.uez with the viewport size;
                        // an empty result skips the fill.
                        IEnumerable<Point> polygonPoints =
                            PointUtil.uez(polygon.Points, viewportSize);
                        if (!polygonPoints.IsNullOrEmpty())
                        {
                            drawingHelper.FillPolygon(polygon.Brush, polygonPoints.ToArray());
                        }
                    }

                    // On a discontinuous date-time axis the series is rebuilt with line crossings
                    // inserted; this happens after filling, so only the two strokes use it.
                    var discontinuousDateTimeAxis = this.RenderableSeries.XAxis as DiscontinuousDateTimeAxis;
                    if (discontinuousDateTimeAxis != null)
                    {
                        pointSeriesSource = this.CreateDiscontinuousPointSeries(
                            pointSeriesSource.XValues,
                            pointSeriesSource.YValues,
                            pointSeriesSource.Y1Values,
                            pointSeriesSource.Indexes,
                            discontinuousDateTimeAxis.Calendar);
                    }

                    // Both line series share X values and Indexes; one takes the Y values and the
                    // other the Y1 values.
                    var singleLinePointSeries = new Point2DSeries(pointSeriesSource.XValues, pointSeriesSource.YValues, pointSeriesSource.Indexes);
                    var linePointSeries = new Point2DSeries(pointSeriesSource.XValues, pointSeriesSource.Y1Values, pointSeriesSource.Indexes);
                    var isDigitalLine = this.RenderableSeries.IsDigitalLine;

                    new LegacyLineRenderer(this.RenderableSeries, isDigitalLine, this.RenderableSeries.StrokeDashArray)
                        .WithStroke(this.RenderableSeries.Stroke)
                        .Draw(renderContext, singleLinePointSeries, renderPassData);
                    new LegacyLineRenderer(this.RenderableSeries, isDigitalLine, this.RenderableSeries.StrokeDashArrayY1)
                        .WithStroke(this.RenderableSeries.StrokeY1)
                        .Draw(renderContext, linePointSeries, renderPassData);
                    renderContext.SetPrimitivesCachingEnabled(true);
                }
                finally
                {
                    brushFill?.SafeDispose();
                    brushY1?.SafeDispose();
                }
            }
        }

        /// <summary>
        /// One closed fill shape in pixel coordinates, paired with the brush that fills it.
        /// </summary>
        protected struct Polygon
        {
            private readonly IBrush2D _brush;
            private readonly Point[] _points;

            public Polygon(Point[] points, IBrush2D brush2D)
            {
                this._points = points;
                this._brush = brush2D;
            }

            public IBrush2D Brush => this._brush;

            public Point[] Points => this._points;
        }

        /// <summary>
        /// Rebuilds the series so that wherever the Y and Y1 segments between neighbouring points
        /// cross, the crossing point is inserted into both lines.
        /// </summary>
        private XyyPoint2DSeries CreateDiscontinuousPointSeries(Values<double> xValues, Values<double> yValues, Values<double> y1Values, Values<int> indexes, IDiscontinuousDateTimeCalendar calendar)
        {
            int count = yValues.Count;
            var xList = new List<double>(count);
            var yList = new List<double>(count);
            var y1List = new List<double>(count);
            var indexList = new List<int>(count);

            // Each step adds the previous point and then the current one, so interior points
            // appear twice; a series of fewer than two points gives an empty result.
            for (int index = 1; index < count; index++)
            {
                double prevX = xValues[index - 1];
                double prevY = yValues[index - 1];
                double prevY1 = y1Values[index - 1];
                double x = xValues[index];
                double y = yValues[index];
                double y1 = y1Values[index];

                xList.Add(prevX);
                yList.Add(prevY);
                y1List.Add(prevY1);
                indexList.Add(indexes[index - 1]);

                // A crossing is looked for only when the current Y and Y1 are both numbers.
                if (!double.IsNaN(y) && !double.IsNaN(y1))
                {
                    PointUtil.Line line = new PointUtil.Line(prevX, prevY, x, y);
                    var line2 = new PointUtil.Line(prevX, prevY1, x, y1);
                    if (PointUtil.LineSegmentsIntersection2D(line, line2, out var point))
                    {
                        // A crossing X inside a calendar gap is replaced by the current X; the
                        // inserted point gets index -1 because it is not tied to any data point.
                        xList.Add(calendar.IsValueInGap(point.X.ToDateTime()) ? x : point.X);
                        yList.Add(point.Y);
                        y1List.Add(point.Y);
                        indexList.Add(-1);
                    }
                }

                xList.Add(x);
                yList.Add(y);
                y1List.Add(y1);
                indexList.Add(indexes[index]);
            }

            return new XyyPoint2DSeries(
                new Values<double>(xList.ToArray()),
                new Values<double>(yList.ToArray()),
                new Values<double>(y1List.ToArray()),
                new Values<int>(indexList.ToArray()));
        }

        /// <summary>
        /// Walks neighbouring point pairs, closing a polygon at each NaN gap and each crossing of
        /// the Y and Y1 lines; each polygon runs forward along Y, back along Y1 and ends on its
        /// first point.
        /// </summary>
        protected virtual IList<Polygon> CreateBandPolygons(IRenderContext2D renderContext,
            IRenderPassData         renderPassData,
            Values<double>          xValues,
            Values<double>          yValues,
            Values<double>          y1Values,
            IBrush2D                yBrush,
            IBrush2D                y1Brush)
        {
            var polygons = new List<Polygon>();

            int numberOfPoints = yValues.Count;

            var geometryContext = new List<Point>(32);
            // Leading points where Y or Y1 is NaN are skipped, so the first polygon starts at the
            // first point with both values set.
            int startIdx = SkipNaNPoints(yValues, y1Values, 0, numberOfPoints);
            int index = startIdx + 1;

            for (; index < numberOfPoints; index++)
            {
                var prevX = xValues[index - 1];
                var prevY0 = yValues[index - 1];
                var prevY1 = y1Values[index - 1];
                var x = xValues[index];
                var y0 = yValues[index];
                var y1 = y1Values[index];
                // A NaN ends the current polygon at the previous point, covering startIdx up to
                // index minus one.
                if (double.IsNaN(y0) || double.IsNaN(y1))
                {
                    this.AddForwardPoints(startIdx, index, xValues, yValues, renderPassData, geometryContext);
                    this.AddBackwardPoints(startIdx, index, xValues, y1Values, renderPassData, geometryContext);
                    // The brush follows the segment before the split: if prevY0 is below prevY1
                    // the y1Brush is used, otherwise the yBrush.
                    polygons.Add(new Polygon(geometryContext.ToArray(), prevY0.CompareTo(prevY1) < 0 ? y1Brush : yBrush));
                    // The NaN point itself is stepped over before skipping further NaNs; the
                    // loop's own increment then moves to the pair that starts at the new startIdx.
                    index++;
                    index = SkipNaNPoints(yValues, y1Values, index, numberOfPoints);
                    if (index >= numberOfPoints)
                    {
                        break;
                    }

                    startIdx = index;
                    geometryContext = new List<Point>(32);
                }
                else
                {
                    // The two segments from the previous point to this one are tested for a
                    // crossing in data units.
                    PointUtil.Line fillLine = new PointUtil.Line(prevX, prevY0, x, y0);
                    var fillLine2 = new PointUtil.Line(prevX, prevY1, x, y1);
                    if (PointUtil.LineSegmentsIntersection2D(fillLine, fillLine2, out var point))
                    {
                        var xCalc = renderPassData.XCoordinateCalculator;
                        var yCalc = renderPassData.YCoordinateCalculator;
                        var isVerticalChart = renderPassData.IsVerticalChart;
                        // Pixel X of the current and previous points, used to place the crossing
                        // on category and discontinuous axes.
                        float coordinate = (float)xCalc.GetCoordinate(x);
                        var pxPrev = (float) xCalc.GetCoordinate(prevX);

                        var px = this.GetIntersectionCoordinate(
                            coordinate,
                            pxPrev,
                            point.X,
                            prevX,
                            xCalc);
                        var py = yCalc.GetCoordinate(point.Y);

                        var px2d = new Point(
                            px,
                            py);

                        this.AddForwardPoints(startIdx, index, xValues, yValues, renderPassData, geometryContext);

                        // A digital line closes at two points on the current X pixel, at the
                        // previous Y and previous Y1, instead of at the crossing point.
                        if (this.RenderableSeries.IsDigitalLine)
                        {
                            geometryContext.Add(
                                PathGeometryHelper.SwapPointXY(
                                    new Point(
                                        coordinate,
                                        (float)yCalc.GetCoordinate(prevY0)),
                                    isVerticalChart));
                            geometryContext.Add(
                                PathGeometryHelper.SwapPointXY(
                                    new Point(
                                        coordinate,
                                        (float)yCalc.GetCoordinate(prevY1)),
                                    isVerticalChart));
                        }
                        else
                        {
                            geometryContext.Add(PathGeometryHelper.SwapPointXY(px2d, isVerticalChart));
                        }

                        this.AddBackwardPoints(startIdx, index, xValues, y1Values, renderPassData, geometryContext);
                        polygons.Add(new Polygon(geometryContext.ToArray(), prevY0.CompareTo(prevY1) < 0 ? y1Brush : yBrush));
                        // The next polygon starts at this point; for a non-digital line it begins
                        // at the crossing pixel, so the two shapes meet there.
                        startIdx = index;
                        geometryContext = new List<Point>(32);
                        if (!this.RenderableSeries.IsDigitalLine)
                        {
                            geometryContext.Add(PathGeometryHelper.SwapPointXY(px2d, isVerticalChart));
                        }
                    }
                }
            }

            // If the last point has both values, the open polygon is closed up to the end; if it
            // is NaN, the NaN branch has already closed it, and if every point is NaN no polygon
            // is made.
            if (numberOfPoints > 0)
            {
                var finalY0Value = yValues[numberOfPoints - 1];
                var finalY1Value = y1Values[numberOfPoints - 1];
                if (!double.IsNaN(finalY0Value) && !double.IsNaN(finalY1Value))
                {
                    // Finish this polygon and add to group
                    this.AddForwardPoints(startIdx, numberOfPoints, xValues, yValues, renderPassData, geometryContext);
                    this.AddBackwardPoints(startIdx, numberOfPoints, xValues, y1Values, renderPassData, geometryContext);
                    // Uses the final values to pick the brush, by the same rule as the split
                    // points: Y below Y1 gives y1Brush.
                    polygons.Add(new Polygon(geometryContext.ToArray(), finalY0Value < finalY1Value ? y1Brush : yBrush));
                }
            }

            return polygons;
        }

        /// <summary>
        /// Turns a crossing X in data units into a pixel X, with separate handling for category
        /// axes and for crossings that fall in a calendar gap.
        /// </summary>
        private double GetIntersectionCoordinate(double pxCurrent, double pxPrev, double intersectionX, double prevX, ICoordinateCalculator<double> calculator)
        {
            var isGapValue = calculator.IsDiscontinuousAxisCalculator &&
                             ((IDiscontinuousCoordinateCalculator) calculator).Calendar.IsValueInGap(intersectionX.ToDateTime());

            double result;
            if (calculator.IsCategoryAxisCalculator)
            {
                // The difference intersectionX minus prevX scales the pixel step: with prevX 3,
                // crossing 3.25, pxPrev 100 and pxCurrent 140, the result is 110.
                result = pxPrev + (pxCurrent - pxPrev) * (intersectionX - prevX);
            }
            else if (isGapValue)
            {
                // A crossing inside a gap snaps to the current point's pixel.
                result = pxCurrent;
            }
            else
            {
                result = calculator.GetCoordinate(intersectionX);
            }

            return result;
        }

        /// <summary>
        /// Adds the points from startIndex up to endIndex minus one in order, forming the Y side of
        /// a polygon.
        /// </summary>
        private void AddForwardPoints(int startIndex, int endIndex, Values<double> xValues, Values<double> yValues, IRenderPassData renderPassData, List<Point> points)
        {
            for (int i = startIndex; i < endIndex; i++)
            {
                this.AddPoint(
                    xValues[i],
                    yValues[i],
                    points,
                    false,
                    renderPassData);
            }
        }

        /// <summary>
        /// Adds the points from endIndex minus one down to startIndex, forming the Y1 side, then
        /// repeats the polygon's first point to close the ring.
        /// </summary>
        private void AddBackwardPoints(int startIndex, int endIndex, Values<double> xValues, Values<double> yValues, IRenderPassData renderPassData, List<Point> points)
        {
            for (int i = endIndex - 1; i >= startIndex; i--)
            {
                this.AddPoint(
                    xValues[i],
                    yValues[i],
                    points,
                    true,
                    renderPassData);
            }

            points.Add(points[0]);
        }

        /// <summary>
        /// Converts one data point to pixels, swapping X and Y on a vertical chart, and for a
        /// digital line first adds the corner point of a step.
        /// </summary>
        private void AddPoint(double x, double y, List<Point> points, bool isReverse, IRenderPassData renderPassData)
        {
            {
                var xCalc = renderPassData.XCoordinateCalculator;
                var yCalc = renderPassData.YCoordinateCalculator;
                var isVerticalChart = renderPassData.IsVerticalChart;

                float pyCurrent = (float) yCalc.GetCoordinate(y);

                var point = PathGeometryHelper.SwapPointXY(
                    new Point(
                        (float) xCalc.GetCoordinate(x),
                        pyCurrent),
                    isVerticalChart);

                // Forward on a horizontal chart the corner is (new X, previous Y): from (10,50) to
                // (20,30) the points are (20,50) then (20,30); going backward, or on a vertical
                // chart, the corner uses the other pair.
                if (this.RenderableSeries.IsDigitalLine)
                {
                    if (points.Count > 0)
                    {
                        var prevPoint = points[points.Count - 1];

                        points.Add(
                            isReverse ^ isVerticalChart
                                ? new Point(prevPoint.X, point.Y)
                                : new Point(point.X, prevPoint.Y));
                    }
                }

                points.Add(point);
            }
        }

        /// <summary>
        /// Returns the first index from index onward where both Y and Y1 are numbers, or count when
        /// none is left.
        /// </summary>
        private static int SkipNaNPoints(Values<double> yValues, Values<double> y1Values, int index, int count)
        {
            while (index < count && (double.IsNaN(yValues[index]) || double.IsNaN(y1Values[index])))
            {
                index++;
            }

            return index;
        }
    }
}
