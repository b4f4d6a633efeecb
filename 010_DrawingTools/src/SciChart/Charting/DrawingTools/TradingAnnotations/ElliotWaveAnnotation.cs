/*
 * Places numbered text labels on a six-point trading annotation, one per base point, and keeps
 * each label next to its point as points are placed, dragged or redrawn. The public SetBasePoint
 * adds a label for each new point and then calls Update. Update runs UpdateTextsTransform, which
 * pairs the n-th text label with the n-th base point. The drag and index overrides reposition
 * labels from the base points, which are in pixels and converted back to data values through the
 * axes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Licensing;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Core.Framework;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    [LicenseProvider(typeof(AnnotationQuasaliaLicenseProvider))]
    public class ElliotWaveAnnotation : ElliotWaveAnnotationBase
    {
        /// <summary>
        /// Number of labels added so far; it also supplies each label's text, so the labels read 0
        /// to 5.
        /// </summary>
        private int upcount;

        public ElliotWaveAnnotation()
            : base()
        {
            // Six base points, so at most six labels are created.
            BasePointsCount = 6;
        }

        public override void SetBasePoint(IComparable x, IComparable y)
        {
            base.SetBasePoint(x, y);

            if (this.IsAttached)
            {
                if (upcount < BasePointsCount)
                {
                    // The zero TranslateTransform is a placeholder that UpdateTextsTransform later
                    // overwrites in place, so it must stay a TranslateTransform or the cast there
                    // fails.
                    TextAnnotation l = new TextAnnotation()
                    {
                        X1 = x,
                        Y1 = y,
                        Text = String.Format("{0}", upcount),
                        RenderTransform = new TranslateTransform(0, 0)
                    };
                    this.Annotations.Add(l);
                    upcount++;
                    // Positions the new label straight away instead of waiting for the next
                    // redraw.
                    this.Update(XAxis.GetCurrentCoordinateCalculator(), YAxis.GetCurrentCoordinateCalculator());
                }
                else
                {
                    // Once six labels exist, any further point placed while attached moves the
                    // last base point instead of adding a label.
                    UpdateBasePoint(BasePointsCount - 1, x, y);
                }
            }
        }

        public override void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            base.UpdateBasePoint(index, x, y);

            if (this.IsAttached && IsCreated)
            {
                // Labels flagged as moving parts are skipped, so the label moved is the last
                // ordinary text label.
                var textAnnotation = Annotations.LastOrDefault(u => !TradingAnnotationBase.GetMovingPart((AnnotationBase)u) && u is TextAnnotation);
                var points = GetBasePoints();
                var lastPoint = points.LastOrDefault();

                if (textAnnotation != null)
                {
                    // The label is anchored at the second-to-last point, centred horizontally by
                    // subtracting half its width in pixels.
                    var prevPointX = points[points.Length - 2];

                    // A smaller pixel Y for the previous point than the last one lifts the label
                    // by its height plus 2 pixels; otherwise it sits at the previous point's Y.
                    if (prevPointX.Y < lastPoint.Y) // check is up or not
                    {
                        textAnnotation.X1 = this.XAxis.GetDataValue(prevPointX.X - textAnnotation.ActualWidth / 2);
                        textAnnotation.Y1 = this.YAxis.GetDataValue(prevPointX.Y - textAnnotation.ActualHeight - 2);
                    }
                    else
                    {
                        textAnnotation.X1 = this.XAxis.GetDataValue(prevPointX.X - textAnnotation.ActualWidth / 2);
                        textAnnotation.Y1 = this.YAxis.GetDataValue(prevPointX.Y);
                    }
                }
            }
        }

        protected override void SetBasePoint(IComparable x, IComparable y, int index)
        {
            base.SetBasePoint(x, y, index);

            if (IsCreated)
            {
                var points = GetBasePoints();
                var textAnnotations = Annotations.Where(u => u is TextAnnotation).ToArray();
                var count = textAnnotations.Length;

                // The first label passes its own point as the previous neighbour because it has
                // none before it.
                if (index == 0)
                {
                    UpdateTextAnnotationBasePoint(textAnnotations[index], points[index], points[index], points[index + 1]);
                    return;
                }

                // The last label passes its own point as the next neighbour, which mirrors the
                // first-label case.
                if (index == count - 1)
                {
                    UpdateTextAnnotationBasePoint(textAnnotations[index], points[index], points[index - 1], points[index]);
                    return;
                }

                UpdateTextAnnotationBasePoint(textAnnotations[index], points[index], points[index - 1], points[index + 1]);
            }
        }

        public override void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            // Transforms are recalculated only while not reattaching and once loaded, because they
            // rely on the labels' actual sizes.
            if (!isReattached)
            {
                if (this.IsLoaded)
                {
                    UpdateTextsTransform();
                }
            }

            base.Update(xCoordinateCalculator, yCoordinateCalculator);
        }

        private void UpdateTextsTransform()
        {
            var points = GetBasePoints();
            var textAnnotations = Annotations.Where(u => u is TextAnnotation).ToArray();

            for (int n = 0; n < textAnnotations.Length; n++)
            {
                var point = points[n];
                var textAnnotation = textAnnotations[n];
                var transform = (TranslateTransform)((AnnotationBase)textAnnotation).RenderTransform;
                transform.X = -textAnnotation.ActualWidth / 2;
                transform.Y = 0;
                var count = textAnnotations.Count() - 1;
                var y = FromCoordinate(point.Y, this.YAxis);
                var x = FromCoordinate(point.X, this.XAxis);

                // A label is lifted by its height plus 2 pixels when any neighbouring point has a
                // larger pixel Y. For example, with Y values 100, 150, 80, label 0 is lifted
                // because 150 > 100, but label 1 at 150 stays put.
                if (n == 0)
                {
                    if (points[n + 1].Y > point.Y)
                    {
                        transform.Y = -textAnnotation.ActualHeight - 2;
                    }
                }
                else if (n == count)
                {
                    if (points[n - 1].Y > point.Y)
                    {
                        transform.Y = -textAnnotation.ActualHeight - 2;
                    }
                }
                else
                {
                    if ((points[n - 1].Y > point.Y) || (points[n + 1].Y > point.Y))
                    {
                        transform.Y = -textAnnotation.ActualHeight - 2;
                    }
                }
                // Pixel positions are converted back to data values so the label follows its point
                // when the axes change.
                textAnnotation.X1 = x;
                textAnnotation.Y1 = y;
            }
        }
    }
}
