/*
 * Draws an XABCD chart pattern as one composite annotation with five base points, labelled X, A,
 * B, C and D, made of child annotations in its Annotations collection. While attached, each public
 * SetBasePoint call adds a text label, then CreatePolygon adds zero-length lines and a triangle
 * anchored at earlier points, and UpdateBasePoint stretches their free ends to follow the point
 * being placed. After creation, dragging a point goes through the protected SetBasePoint overload,
 * which moves every line end and triangle vertex that shares that point, while Update re-places
 * labels and triangles from the base points. Child lines are found by their string Tag and
 * triangles by Id, so those literals tie the methods together, and both triangles take their Fill
 * from a binding made in AttachAnnotation.
 */
using System;
using System.Linq;

using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core;
using SciChart.Data.Model;
using SciChart.Drawing.Utility;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    [LicenseProvider(typeof(AnnotationQuasaliaLicenseProvider))]
    public class XabcdAnnotation : ElliotWaveAnnotationBase
    {
        /// <summary>
        /// The default is a green brush at 25% opacity; AttachAnnotation binds each triangle's Fill
        /// to this property, so one change recolours both triangles.
        /// </summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(XabcdAnnotation),
            new PropertyMetadata(new SolidColorBrush(Colors.Green) {Opacity = 0.25}));

        /// <summary>
        /// Number of labels created so far, from 0 to 5. It is incremented before CreatePolygon
        /// runs, so it picks both the next letter and which lines and triangle get added.
        /// </summary>
        private int _numberIndex;

        /// <summary>
        /// Ids that GetPolygonAnnotation uses to find the X-A-B triangle and the B-C-D triangle
        /// among the child annotations.
        /// </summary>
        private const string PolyFirstId = "FirstPoly";
        private const string PolySecondId = "SecondPoly";

        public XabcdAnnotation()
            : base()
        {
            // SetBasePoint compares _numberIndex against this count, so no label is added after
            // the fifth point.
            BasePointsCount = 5;
        }


        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Maps the label count to a letter: 0 gives X, 1 gives A, and any value of 4 or more gives
        /// D.
        /// </summary>
        private string GetBasePointLabel()
        {
            switch (_numberIndex)
            {
                case 0:
                    return "X";
                case 1:
                    return "A";
                case 2:
                    return "B";
                case 3:
                    return "C";
                default:
                    return "D";
            }
        }

        /// <summary>
        /// Runs after _numberIndex is incremented, so the value is the number of points placed. 2
        /// adds the X–B line and triangle X-A-B, 3 adds the A–C line, 4 adds the B–D and X–D lines
        /// and triangle B-C-D, and 1 or 5 adds nothing.
        /// </summary>
        private void CreatePolygon()
        {
            var basePoints = GetBasePoints();

            switch (_numberIndex)
            {
                case 2:
                {
                    // Both ends start at X. UpdateBasePoint(2) then moves X2/Y2 to B as it is
                    // placed, which gives the X–B line.
                    var line = new LineAnnotation
                    {
                        X1 = GetXDataValue(basePoints[0].X),
                        Y1 = GetYDataValue(basePoints[0].Y),
                        X2 = GetXDataValue(basePoints[0].X),
                        Y2 = GetYDataValue(basePoints[0].Y),
                        Tag = "SecondPolyLine",
                    };

                    Annotations.Add(line);

                    // Triangle X, A, B, looked up later through PolyFirstId. UpdateBasePoint(2)
                    // moves its third vertex while B is being placed.
                    var polyFirstAnnotation = new PolygonAnnotation {Id = PolyFirstId};
                    Annotations.Add(polyFirstAnnotation);

                    polyFirstAnnotation.SetBasePoint(GetXDataValue(basePoints[0].X), GetYDataValue(basePoints[0].Y));
                    polyFirstAnnotation.SetBasePoint(GetXDataValue(basePoints[1].X), GetYDataValue(basePoints[1].Y));
                    polyFirstAnnotation.SetBasePoint(GetXDataValue(basePoints[2].X), GetYDataValue(basePoints[2].Y));

                    line.StrokeEndLineCap = PenLineCap.Round;
                    line.StrokeStartLineCap = PenLineCap.Round;
                    break;
                }
                case 3:
                {
                    // A–C line, zero-length at A until UpdateBasePoint(3) stretches its end to C.
                    var line = new LineAnnotation
                    {
                        X1 = GetXDataValue(basePoints[1].X),
                        Y1 = GetYDataValue(basePoints[1].Y),
                        X2 = GetXDataValue(basePoints[1].X),
                        Y2 = GetYDataValue(basePoints[1].Y),
                        Tag = "ThirdPolyLine",
                    };
                    Annotations.Add(line);
                    line.StrokeEndLineCap = PenLineCap.Round;
                    line.StrokeStartLineCap = PenLineCap.Round;
                    break;
                }
                case 4:
                {
                    // B–D line, starting at B. UpdateBasePoint(4) moves its end to D.
                    var line2 = new LineAnnotation
                    {
                        X1 = GetXDataValue(basePoints[2].X),
                        Y1 = GetYDataValue(basePoints[2].Y),
                        X2 = GetXDataValue(basePoints[2].X),
                        Y2 = GetYDataValue(basePoints[2].Y),
                        Tag = "FourthPolyLine",
                    };

                    Annotations.Add(line2);
                    line2.StrokeEndLineCap = PenLineCap.Round;
                    line2.StrokeStartLineCap = PenLineCap.Round;

                    // X–D line, starting at X. Its end also follows D through UpdateBasePoint(4).
                    var line3 = new LineAnnotation
                    {
                        X1 = GetXDataValue(basePoints[0].X),
                        Y1 = GetYDataValue(basePoints[0].Y),
                        X2 = GetXDataValue(basePoints[0].X),
                        Y2 = GetYDataValue(basePoints[0].Y),
                        Tag = "FifthPolyLine1",
                    };

                    Annotations.Add(line3);
                    line3.StrokeEndLineCap = PenLineCap.Round;
                    line3.StrokeStartLineCap = PenLineCap.Round;

                    // Triangle B, C, D. Its third vertex follows D through UpdateBasePoint(4).
                    var polySecondAnnotation = new PolygonAnnotation {Id = PolySecondId};
                    Annotations.Add(polySecondAnnotation);

                    polySecondAnnotation.SetBasePoint(GetXDataValue(basePoints[2].X), GetYDataValue(basePoints[2].Y));
                    polySecondAnnotation.SetBasePoint(GetXDataValue(basePoints[3].X), GetYDataValue(basePoints[3].Y));
                    polySecondAnnotation.SetBasePoint(GetXDataValue(basePoints[4].X), GetYDataValue(basePoints[4].Y));
                    break;
                }
            }
        }

        /// <summary>
        /// SingleOrDefault returns null when no triangle has the Id and throws
        /// InvalidOperationException when two do, so each Id must be unique among the children.
        /// </summary>
        protected PolygonAnnotation GetPolygonAnnotation(String id)
        {
            return Annotations.SingleOrDefault(a => (a is PolygonAnnotation) && ((PolygonAnnotation) a).Id == id) as PolygonAnnotation;
        }

        /// <summary>
        /// Called once per placed point. Before attachment only the base records the point;
        /// afterwards each call adds a label and the child shapes for it.
        /// </summary>
        public override void SetBasePoint(IComparable x, IComparable y)
        {
            base.SetBasePoint(x, y);

            if (!IsAttached) return;

            if (_numberIndex < BasePointsCount)
            {
                var basePointText = new TextAnnotation
                {
                    X1 = x,
                    Y1 = y,
                    Text = string.Format(GetBasePointLabel()),
                };

                // UpdateBasePoint and UpdateTextAnnotations cast RenderTransform to
                // TranslateTransform, so every label needs one from the start.
                basePointText.RenderTransform = new TranslateTransform(0.0, 0.0);

                // The moving-part flag is how later code finds the labels, in creation order,
                // among all children.
                TradingAnnotationBase.SetMovingPart(basePointText, true);
                Annotations.Add(basePointText);
                // For example, on the second point this goes from 1 to 2, so CreatePolygon takes
                // case 2 and adds the X–B line and the first triangle.
                _numberIndex++;
                CreatePolygon();
                Update(XAxis.GetCurrentCoordinateCalculator(), YAxis.GetCurrentCoordinateCalculator());
            }
            else
            {
                // After all five labels exist, further calls only move D.
                UpdateBasePoint(4, x, y);
            }
        }

        /// <summary>
        /// Moves the point still being placed: re-places the last label and stretches the free end
        /// of every line or triangle anchored so far that ends at this index.
        /// </summary>
        public override void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            base.UpdateBasePoint(index, x, y);

            if (!IsAttached) return;


            // The most recently added label, which sits at the last fixed point, not at the moving
            // one.
            var lastTextAnnotation = Annotations.LastOrDefault(x1 => TradingAnnotationBase.GetMovingPart((AnnotationBase)x1) && x1 is TextAnnotation) as TextAnnotation;

            
            if (lastTextAnnotation != null)
            {
                var basePoints = GetBasePoints();
                Point lastPoint = basePoints.LastOrDefault();
                // Second-to-last point, which is the last fixed point. This needs at least two
                // points, or the index goes negative.
                var prevPoint = basePoints[basePoints.Length - 2];

                var translateTransform = (TranslateTransform)lastTextAnnotation.RenderTransform;
                // Y is cleared first because the lift below is set only conditionally; without the
                // reset, a label lifted once would stay lifted.
                translateTransform.X = 0;
                translateTransform.Y = 0;

                var xDataValue = GetXDataValue(prevPoint.X);
                var yDataValue = GetYDataValue(prevPoint.Y);

                // Centres the label horizontally on its point.
                translateTransform.X = -lastTextAnnotation.ActualWidth / 2;

                // When the label's point has a smaller Y coordinate than the moving point, the
                // label is lifted by its own height plus 2.
                if (prevPoint.Y < lastPoint.Y)
                {
                    translateTransform.Y = -lastTextAnnotation.ActualHeight - 2;
                }


                lastTextAnnotation.X1 = xDataValue;
                lastTextAnnotation.Y1 = yDataValue;
            }


            // While B is placed, the X–B line end and the third vertex of the first triangle
            // follow it. There is no return here, so flow reaches the index checks below.
            if (index == 2)
            {
                var lastAnnotationLine = Annotations.FirstOrDefault(x1 => (((AnnotationBase)x1).Tag != null) && (((AnnotationBase)x1).Tag.Equals("SecondPolyLine")));
                if (lastAnnotationLine != null)
                {
                    lastAnnotationLine.X2 = x;
                    lastAnnotationLine.Y2 = y;
                }

                var lastPolygonAnnotation = GetPolygonAnnotation(PolyFirstId);
                if (lastPolygonAnnotation != null)
                {
                    lastPolygonAnnotation.UpdateBasePoint(2, x, y);
                }
            }

            // While C is placed, only the A–C line end follows it.
            if (index == 3)
            {
                var lastAnnotationLine = Annotations.FirstOrDefault(x1 => (((AnnotationBase)x1).Tag != null) && (((AnnotationBase)x1).Tag.Equals("ThirdPolyLine")));
                if (lastAnnotationLine == null) return;
                lastAnnotationLine.X2 = x;
                lastAnnotationLine.Y2 = y;

                return;
            }

            // While D is placed, the ends of the B–D and X–D lines and the third vertex of the
            // second triangle follow it. Other indices stop here.
            if (index != 4) return;

            var fourthLine = Annotations.FirstOrDefault(x1 => (((AnnotationBase)x1).Tag != null) && (((AnnotationBase)x1).Tag.Equals("FourthPolyLine")));
            if (fourthLine != null)
            {
                fourthLine.X2 = x;
                fourthLine.Y2 = y;
            }
            var fifthLine = Annotations.FirstOrDefault(x1 => (((AnnotationBase)x1).Tag != null) && (((AnnotationBase)x1).Tag.Equals("FifthPolyLine1")));
            if (fifthLine != null)
            {
                fifthLine.X2 = x;
                fifthLine.Y2 = y;
            }

            var secondPolygonAnnotation = GetPolygonAnnotation(PolySecondId);
            if (secondPolygonAnnotation != null)
            {
                secondPolygonAnnotation.UpdateBasePoint(2, x, y);
            }
        }

        /// <summary>
        /// Moves an existing point after creation. B (index 2) is shared, so it moves the last
        /// vertex of triangle one, the first vertex of triangle two, the end of X–B and the start
        /// of B–D. Without IsCreated nothing beyond the base runs.
        /// </summary>
        protected override void SetBasePoint(IComparable x, IComparable y, int index)
        {
            base.SetBasePoint(x, y, index);

            if (!IsCreated) return;

            var basePoints = GetBasePoints();
            UpdateNumberText(basePoints, index);

            var polyFirstAnnotation = GetPolygonAnnotation(PolyFirstId);
            var polySecondAnnotation = GetPolygonAnnotation(PolySecondId);

            // All four lines and both triangles are dereferenced without null checks below, so
            // they must all exist once IsCreated is true.
            var firstLine = Annotations.FirstOrDefault(x1 => (((AnnotationBase)x1).Tag != null) && (((AnnotationBase)x1).Tag.Equals("SecondPolyLine")));
            var thirdLine = Annotations.FirstOrDefault(x1 => (((AnnotationBase)x1).Tag != null) && (((AnnotationBase)x1).Tag.Equals("ThirdPolyLine")));
            var fifthLine = Annotations.FirstOrDefault(x1 => (((AnnotationBase)x1).Tag != null) && (((AnnotationBase)x1).Tag.Equals("FifthPolyLine1")));
            var fourthLine = Annotations.FirstOrDefault(x1 => (((AnnotationBase)x1).Tag != null) && (((AnnotationBase)x1).Tag.Equals("FourthPolyLine")));

            switch (index)
            {
                case 0:
                    polyFirstAnnotation.UpdateBasePoint(0, x, y);
                    firstLine.X1 = x;
                    firstLine.Y1 = y;
                    fifthLine.X1 = x;
                    fifthLine.Y1 = y;
                    break;
                case 1:
                    polyFirstAnnotation.UpdateBasePoint(1, x, y);
                    thirdLine.X1 = x;
                    thirdLine.Y1 = y;
                    break;
                case 2:
                    polyFirstAnnotation.UpdateBasePoint(2, x, y);
                    polySecondAnnotation.UpdateBasePoint(0, x, y);
                    firstLine.X2 = x;
                    firstLine.Y2 = y;
                    fourthLine.X1 = x;
                    fourthLine.Y1 = y;
                    break;
                case 3:
                    polySecondAnnotation.UpdateBasePoint(1, x, y);
                    thirdLine.X2 = x;
                    thirdLine.Y2 = y;
                    break;
                case 4:
                    polySecondAnnotation.UpdateBasePoint(2, x, y);
                    fourthLine.X2 = x;
                    fourthLine.Y2 = y;
                    fifthLine.X2 = x;
                    fifthLine.Y2 = y;
                    break;
            }
        }

        /// <summary>
        /// Re-places one label by passing its point and neighbours. At index 0 the point itself
        /// stands in for the missing previous point, and at the last label it stands in for the
        /// missing next point.
        /// </summary>
        private void UpdateNumberText(Point[] basePoints, int index)
        {
            var basePointAnnotations = Annotations.Where(x1 => TradingAnnotationBase.GetMovingPart((AnnotationBase)x1) && x1 is TextAnnotation).ToArray();
            var basePointsCount = basePointAnnotations.Length;

            if (index == 0)
            {
                UpdateTextAnnotationBasePoint(basePointAnnotations[index], basePoints[index], basePoints[index], basePoints[index + 1]);
                return;
            }

            // The last index is judged by the number of labels, not the number of base points, so
            // while fewer than five labels exist the latest one counts as last.
            if (index == basePointsCount - 1)
            {
                UpdateTextAnnotationBasePoint(basePointAnnotations[index], basePoints[index], basePoints[index - 1], basePoints[index]);
                return;
            }

            UpdateTextAnnotationBasePoint(basePointAnnotations[index], basePoints[index], basePoints[index - 1], basePoints[index + 1]);
        }

        public override void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            // Labels and triangles are rebuilt from the base points once loaded, unless the
            // annotation is being reattached; then they keep their last positions before the base
            // update.
            if (!isReattached && IsLoaded)
            {
                UpdateTextAnnotations();
                UpdatePolygonAnnotations();
            }

            base.Update(xCoordinateCalculator, yCoordinateCalculator);
        }

        /// <summary>
        /// Re-syncs one triangle. Once loaded it uses the base points (X,A,B or B,C,D); otherwise
        /// it copies vertices from endpoints of child lines at fixed positions.
        /// </summary>
        public override void UpdatePolygonById(string id)
        {
            var polygon = GetPolygonAnnotation(id);
            if (polygon == null) return;

            if (IsLoaded)
            {
                var basePoints = GetBasePoints();

                if (PolyFirstId.Equals(id))
                {
                    polygon.UpdateBasePoint(0, basePoints[0].X, basePoints[0].Y);
                    polygon.UpdateBasePoint(1, basePoints[1].X, basePoints[1].Y);
                    polygon.UpdateBasePoint(2, basePoints[2].X, basePoints[2].Y);
                    return;
                }

                if (PolySecondId.Equals(id))
                {
                    polygon.UpdateBasePoint(0, basePoints[2].X, basePoints[2].Y);
                    polygon.UpdateBasePoint(1, basePoints[3].X, basePoints[3].Y);
                    polygon.UpdateBasePoint(2, basePoints[4].X, basePoints[4].Y);
                }

                return;
            }


            // The exact-type comparison skips LineAnnotation subclasses. The positions used below
            // depend on the order of the children in Annotations.
            var collection = Annotations.Where(x => x.GetType() == typeof(LineAnnotation)).ToList();
            
            // Any count other than eight leaves the triangle unchanged.
            if (collection.Count() != 8) return;


            if (id == PolyFirstId)
            {
                
                    polygon.UpdateBasePoints(new List<IComparable>()
                    {
                        collection[0].X1, collection[0].Y1, collection[1].X1, collection[1].Y1, collection[2].X2, collection[2].Y2
                    });
            }
            else if(id == PolySecondId)
            {
                polygon.UpdateBasePoints(new List<IComparable>()
                {
                    collection[3].X1, collection[3].Y1, collection[5].X1, collection[5].Y1, collection[6].X2, collection[6].Y2
                });
            }
        }

        /// <summary>
        /// Resets both triangles' vertices from the base points. Triangle two shares B (index 2)
        /// with triangle one, and a missing triangle is skipped.
        /// </summary>
        private void UpdatePolygonAnnotations()
        {
            var annotation = GetPolygonAnnotation(PolyFirstId);
            var secondPolygonAnnotation = GetPolygonAnnotation(PolySecondId);

            var basePoints = GetBasePoints();

            if (annotation != null)
            {
                annotation.UpdateBasePoint(0, basePoints[0].X, basePoints[0].Y);
                annotation.UpdateBasePoint(1, basePoints[1].X, basePoints[1].Y);
                annotation.UpdateBasePoint(2, basePoints[2].X, basePoints[2].Y);
            }

            if (secondPolygonAnnotation == null)
                return;

            secondPolygonAnnotation.UpdateBasePoint(0, basePoints[2].X, basePoints[2].Y);
            secondPolygonAnnotation.UpdateBasePoint(1, basePoints[3].X, basePoints[3].Y);
            secondPolygonAnnotation.UpdateBasePoint(2, basePoints[4].X, basePoints[4].Y);
        }

        /// <summary>
        /// Anchors each label at its base point, centred, and lifts it above when a neighbour has a
        /// larger Y coordinate. Labels and base points are matched by position, so there must be no
        /// more labels than points.
        /// </summary>
        private void UpdateTextAnnotations()
        {
            var basePoints = GetBasePoints();
            var textAnnotations = Annotations.Where(x1 => TradingAnnotationBase.GetMovingPart((AnnotationBase)x1) && x1 is TextAnnotation).ToArray();

            for (var i = 0; i < textAnnotations.Length; i++)
            {
                var point = basePoints[i];
                var annotation = (AnnotationBase)textAnnotations[i];

                var translateTransform = (TranslateTransform)annotation.RenderTransform;
                translateTransform.X = 0;
                translateTransform.Y = 0;

                // Base points are coordinates, so they are converted to axis data values before
                // being assigned to X1/Y1.
                var yValue = FromCoordinate(point.Y, YAxis);
                var xValue = FromCoordinate(point.X, XAxis);

                translateTransform.X = -annotation.ActualWidth / 2;

                var lastIndex = textAnnotations.Count() - 1;

                // For example, with Y coordinates X=50, A=120, B=80: X is lifted (120 > 50), A is
                // not (neither 50 nor 80 exceeds 120), and B as the last label is lifted because
                // 120 > 80.
                if (i == 0)
                {
                    if (basePoints[i + 1].Y > point.Y)
                    {
                        translateTransform.Y = -annotation.ActualHeight - 2;
                    }
                }
                else if (i == lastIndex)
                {
                    if (basePoints[i - 1].Y > point.Y)
                    {
                        translateTransform.Y = -annotation.ActualHeight - 2;
                    }
                }
                else if (basePoints[i - 1].Y > point.Y || basePoints[i + 1].Y > point.Y)
                {
                    translateTransform.Y = -annotation.ActualHeight - 2;
                }

                annotation.X1 = xValue;
                annotation.Y1 = yValue;
            }
        }

        /// <summary>
        /// Clears the Fill binding added in AttachAnnotation so a removed triangle no longer tracks
        /// this annotation's Fill.
        /// </summary>
        protected override void DetachAnnotation(IAnnotation item)
        {
            base.DetachAnnotation(item);
            var polygonAnnotation = item as PolygonAnnotation;
            if (polygonAnnotation == null) return;

            BindingOperations.ClearBinding(polygonAnnotation, PolygonAnnotation.FillProperty);
        }

        /// <summary>
        /// Binds every attached triangle's Fill to this annotation's Fill property. Other child
        /// types keep their own fill.
        /// </summary>
        protected override void AttachAnnotation(IAnnotation item)
        {
            base.AttachAnnotation(item);

            var polygonAnnotation = item as PolygonAnnotation;

            if (polygonAnnotation == null) return;

            var fillBinding = new Binding
            {
                Source = this,
                Path = new PropertyPath(FillProperty)
            };

            polygonAnnotation.SetBinding(PolygonAnnotation.FillProperty, fillBinding);
        }
    }
}
