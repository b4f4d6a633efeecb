/*
 * Draws a uniform heatmap on a polar chart as a ring sector made of triangles, coloured from a
 * Z-value texture and a colour lookup texture. OnDraw runs only with an IVxRenderContext and runs
 * three steps in order, passing state through the fields. FillCoordinatesData clips the series' X
 * and Y extent to the visible ranges and stores both the polar coordinate bounds and the matching
 * 0-to-1 texture fractions. InitVertices splits the X span into one-unit wedges and maps their
 * corners through the transformation strategy. DrawHeatmap uploads the Z values and lookup table
 * and submits the vertices.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    using System;
    using System.Windows;

    using SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Charting2D.Interop;
    using SciChart.Core;
    using SciChart.Core.Extensions;
    using SciChart.Drawing.Common;

    public class PolarUniformHeatmapSeriesDrawingProvider : BaseDrawingProvider<PolarUniformHeatmapRenderableSeries>
    {
        /// <summary>
        /// Each whole X unit becomes one wedge, and the vertex buffer is sized for COUNT wedges of
        /// VERTICES_PER_CELL vertices (two triangles each).
        /// </summary>
        private const int COUNT = 360;

        private const int VERTICES_PER_CELL = 6;

        private readonly XyColorTextureVertex[] _vertices;

        private int _count;

        /// <summary>
        /// Radial bounds of the drawn ring, clamped to 0 and the chart radius.
        /// </summary>
        private double _sciChartTop;

        private double _sciChartBottom;

        /// <summary>
        /// _y1/_y2 and _x1/_x2 are the visible fractions of the series' Y and X ranges, used as
        /// texture coordinates.
        /// </summary>
        private double _y1;

        private double _y2;

        private double _sciChartLeft;

        private double _sciChartRight;

        private double _x1;

        private double _x2;

        private float[] _arrayToFill;

        private ITexture2D _texture;

        private ITexture2D _lookupTexture;        

        public PolarUniformHeatmapSeriesDrawingProvider(PolarUniformHeatmapRenderableSeries renderableSeries)
             : base(renderableSeries)
        {
            _vertices = new XyColorTextureVertex[COUNT * VERTICES_PER_CELL];
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var context = renderContext as IVxRenderContext;

            if (context != null)
            {
                this.FillCoordinatesData(renderPassData);

                if (ShouldDrawHeatmap())
                {
                    this.InitVertices(renderPassData);

                    this.DrawHeatmap(context);
                }
            }
        }

        private void FillCoordinatesData(IRenderPassData renderPassData)
        {
            var series = (IHeatmapDataSeries)this.RenderableSeries.DataSeries;

            var radius = PolarGeometry.GetRadius(renderPassData.TransformationStrategy.ViewportSize);

            var xAxisAngle = 0;

            var polarXAxis = this.RenderableSeries.XAxis as PolarXAxis;

            if (polarXAxis != null)
            {
                // The rotation is truncated to whole units and subtracted from the X coordinates,
                // so the clamps below limit the span to COUNT units from -rotation; rotation 90
                // limits x to -90..270.
                xAxisAngle = (int)polarXAxis.RotationAngle;
            }

            var y1 = renderPassData.YCoordinateCalculator.GetCoordinate(series.YMin.ToDouble());

            var y2 = renderPassData.YCoordinateCalculator.GetCoordinate(series.YMax.ToDouble());

            if (renderPassData.YCoordinateCalculator.HasFlippedCoordinates)
            {
                ValueSwapper.Swap(ref y1, ref y2);
            }

            this._sciChartTop = Math.Max(y1, 0);

            var x1 = renderPassData.XCoordinateCalculator.GetCoordinate(series.XMin.ToDouble());

            var x2 = renderPassData.XCoordinateCalculator.GetCoordinate(series.XMax.ToDouble());

            if (renderPassData.XCoordinateCalculator.HasFlippedCoordinates)
            {
                ValueSwapper.Swap(ref x1, ref x2);
            }

            x1 -= xAxisAngle;

            x2 -= xAxisAngle;

            var yMin = this.RenderableSeries.YAxis.VisibleRange.Min.ToDouble();

            var yMax = this.RenderableSeries.YAxis.VisibleRange.Max.ToDouble();

            var seriesYMin = series.YMin.ToDouble();

            var seriesYMax = series.YMax.ToDouble();

            this._sciChartBottom = Math.Min(y2, radius);

            // Visible fraction of the series Y range, clamped to 0..1: series 0..100 with visible
            // range 20..150 gives _y1 0.2 and _y2 1.
            this._y1 = Math.Max((yMin - seriesYMin) / (seriesYMax - seriesYMin), 0);

            this._y2 = Math.Min((yMax - seriesYMin) / (seriesYMax - seriesYMin), 1);

            var xMin = this.RenderableSeries.XAxis.VisibleRange.Min.ToDouble();

            var xMax = this.RenderableSeries.XAxis.VisibleRange.Max.ToDouble();

            var seriesXMin = series.XMin.ToDouble();

            var seriesXMax = series.XMax.ToDouble();

            x1 = Math.Max(x1, -xAxisAngle);

            this._sciChartLeft = x1;

            x2 = Math.Min(x2, COUNT - xAxisAngle);

            this._sciChartRight = x2;

            this._x1 = Math.Max((xMin - seriesXMin) / (seriesXMax - seriesXMin), 0);

            this._x2 = Math.Min((xMax - seriesXMin) / (seriesXMax - seriesXMin), 1);
        }

        private bool ShouldDrawHeatmap()
        {
            // False when the clamped radial or angular span is empty, as when the series lies
            // outside the visible range.
            return this._sciChartTop < this._sciChartBottom && this._sciChartLeft < this._sciChartRight;
        }

        private void InitVertices(IRenderPassData renderPassData)
        {
            // Truncation drops fractional edges: left 10.7 and right 40.2 give 30 wedges (180
            // vertices) from unit 10 to 40, with V stepping (_x2 - _x1) / 30.
            var intLeft = (int)this._sciChartLeft;

            var intRight = (int)this._sciChartRight;

            var cellCount = intRight - intLeft;

            var vPos = this._x1;

            var vStep = (this._x2 - this._x1) / cellCount;

            // A flipped axis runs the texture the other way: V starts at _x2 and decreases, and U
            // swaps top and bottom.
            if (renderPassData.XCoordinateCalculator.HasFlippedCoordinates)
            {
                vPos = this._x2;

                vStep *= -1.0;
            }

            var uTop = this._y1;

            var uBottom = this._y2;

            if (renderPassData.YCoordinateCalculator.HasFlippedCoordinates)
            {
                uTop = this._y2;

                uBottom = this._y1;
            }

            this._count = cellCount * VERTICES_PER_CELL;

            var i = 0;

            intLeft++;

            // Each wedge spans units intLeft - 1 to intLeft; its corners at the top and bottom
            // radii go through ReverseTransform and are emitted as triangles
            // topLeft-topRight-bottomRight and topLeft-bottomRight-bottomLeft.
            while (intLeft <= intRight)
            {
                var topLeft = renderPassData.TransformationStrategy.ReverseTransform(new Point(intLeft - 1, this._sciChartTop));

                var topRight = renderPassData.TransformationStrategy.ReverseTransform(new Point(intLeft, this._sciChartTop));

                var bottomLeft = renderPassData.TransformationStrategy.ReverseTransform(new Point(intLeft - 1, this._sciChartBottom));

                var bottomRight = renderPassData.TransformationStrategy.ReverseTransform(new Point(intLeft, this._sciChartBottom));

                this.SetVertexData(i++, topLeft, uTop, vPos);

                this.SetVertexData(i++, topRight, uTop, vPos + vStep);

                this.SetVertexData(i++, bottomRight, uBottom, vPos + vStep);

                this.SetVertexData(i++, topLeft, uTop, vPos);

                this.SetVertexData(i++, bottomRight, uBottom, vPos + vStep);

                this.SetVertexData(i++, bottomLeft, uBottom, vPos);

                vPos += vStep;

                intLeft++;
            }
        }

        private void SetVertexData(int index, Point p, double u, double v)
        {
            // Opaque white vertex colour, with all ARGB bits set.
            this._vertices[index].ColorArgb = uint.MaxValue;

            this._vertices[index].U = (float)u;

            this._vertices[index].V = (float)v;

            this._vertices[index].X = (float)p.X;

            this._vertices[index].Y = (float)p.Y;
        }

        private void DrawHeatmap(IVxRenderContext renderContext)
        {
            var colorMap = this.RenderableSeries.ColorMap;

            var targetType = renderContext.GetType();

            var opacity = this.RenderableSeries.Opacity;

            // Perf optimisation so that we don't convert N times for N data points
            colorMap.InitializeColorMap(opacity);

            var series = (IArrayHeatmapDataSeries)this.RenderableSeries.DataSeries;

            var arrayHeight = series.ArrayHeight;

            var arrayWidth = series.ArrayWidth;

            // Texture width is the array height and height the array width; it and the upload
            // buffer are recreated only when those sizes change or the context can't use the old
            // texture.
            if (this._texture == null || this._texture.Width != arrayHeight ||
                this._texture.Height != arrayWidth || !renderContext.IsCompatibleType<ITexture2D>(this._texture))
            {
                this._texture.SafeDispose();

                this._texture = renderContext.CreateTexture(arrayHeight, arrayWidth, TextureFormats.Float);

                this._arrayToFill = GetVertexArray<float>(this._arrayToFill, arrayHeight * arrayWidth);
            }

            var zValues = series.GetZValuesAsDoubles();

            var height = series.ArrayHeight;

            // Copies the values column by column: with ArrayHeight 3, i = 4 is row 1, column 1, so
            // each column is contiguous in the buffer.
            for (var i = 0; i < zValues.Length; i++)
            {
                var row = i % height;

                var column = i / height;

                this._arrayToFill[i] = (float)zValues[row, column];
            }

            this._texture.SetFloatData(this._arrayToFill);

            var cachedLookupTable = this.RenderableSeries.ColorMap.CachedLookupTable;

            // The colour map's cached lookup table goes into a one-pixel-high BGRA texture,
            // recreated only when its length changes or the context can't use it.
            if (this._lookupTexture == null || this._lookupTexture.Width != cachedLookupTable.Length ||
                !renderContext.IsCompatibleType<ITexture2D>(this._lookupTexture))
            {
                this._lookupTexture.SafeDispose();

                this._lookupTexture = renderContext.CreateTexture(cachedLookupTable.Length, 1, TextureFormats.Bgra8);
            }

            this._lookupTexture.SetData(cachedLookupTable);

            // Submits _count vertices with the colour map's Minimum and Maximum, and linear or
            // point sampling chosen by UseLinearTextureFiltering.
            renderContext.DrawShapedHeatmap(
                this._vertices, 
                0, 
                this._count, 
                this.RenderableSeries.ColorMap.Minimum, 
                this.RenderableSeries.ColorMap.Maximum, 
                this._texture, 
                this._lookupTexture, 
                this.RenderableSeries.UseLinearTextureFiltering ? TextureFiltering.Linear : TextureFiltering.Point);
        }
    }
}
