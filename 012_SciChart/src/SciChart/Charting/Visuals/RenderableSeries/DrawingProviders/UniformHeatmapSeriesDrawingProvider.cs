/*
 * Turns a uniform heatmap series into pixels, either as a texture or as per-cell rectangles with
 * optional value labels. For the texture path, DrawHeatmapAsTexture snaps the target rect for one-
 * or two-cell axes and thins out cells when there are more cells than pixels.
 * GetColorDataForTexture then fills the shared colour buffer row by row through a FillContext or a
 * PeakFillContext, in parallel when the parent surface enables multithreaded rendering. The rect
 * and label paths store cell size and origin in fields that the offset overrides read back.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class UniformHeatmapSeriesDrawingProvider : BaseHeatmapDrawingProvider<FastUniformHeatmapRenderableSeries>
    {
        /// <summary>
        /// Cell size and heatmap origin of the full, unthinned grid. DrawHeatmapAsRects and
        /// DrawHeatmapLabels write them before calling the base method, and GetHorizontalOffset and
        /// GetVerticalOffset read them.
        /// </summary>
        private double _noSmoothCellWidth;
        private double _noSmoothHeatmapCellHeight;
        private double _noSmoothHeatmapOffsetX;
        private double _noSmoothHeatmapOffsetY;
        /// <summary>
        /// Backing field of PeakDetector. When it is null, texture colours come from raw cell
        /// values even if AutoPeakDetection is on.
        /// </summary>
        private IHeatmapPeakDetector _peakDetector;
        
        public UniformHeatmapSeriesDrawingProvider(FastUniformHeatmapRenderableSeries renderableSeries) : base(renderableSeries)
        {
        }

        public IHeatmapPeakDetector PeakDetector
        {
            get => _peakDetector;
            set => _peakDetector = value;
        }

        protected override void DrawHeatmapAsTexture(IRenderContext2D renderContext, Rect heatmapRect)
        {
            int xInc, yInc;

            // An empty grid in either direction draws nothing.
            if (_horCellCount <= 0 || _vertCellCount <= 0)
            {
                return;
            }

            // Only non-WPF render contexts get their rect snapped to the viewport. The WPF context
            // (WpfRenderContext2D) would take heatmapRect unchanged, but no render surface built
            // here hands it out (SciChart.Drawing keeps its WpfRenderContext internal and makes
            // none), so every context snaps it.
            {
                heatmapRect = AlignHeatmapRect(
                    heatmapRect.Left,
                    heatmapRect.Top,
                    heatmapRect.Width,
                    heatmapRect.Height,
                    renderContext.ViewportSize,
                    _horCellCount,
                    _vertCellCount);
            }
            // Example: 1000 columns over a 300-pixel width give step 3 and a returned count of
            // 333. 200 columns over 300 pixels give step 1 and 200.
            xInc = GetSmoothingShift(_horCellCount, heatmapRect.Width, out var horStep);
            yInc = GetSmoothingShift(_vertCellCount, heatmapRect.Height, out var vertStep);

            // A rect narrower than a pixel can drive the returned count to zero, so it is forced
            // up to 1. Example: one cell over half a pixel gives step 2, and integer division then
            // gives count 0.
            if (xInc <= 0)
            {
                xInc = 1;
            }

            if (yInc <= 0)
            {
                yInc = 1;
            }

            // The base increments are multiplied by the thinning step. Example: an increment of 1
            // and a step of 3 give 3, while a step of 1 leaves it as it was.
            _horInc *= horStep;
            _vertInc *= vertStep;

            base.DrawHeatmapAsTexture(renderContext, heatmapRect, xInc, yInc, true);
        }

        /// <summary>
        /// Snaps each axis independently against the viewport. Only one- and two-cell axes are
        /// changed; larger grids pass through as given.
        /// </summary>
        private Rect AlignHeatmapRect(double x, double y, double width, double height, Size viewport, int horCellCount, int vertCellCount)
        {
            double viewWidth = viewport.Width;
            int count = horCellCount;
            AlignHeatmapRectDim(ref x, ref width, viewWidth, count);
            AlignHeatmapRectDim(ref y, ref height, viewport.Height, vertCellCount);
            return new Rect(x, y, width, height);
        }

        private void AlignHeatmapRectDim(
            ref double x,
            ref double width,
            double viewWidth,
            int horCellCount)
        {
            var right = x + width;
            // Two cells overflowing both edges: the rect is re-centred on its old centre, first
            // clamped to the viewport. Its width becomes twice the centre's distance to the
            // farther viewport edge.
            if (horCellCount == 2 && x < 0 && right > viewWidth)
            {
                // Example: viewport 100, x = -50, width 300. The centre 100 is kept, and since it
                // is not left of 50, d = 100, width = 200 and x = 0.
                var centerX = Math.Max(0, Math.Min(viewWidth, x + width / 2));
                var d = centerX < viewWidth / 2 ? viewWidth - centerX : centerX;
                width = d * 2;
                x = centerX - width / 2;
            }
            // A single cell is cut to the viewport width. If it started left of 0, x becomes
            // min(right - width, 0). Example: viewport 100, x = -30, width 200 gives width 100 and
            // x = min(70, 0) = 0. With x = -30 and width 50, right - width = -30, so x stays at
            // -30.
            if (horCellCount == 1)
            {
                width = Math.Min(viewWidth, width);
                if (x < 0)
                {
                    x = Math.Min(right - width, 0);
                }
            }
        }

        /// <summary>
        /// Thins a cell count to fit a pixel size. When cells outnumber pixels, cellStep is the
        /// truncated ratio and the count is divided by it. Otherwise the step is 1 and the count is
        /// returned unchanged.
        /// </summary>
        private int GetSmoothingShift(int cellCount, double size, out int cellStep)
        {
            cellStep = 1;
            if (cellCount > size)
            {
                cellStep = (int) (cellCount / size);
                cellCount /= cellStep;
            }
            return cellCount;
        }

        protected override void DrawHeatmapLabels(IRenderContext2D renderContext, Rect heatmapRect)
        {
            // Cell size here is taken over the full grid, not the thinned one used for textures.
            _noSmoothCellWidth = heatmapRect.Width/_horCellCount;
            _noSmoothHeatmapCellHeight = heatmapRect.Height/_vertCellCount;

            // The formatted text for value 0 at the series font size serves as a sample label.
            // Labels are drawn, and offsets stored, only when cells are strictly wider and taller
            // than that sample.
            var textSize = RenderableSeries.FormatDataValue(0d, 0, 0).Measure((float)RenderableSeries.FontSize);
            if (_noSmoothCellWidth > textSize.Width && _noSmoothHeatmapCellHeight > textSize.Height)
            {
                _noSmoothHeatmapOffsetX = heatmapRect.X;
                _noSmoothHeatmapOffsetY = heatmapRect.Y;

                base.DrawHeatmapLabels(renderContext, heatmapRect);
            }
        }

        protected override void DrawHeatmapAsRects(IRenderContext2D renderContext, Rect heatmapRect)
        {
            // Stored before the base call so that GetHorizontalOffset and GetVerticalOffset return
            // positions within this rect.
            _noSmoothCellWidth = heatmapRect.Width / _horCellCount;
            _noSmoothHeatmapCellHeight = heatmapRect.Height / _vertCellCount;
            _noSmoothHeatmapOffsetX = heatmapRect.X;
            _noSmoothHeatmapOffsetY = heatmapRect.Y;

            base.DrawHeatmapAsRects(renderContext, heatmapRect);
        }

        protected override double GetHorizontalOffset(int xInd)
        {
            // Returns the right edge of column xInd, not its left edge. Example: origin 10, cell
            // width 20 and xInd 0 give 30.
            return _noSmoothHeatmapOffsetX + _noSmoothCellWidth * (xInd + 1);
        }

        protected override double GetVerticalOffset(int yInd)
        {
            // Bottom edge of row yInd, counted from the rect's top in the same way as the
            // horizontal offset.
            return _noSmoothHeatmapOffsetY + _noSmoothHeatmapCellHeight*(yInd + 1);
        }

        protected override void GetColorDataForTexture(int xStartInd, int textureWidth, int xInc, int yStartInd, int textureHeight, int yInc)
        {
            // Both are cast with as, so either is null when the series holds some other type.
            var heatmapColorPaletteProvider = RenderableSeries.PaletteProvider as IHeatmapPaletteProvider;
            var dataSeries = RenderableSeries.DataSeries as IArrayHeatmapDataSeries;
            var peakDetector = PeakDetector;
            HeatmapColorPalette cmap = RenderableSeries.ColorMap;
            var opacity = RenderableSeries.Opacity;

            // Peak colouring needs both the flag and a detector. Otherwise plain cell values are
            // used.
            if (RenderableSeries.AutoPeakDetection && peakDetector != null)
            {
                GetColorFromPeakValues(xStartInd, textureWidth, xInc, yStartInd, textureHeight, yInc, opacity, peakDetector, cmap, heatmapColorPaletteProvider, dataSeries);
                return;
            }

            GetColorFromValues(xStartInd, textureWidth, xInc, yStartInd, textureHeight, yInc, opacity, cmap, heatmapColorPaletteProvider, dataSeries);
        }

        private void GetColorFromPeakValues(int xStartInd, int textureWidth, int xInc, int yStartInd, int textureHeight, int yInc, double opacity,
            IHeatmapPeakDetector peakDetector, HeatmapColorPalette cmap, IHeatmapPaletteProvider heatmapColorPaletteProvider, IArrayHeatmapDataSeries dataSeries)
        {
            var context = new PeakFillContext
            {
                StartX = xStartInd,
                StartY = yStartInd,
                YIncrement = yInc,
                Owner = this,
                PeakDetector = peakDetector,
                TextureWidth = textureWidth,
                DataSeries = dataSeries,
                Palette = cmap,
                PaletteProvider = heatmapColorPaletteProvider,
                Opacity = opacity,
                XIncrement = xInc,
            };
            // The detector gets direction and step size separately. Example: XIncrement -3 gives
            // XSign -1 and AbsXIncrement 3.
            context.XSign = Math.Sign(context.XIncrement);
            context.YSign = Math.Sign(context.YIncrement);
            context.AbsXIncrement = Math.Abs(context.XIncrement);
            context.AbsYIncrement = Math.Abs(context.YIncrement);

            // For a vertical heatmap, FillRow swaps the two indices it hands the detector. The
            // signs and step sizes are swapped here too so that each stays with its index.
            if (_isVertical)
            {
                ValueSwapper.Swap(ref context.AbsXIncrement, ref context.AbsYIncrement);
                ValueSwapper.Swap(ref context.XSign, ref context.YSign);
            }

            // Called once per fill, before any row is filled, with the current Z values.
            context.PeakDetector.OnBeginHeatmapDraw(_zValues, RenderableSeries);

            // Row y writes only buffer cells y*TextureWidth through (y+1)*TextureWidth-1. Rows
            // therefore fill disjoint slices, whether they run in parallel or in sequence.
            if (RenderableSeries.GetParentSurface().EnableMultiThreadedRendering)
            {
                Parallel.For(0, textureHeight, context.FillRow);
                return;
            }
            for (var y = 0; y < textureHeight; y++)
            {
                context.FillRow(y);
            }
        }

        private void GetColorFromValues(int xStartInd, int textureWidth, int xInc, int yStartInd, int textureHeight, int yInc, double opacity,
            HeatmapColorPalette cmap, IHeatmapPaletteProvider heatmapColorPaletteProvider, IArrayHeatmapDataSeries dataSeries)
        {
            var context = new FillContext
            {
                StartX = xStartInd,
                StartY = yStartInd,
                YIncrement = yInc,
                Owner = this,
                TextureWidth = textureWidth,
                DataSeries = dataSeries,
                Palette = cmap,
                PaletteProvider = heatmapColorPaletteProvider,
                Opacity = opacity,
                XIncrement = xInc,
            };

            if (RenderableSeries.GetParentSurface().EnableMultiThreadedRendering)
            {
                Parallel.For(0, textureHeight, context.FillRow);
                return;
            }
            for (var y = 0; y < textureHeight; y++)
            {
                context.FillRow(y);
            }
        }

        /// <summary>
        /// Per-fill state for peak colouring, with one instance shared by all rows. FillRow only
        /// reads its fields and writes into the owner's colour buffer.
        /// </summary>
        private sealed class PeakFillContext
        {
            public int StartX;
            public int StartY;
            public int YIncrement;
            public UniformHeatmapSeriesDrawingProvider Owner;
            public IHeatmapPeakDetector PeakDetector;
            public int XSign;
            public int AbsXIncrement;
            public int YSign;
            public int AbsYIncrement;
            public int TextureWidth;
            public IArrayHeatmapDataSeries DataSeries;
            public HeatmapColorPalette Palette;
            public IHeatmapPaletteProvider PaletteProvider;
            public double Opacity;
            public int XIncrement;

            internal void FillRow(int y)
            {
                var xInd = StartX;
                // Row y starts StartY plus y steps in. Each column then advances xInd by
                // XIncrement, whose sign sets the direction.
                var yInd = StartY + y * YIncrement;
                for (var x = 0; x < TextureWidth; x++)
                {
                    var firstInd = xInd;
                    var secondInd = yInd;
                    if (Owner._isVertical)
                    {
                        firstInd = yInd;
                        secondInd = xInd;
                    }

                    // The detector returns the peak value and where it was found. That position,
                    // not the texel's own index, goes to GetColor, with the row before the column.
                    var peakVal = PeakDetector.GetPeakZValue(firstInd, XSign, AbsXIncrement, secondInd, YSign, AbsYIncrement, out var peakXInd, out var peakYInd);

                    Owner._colorData[y * TextureWidth + x] = Owner.GetColor(DataSeries, peakVal, peakYInd, peakXInd, Palette, PaletteProvider, Opacity);
                    xInd += XIncrement;
                }
            }
        }

        /// <summary>
        /// Same row walk as PeakFillContext but without a detector. Each texel is coloured from the
        /// cell at yInd and xInd, in that argument order.
        /// </summary>
        private sealed class FillContext
        {
            public int StartX;
            public int StartY;
            public int YIncrement;
            public UniformHeatmapSeriesDrawingProvider Owner;
            public int TextureWidth;
            public IArrayHeatmapDataSeries DataSeries;
            public HeatmapColorPalette Palette;
            public IHeatmapPaletteProvider PaletteProvider;
            public double Opacity;
            public int XIncrement;

            internal void FillRow(int y)
            {
                var xInd = StartX;
                var yInd = StartY + y * YIncrement;
                for (var x = 0; x < TextureWidth; x++)
                {
                    Owner._colorData[y * TextureWidth + x] =
                        Owner.GetColor(DataSeries, yInd, xInd, Palette, PaletteProvider, Opacity);
                    xInd += XIncrement;
                }
            }
        }
    }
}
