using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    /// <summary>
    /// The base of the wave patterns: a chain of legs, one line from each point to the next. Each
    /// click fixes a point and starts the next leg, whose end follows the pointer; the click that
    /// places the last of <see cref="TradingAnnotationBase.BasePointsCount"/> points ends the
    /// chain and the annotation is created.
    /// </summary>
    public abstract class ElliotWaveAnnotationBase : TradingAnnotationBase
    {
        public override void SetBasePoint(IComparable x, IComparable y)
        {
            base.SetBasePoint(x, y);
            if (!IsAttached || IsCreated)
            {
                return;
            }

            var legs = MovingLinesPartAnnotations.ToArray();
            if (legs.Length > 0)
            {
                legs[legs.Length - 1].X2 = x;
                legs[legs.Length - 1].Y2 = y;
            }

            if (legs.Length + 1 >= BasePointsCount)
            {
                OnAnnotationCreated();
                return;
            }

            var leg = new LineAnnotation { X1 = x, Y1 = y, X2 = x, Y2 = y };
            SetMovingPart(leg, true);
            Annotations.Add(leg);
        }

        public override void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            base.UpdateBasePoint(index, x, y);
            if (!IsAttached)
            {
                return;
            }

            if (IsCreated)
            {
                SetBasePoint(x, y, index);
                return;
            }

            var leg = MovingLinesPartAnnotations.LastOrDefault();
            if (leg != null)
            {
                leg.X2 = x;
                leg.Y2 = y;
            }
        }

        /// <summary>
        /// A point is the start of its leg and the end of the leg before it.
        /// </summary>
        protected override void SetBasePoint(IComparable x, IComparable y, int index)
        {
            base.SetBasePoint(x, y, index);
            var legs = MovingLinesPartAnnotations.ToArray();
            if (index < legs.Length)
            {
                legs[index].X1 = x;
                legs[index].Y1 = y;
            }

            if (index > 0 && index <= legs.Length)
            {
                legs[index - 1].X2 = x;
                legs[index - 1].Y2 = y;
            }
        }

        protected override void SetBasePoint(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
            base.SetBasePoint(newPoint, index, xAxis, yAxis);
            SetBasePoint(FromCoordinate(newPoint.X, xAxis), FromCoordinate(newPoint.Y, yAxis), index);
        }

        /// <summary>
        /// Puts a point's label on it, centred; the label stands above a peak (a neighbouring
        /// point lower on the screen) by its height and 2 pixels. The first and last points pass
        /// themselves for their missing neighbour.
        /// </summary>
        protected void UpdateTextAnnotationBasePoint(IAnnotation textAnnotation, Point point, Point previousPoint, Point nextPoint)
        {
            var transform = (TranslateTransform)((AnnotationBase)textAnnotation).RenderTransform;
            transform.X = -textAnnotation.ActualWidth / 2;
            transform.Y = previousPoint.Y > point.Y || nextPoint.Y > point.Y ? -textAnnotation.ActualHeight - 2 : 0;
            textAnnotation.X1 = GetXDataValue(point.X);
            textAnnotation.Y1 = GetYDataValue(point.Y);
        }
    }
}
