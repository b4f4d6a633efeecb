/*
 * Draws the points of an extreme scatter series as bitmap sprites, choosing one of three paths on
 * each draw. With a native render context, a bitmap point marker and native-capable coordinate
 * calculators, points are converted to screen vertices by a native processor in one or more
 * batches, with optional palette colors, and drawn with a cached sprite. When a managed extreme
 * context, a bitmap marker and a palette provider are present, points are thinned through a visit
 * grid and packed into a shared vertex buffer, with selected points at the front and the rest at
 * the back, then drawn as two sprite ranges. In all other cases drawing goes to the legacy point
 * marker renderer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using SciChart.Charting2D.Interop;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Core.Extensions;
using SciChart.Data;
using SciChart.Data.Model;
using SciChart.Charting.Model.DataSeries;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    [Obsolete("The ExtremeScatterSeriesDrawingProvider is now obsolete, has been superseded by the PointMarkerDrawingProvider")]
    public class ExtremeScatterSeriesDrawingProvider : BaseDrawingProvider<ExtremeScatterRenderableSeries>
    {
        /// <summary>
        /// White is used to create the sprite when a palette colors the points, and as the selected
        /// color when no selected marker exists.
        /// </summary>
        private readonly Color neutralColor = Colors.White;

        /// <summary>
        /// Sprite cached between draws for the native path; property changes and render-context
        /// changes dispose it and set it to null.
        /// </summary>
        private ISprite2D extremeSprite;
        private readonly List<string> extremePointMarkerRelatedPropertyNames;
        /// <summary>
        /// Vertex buffer shared by all managed-path draws; it is resized to the point count at the
        /// start of each draw and cleared at the end.
        /// </summary>
        private readonly Values<ColoredVertex> extremeVerticesBuffer = new Values<ColoredVertex>(0);
        private readonly VisitGrid visitGrid = new VisitGrid();

        public ExtremeScatterSeriesDrawingProvider(ExtremeScatterRenderableSeries renderableSeries) : base(renderableSeries)
        {
            // Property names tied to the PointMarker expression; a change to any of them discards
            // the cached sprite.
            extremePointMarkerRelatedPropertyNames = renderableSeries.ObservePropertyNames(s => s.PointMarker);
        }

        public override void OnNotifySeriesPropertyChanged(string propertyName)
        {
            base.OnNotifySeriesPropertyChanged(propertyName);
            if (extremePointMarkerRelatedPropertyNames.Contains(propertyName))
            {
                extremeSprite.SafeDispose();
                extremeSprite = null;
            }
        }

        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);
            // A sprite whose type the current render context does not accept cannot be drawn with
            // it, so it is disposed at the start of the pass.
            if (extremeSprite != null && !renderContext.IsCompatibleType(extremeSprite))
            {
                extremeSprite.SafeDispose();
                extremeSprite = null;
            }
        }

        public override unsafe void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var renderData = renderPassData != null ? renderPassData.PointSeries : null;

            BitmapSpriteBase bmpSpriteBase = RenderableSeries.PointMarker as BitmapSpriteBase;
            BitmapSpriteBase selectedSprite = RenderableSeries.SelectedPointMarker as BitmapSpriteBase;
            ArgumentGuard.NotNull(renderData, "renderData");
            IExtremeRenderContext2D extremeRenderContext = renderContext.AsExtremeRenderContext();

            IExtremePointMarkerPaletteProvider palettePtr = RenderableSeries.PaletteProvider as IExtremePointMarkerPaletteProvider;
            NativeRenderContext nativeRenderContext = renderContext as NativeRenderContext;

            // The native path needs both a NativeRenderContext and a BitmapSpriteBase marker;
            // otherwise it is skipped entirely.
            if (nativeRenderContext != null && bmpSpriteBase != null)
            {
                // If the series is not valid for drawing or the calculators cannot go native,
                // control falls through to the fallback paths below.
                if (RenderableSeries.IsValidForDrawing && renderPassData != null && renderPassData.SupportsNativeCoordinateCalculators)
                {
                    int numVertices = renderData.Count; // number of points
                    int batchOffsetIndex = 0;           // current offsetIndex

                    // WPF Point marker set-up for X2 usage...
                    this.extremeSprite = palettePtr != null ?
                            ((ISpriteFactory)bmpSpriteBase).CreateColoredSprite(nativeRenderContext, neutralColor, neutralColor)
                            : ((ISpriteFactory)bmpSpriteBase).CreateColoredSprite(nativeRenderContext, bmpSpriteBase.Stroke, bmpSpriteBase.Fill);


                    // With a palette, the sprite above is built with the neutral color for stroke
                    // and fill, and per-point colors are written into the vertices later; without
                    // one, the marker's own stroke and fill are used. A null sprite ends the draw
                    // with nothing rendered and no fallback.
                    if (extremeSprite == null)
                    {
                        return;
                    }

                    // Every vertex starts with this neutral color; the palette loop below
                    // overwrites it per point.
                    uint neutralArgb = BRATETORRenderContext.s_uiNeutralColor;

                    using (var xNativeCalc = renderPassData.XCoordinateCalculator.ToNativeCalculator(eAxisType.X, renderData.OriginalXType))
                    using (var yNativeCalc = renderPassData.YCoordinateCalculator.ToNativeCalculator(eAxisType.Y, renderData.OriginalYType))
                    {
                        ArgumentGuard.NotNull(xNativeCalc, "xCalculator");
                        ArgumentGuard.NotNull(yNativeCalc, "yCalculator");

                        // The lock may return fewer vertices than requested, so points are drawn
                        // in batches. For example, 100,000 points with a lock that grants 40,000
                        // give batches at offsets 0, 40,000 and 80,000, the last holding 20,000.
                        while (numVertices > 0)
                        {
                            var spritesVerticesBuffer = nativeRenderContext.LockSpritesVertices((uint) numVertices);
                            int batchVertices = ((int) spritesVerticesBuffer.m_uiVertexCount);
                            var bufferBytePtr = spritesVerticesBuffer.GetPointer();

                            // transforms x, y values to xy screen coords using coord calcs
                            using (BRATETORVertexTransform spriteTransfrom = BRATETORXySpriteVertexProcessor.ProcessAsXyColorVertex(
                                renderData.XValues.Items, renderData.YValues.Items, neutralArgb, renderPassData.IsVerticalChart, bufferBytePtr, batchVertices, batchOffsetIndex,
                                xNativeCalc, yNativeCalc, true))
                            {
                                // type casting nativePtr "bufferPtr" as ptr to XySpriteVertex struct to set color per point
                                // finally copies back to vertex buffer prepping it for final drawing
                                if (palettePtr != null)
                                {
                                    // The locked buffer is viewed as XySpriteVertex entries.
                                    // Palette colors are read by global point index i and written
                                    // at buffer-local index i - batchOffsetIndex, so the palette
                                    // needs at least renderData.Count colors.
                                    var bufferPtr = (XySpriteVertex*)(void*)(IntPtr)bufferBytePtr;
                                    Color[] colorArray = palettePtr.Colors.Items;

                                    for (int i = batchOffsetIndex; i < batchOffsetIndex + batchVertices; i++)
                                    {
                                        var argb = colorArray[i].ToArgb();
                                        bufferPtr[i - batchOffsetIndex].FillColorArgb = argb;
                                        bufferPtr[i - batchOffsetIndex].StrokeColorArgb = argb;
                                    }
                                }

                                // The buffer is unlocked only after all colors are written and
                                // before the batch is drawn.
                                nativeRenderContext.UnlockSpritesVertices();

                                nativeRenderContext.DrawSpritesBatch(null, batchVertices, this.extremeSprite, null, spriteTransfrom, 1.0f);

                                // Loop back in case the batch size was larger than the SciChart.Drawing vertex buffer, rendering as multiple batches
                                numVertices -= batchVertices;
                                batchOffsetIndex += batchVertices;
                            }
                        }
                    }
                    // The native path is complete, so the fallback code below is not run.
                    return;
                }
            }

            // Fall back to legacy point marker rendering
            if (renderPassData == null || extremeRenderContext == null || renderData == null || bmpSpriteBase == null || palettePtr == null)
            {
                // Any missing prerequisite sends drawing to the legacy renderer, including the
                // case where no palette provider is present.
                new LegacyPointMarkerRenderer(RenderableSeries, RenderableSeries.GetPointMarker(), RenderableSeries.SelectedPointMarker).Draw(renderContext, renderData, renderPassData);
                return;
            }

            var xCalculator = renderPassData.XCoordinateCalculator;
            var isVertical = renderPassData.IsVerticalChart;
            var yValues = renderData.YValues.Items;
            var xValues = renderData.XValues.Items;
            var count = renderData.Count;
            // Half sizes center the sprite on the point. For example, a 9x7 marker at (100, 50)
            // gets its top-left corner at (95.5, 46.5).
            var offsetsWidth = bmpSpriteBase.Width * 0.5;
            var offsetsHeight = bmpSpriteBase.Height * 0.5;
            var yCalculator = renderPassData.YCoordinateCalculator;
            var colors = palettePtr.Colors.Items;

            // This color is used only in the selected branch, which requires selectedSprite, so
            // the white default is not drawn in practice.
            var neutralSelectedColor = ((selectedSprite != null ? selectedSprite.Fill : neutralColor)).ToInt();
            var selectedOffsetWidth = 0.0;
            var selectedOffsetHeight = 0.0;

            if (selectedSprite != null)
            {
                selectedOffsetWidth = selectedSprite.Width * 0.5;
                selectedOffsetHeight = selectedSprite.Height * 0.5;
            }

            // On a vertical chart the screen coordinates are swapped at each point, so the
            // centering offsets are swapped to match.
            if (isVertical)
            {
                ValueSwapper.Swap(ref offsetsWidth, ref offsetsHeight);
            }

            if (isVertical)
            {
                ValueSwapper.Swap(ref selectedOffsetWidth, ref selectedOffsetHeight);
            }

            try
            {
                // The buffer holds two regions: selected vertices grow upward from slot 0 and
                // unselected ones grow downward from slot count-1. Slots between the two regions
                // stay unused.
                extremeVerticesBuffer.Count = count;
                // The grid covers the viewport, and only points for which TryMarkCell returns true
                // are stored, which thins out dense data.
                visitGrid.ResetGrid(renderContext.ViewportSize);
                var metadatas = this.RenderableSeries.DataSeries?.Metadata;

                var visibleVerticesCount = count;
                var selectedVerticesCount = 0;

                // Points are walked from last to first, and this order decides which point reaches
                // a grid cell first.
                for (var i = count - 1; i >= 0; i--)
                {
                    var yValue = yValues[i];

                    if (double.IsNaN(yValue))
                    {
                        continue;
                    }

                    var coordX = (float)xCalculator.GetCoordinate(xValues[i]);
                    var coordY = (float)yCalculator.GetCoordinate(yValue);

                    if (isVertical)
                    {
                        ValueSwapper.Swap(ref coordX, ref coordY);
                    }

                    if (visitGrid.TryMarkCell(coordX, coordY))
                    {
                        // Indexes maps the render-data position to the data series index, which is
                        // the index used to look up metadata.
                        var index = renderData.Indexes[i];

                        var metadata = metadatas != null ? metadatas[index] : null;

                        int flatIndex;
                        float xPositionToUse;
                        float yPositionToUse;
                        int colorToUse;

                        // For example, with count 10, 2 kept selected points and 5 kept unselected
                        // points, the selected ones land in slots 0 and 1, the unselected ones in
                        // slots 9 down to 5, and visibleVerticesCount ends at 5.
                        if (selectedSprite != null && metadata != null && metadata.IsSelected)
                        {
                            flatIndex = selectedVerticesCount++;
                            xPositionToUse = (float)(coordX - selectedOffsetWidth);
                            yPositionToUse = (float)(coordY - selectedOffsetHeight);
                            colorToUse = neutralSelectedColor;
                        }
                        else
                        {
                            // The back-region cursor is pre-decremented, so the first unselected
                            // vertex goes into slot count-1.
                            flatIndex = visibleVerticesCount = visibleVerticesCount - 1;
                            xPositionToUse = (float)(coordX - offsetsWidth);
                            yPositionToUse = (float)(coordY - offsetsHeight);
                            // Unselected points take their palette color at render position i, not
                            // at the data series index.
                            colorToUse = (colors[i]).ToInt();
                        }

                        extremeVerticesBuffer[flatIndex] = new ColoredVertex
                        {
                            X = xPositionToUse,
                            Y = yPositionToUse,
                            ColorArgb = colorToUse
                        };
                    }
                }

                // Unselected markers are drawn first, so selected markers appear on top. The first
                // range runs from visibleVerticesCount to the end of the buffer.
                DrawPointMarkers(bmpSpriteBase, renderContext, extremeRenderContext, new SpriteRange { StartIndex = visibleVerticesCount, Count = count - visibleVerticesCount });
                DrawPointMarkers(selectedSprite, renderContext, extremeRenderContext, new SpriteRange { StartIndex = 0, Count = selectedVerticesCount });
            }
            finally
            {
                // This runs even if drawing throws, so the shared buffer does not keep this pass's
                // vertices.
                extremeVerticesBuffer.Clear(false);
            }
        }

        /// <summary>
        /// Draws one contiguous range of the shared vertex buffer with a single sprite. It returns
        /// early for a null sprite, such as when there is no selected marker, or for an empty
        /// range.
        /// </summary>
        private void DrawPointMarkers(BitmapSpriteBase spriteBitmap, IRenderContext2D renderContext, IExtremeRenderContext2D extremeRenderContext, SpriteRange drawSection)
        {
            if (spriteBitmap == null || drawSection.Count <= 0)
            {
                return;
            }

            // The batch is opened with the neutral color, so each vertex's ColorArgb supplies the
            // color; BeginBatch and EndBatch must bracket the draw call.
            spriteBitmap.BeginBatch(renderContext, neutralColor, neutralColor);
            extremeRenderContext.DrawColoredSprites(spriteBitmap.GetSprite(), extremeVerticesBuffer.Items, drawSection.StartIndex, drawSection.Count);
            spriteBitmap.EndBatch(renderContext);
        }

        /// <summary>
        /// Start index and count of one slice of the shared vertex buffer.
        /// </summary>
        private struct SpriteRange
        {
            public int Count;
            public int StartIndex;
        }
    }
}
