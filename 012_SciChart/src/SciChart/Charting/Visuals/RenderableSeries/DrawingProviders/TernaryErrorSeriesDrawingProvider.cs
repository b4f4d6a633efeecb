/*
 * Draws ternary error bars. For each data point, the axis chosen by ErrorDirection gets a low and
 * a high error, which are turned into two ternary points joined by a line, with a short cap across
 * each end. GetAxisErrors scales the errors when ErrorType is not Absolute and shrinks any side
 * that would push a coordinate below zero. DrawErrorBarPoints then draws the bar and, through
 * CapCoordinate, only the caps of sides left unshrunk.
 */
using System;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Drawing.Extensions;
using System.Windows.Shapes;
using System.Windows.Media;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class TernaryErrorSeriesDrawingProvider : BaseTernarySeriesDrawingProvider<TernaryErrorBarRenderableSeries>
    {
        public TernaryErrorSeriesDrawingProvider(TernaryErrorBarRenderableSeries renderableSeries) : base(renderableSeries)
        {
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var dataSeries = this.RenderableSeries.DataSeries;
            var renderPassData1 = (TernaryRenderPassData) renderPassData;
            if (dataSeries == null || !dataSeries.HasValues || renderPassData1 == null) return;
            // The Line is never added to a visual tree here; it only carries stroke colour,
            // thickness and opacity into GetStyledPen.
            var path = new Line
            {
                Stroke = new SolidColorBrush(this.RenderableSeries.Stroke),
                StrokeThickness = this.RenderableSeries.StrokeThickness,
                Opacity = this.RenderableSeries.Opacity
            };
            
            using (var linePen = renderContext.GetStyledPen(path, true))
            {
                var xValues = this.RenderableSeries.DataSeries.XValues;
                var yValues = this.RenderableSeries.DataSeries.YValues;
                var zValues = this.RenderableSeries.DataSeries.ZValues;;

                for (int i = 0; i < this.RenderableSeries.DataSeries.Count; i++)   
                {
                    // Both values are reset from the series for every point, because GetAxisErrors
                    // rewrites them through ref.
                    double errorLowY = this.RenderableSeries.LowError;
                    double errorHighY = this.RenderableSeries.HighError;

                    double x = xValues[i];
                    double y = yValues[i];
                    double z = zValues[i];

                    bool drawCap = true;
                    bool drawErr = true;

                    if (this.RenderableSeries.ErrorDirection == ErrorDirection.XAxis)
                    {
                        GetAxisErrors(x, y, z, ref errorLowY, ref errorHighY, out drawErr, out drawCap);

                        // The erroring coordinate moves by the full error while the other two move
                        // half as much the other way, so the sum of the three stays the same.
                        // Example: x=0.5, y=0.3, z=0.2 with high error 0.1 gives (0.6, 0.25,
                        // 0.15).
                        var lowPoint = renderPassData1.Calculators.GetIntersectionCoord(x + errorHighY,
                            y - errorHighY / 2, z - errorHighY / 2);
                        var highPoint = renderPassData1.Calculators.GetIntersectionCoord(x - errorLowY,
                            y + errorLowY / 2, z + errorLowY / 2);
                        DrawErrorBarPoints(renderContext, linePen, lowPoint, highPoint, drawErr, drawCap);
                    }
                    else if (this.RenderableSeries.ErrorDirection == ErrorDirection.YAxis)
                    {
                        GetAxisErrors(y, x, z, ref errorLowY, ref errorHighY, out drawErr, out drawCap);

                        var lowPoint = renderPassData1.Calculators.GetIntersectionCoord(x - errorHighY / 2, y + errorHighY,
                            z - errorHighY / 2);
                        var highPoint = renderPassData1.Calculators.GetIntersectionCoord(x + errorLowY / 2, y - errorLowY,
                            z + errorLowY / 2);
                        DrawErrorBarPoints(renderContext, linePen, lowPoint, highPoint, drawErr, drawCap);
                    }
                    else if (this.RenderableSeries.ErrorDirection == ErrorDirection.ZAxis)
                    {
                        GetAxisErrors(z, x, y, ref errorLowY, ref errorHighY, out drawErr, out drawCap);

                        var lowPoint = renderPassData1.Calculators.GetIntersectionCoord(x - errorHighY/2,
                            y - errorHighY/2, z + errorHighY);
                        var highPoint = renderPassData1.Calculators.GetIntersectionCoord(x + errorLowY/2, y + errorLowY/2,
                            z - errorLowY);
                        DrawErrorBarPoints(renderContext, linePen, lowPoint, highPoint, drawErr, drawCap);
                    }
                }
            }
        }
        private void GetAxisErrors(double targetCoordinate1, double targetCoordinate2, double targetCoordinate3,
            ref double lowCoordinateError, ref double hightCoordinateError, out bool drawError, out bool drawCap)
        {
            switch (this.RenderableSeries.ErrorType)
            {
                case ErrorType.Absolute:
                    break;
                default:
                    // For any non-Absolute type the errors become fractions of the coordinate they
                    // apply to, so 0.1 on 0.4 becomes 0.04.
                    var tmp1 = lowCoordinateError * targetCoordinate1;
                    var tmp2 = hightCoordinateError * targetCoordinate1;
                    lowCoordinateError = tmp1;
                    hightCoordinateError = tmp2;
                    break;
            }

            // The low side is clamped so targetCoordinate1 minus the low error never falls below
            // zero, and drawError reports whether it was left unclamped. Example: 0.3 with low
            // error 0.5 gives tmpErrLow -0.2, so the low error becomes 0.3 and drawError is false.
            var tmpErrLow = targetCoordinate1 - lowCoordinateError;
            drawError = tmpErrLow > 0;
            lowCoordinateError = drawError ? lowCoordinateError : lowCoordinateError + tmpErrLow;

            // The high side takes half the error from the other two coordinates, so the smaller of
            // them sets the clamp. Example: 0.2 and 0.5 with high error 0.6 give tmp -0.1, so the
            // error becomes 0.4 and 0.2 - 0.4/2 is 0.
            var tmp = Math.Min(targetCoordinate2 - hightCoordinateError/2, targetCoordinate3 - hightCoordinateError/2);
            drawCap = tmp > 0;
            hightCoordinateError = drawCap ? hightCoordinateError : hightCoordinateError + tmp * 2;
        }

        private void DrawErrorBarPoints(IRenderContext2D renderContext, IPen2D linePen,
            Point lowPoint,
            Point highPoint, bool drawErr, bool drawCap)
        {
            // Nothing, not even a cap, is drawn unless both end points pass IsValidCoord.
            if (RenderableSeries.IsValidCoord(lowPoint) && RenderableSeries.IsValidCoord(highPoint))
            {
                renderContext.DrawLine(linePen, highPoint, lowPoint);
                if (drawCap)
                {
                    // Point is a struct, so start and end are copies and the second cap still
                    // starts from the unchanged points. This cap is centred on lowPoint, the end
                    // built from the high error.
                    var start = lowPoint;
                    var end = highPoint;
                    CapCoordinate(ref start, ref end, this.RenderableSeries.ErrorBarCupLength);
                    renderContext.DrawLine(linePen, end, start);
                }
                if (drawErr)
                {
                    var start = lowPoint;
                    var end = highPoint;
                    // With the arguments swapped, this cap is centred on highPoint, the end built
                    // from the low error.
                    CapCoordinate(ref end, ref start, this.RenderableSeries.ErrorBarCupLength);
                    renderContext.DrawLine(linePen, end, start);
                }
            }
        }

        private void CapCoordinate(ref Point coord1, ref Point coord2, double absoluteLength)
        {
            // The bar direction becomes a unit vector, and both ends are placed at plus and minus
            // its perpendicular times absoluteLength from coord1. The cap is therefore 2 x
            // absoluteLength long and centred on coord1, while coord2's old value only sets the
            // direction.
            var dx = (coord1.X - coord2.X);
            var dy = (coord1.Y - coord2.Y);
            var output = Math.Sqrt((dx*dx) + (dy*dy));
            dx /= output;
            dy /= output;
            coord2.X = coord1.X - absoluteLength*dy;
            coord2.Y = coord1.Y + absoluteLength*dx;
            coord1.X += absoluteLength*dy;
            coord1.Y -= absoluteLength*dx;
        }
    }
}
