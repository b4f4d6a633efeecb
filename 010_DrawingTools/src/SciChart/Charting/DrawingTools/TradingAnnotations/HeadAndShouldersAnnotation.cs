/*
 * Draws a head-and-shoulders chart pattern from seven base points. It shows text labels at the
 * left shoulder, head and right shoulder, and an extended neckline from point 2 to point 4. It
 * also fills three triangles: the left one from the neckline's crossing of segment 0–1 to points 1
 * and 2, the middle one over points 2–4, and the right one from points 4 and 5 to the neckline's
 * crossing of segment 5–6. While points are being placed, the public SetBasePoint and
 * UpdateBasePoint add and drag these child annotations based on how many moving line parts already
 * exist. Once the pattern is created, the protected SetBasePoint overloads move only the child
 * vertices tied to the dragged point. On each Update, UpdateMiddlePolygon recomputes the neckline
 * and caches the crossing points and their found flags, which UpdateLeftPolygon and
 * UpdatePolygonById then read, so the neckline must be recomputed first.
 */
namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;

    using SciChart.Charting.ChartModifiers;
    using SciChart.Charting.Licensing;
    using SciChart.Charting.Numerics.CoordinateCalculators;
    using SciChart.Charting.Visuals;
    using SciChart.Charting.Visuals.Annotations;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Core;
    using SciChart.Data.Numerics;
    using SciChart.Drawing.Utility;

    /// <summary>
    /// Trading annotation whose children are three text labels, one neckline and three polygons,
    /// all kept in the inherited Annotations collection and found again by type, Id or label text.
    /// </summary>
    [LicenseProvider(typeof(AnnotationQuasaliaLicenseProvider))]
    public class HeadAndShouldersAnnotation : ElliotWaveAnnotationBase
    {
        /// <summary>
        /// Fill for all three polygons; the default is green at 0.25 opacity, and AttachAnnotation
        /// binds each polygon's own Fill to this property so one change recolors every triangle.
        /// </summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register(
         "Fill", 
         typeof(Brush), 
         typeof(HeadAndShouldersAnnotation), 
         new PropertyMetadata(new SolidColorBrush(Colors.Green){ Opacity = .25d }));

        /// <summary>
        /// Polygon Ids are the only way GetPolygonAnnotation tells the three triangles apart, so
        /// each must stay unique within Annotations.
        /// </summary>
        private const string LeftPolygonId = "LeftPolygonAnnotation";
        private const string MiddlePolygonId = "MiddlePolygonAnnotation";
        private const string RightPolygonId = "RightPolygonAnnotation";

        /// <summary>
        /// Labels are found again by their Text through GetTextAnnotation, so these strings act as
        /// keys as well as displayed captions.
        /// </summary>
        private const string LeftShoulder = "Left Shoulder";
        private const string RightShoulder = "Right Shoulder";
        private const string Head = "Head";

        // where left shoulder polygon cross left line
        private Point _startCrossPoint;
        // where right shoulder polygon cross right line
        private Point _endCrossPoint;

        /// <summary>
        /// Set by GetExtendedCoordinates to whether the neckline actually crosses the first or last
        /// segment; a false flag hides the matching outer polygon and leaves the cached cross point
        /// unused.
        /// </summary>
        private bool _isStartPointInSide;
        private bool _isEndPointInSide;

        public HeadAndShouldersAnnotation()
        {
            // Seven points: outer start, left shoulder, neckline start, head, neckline end, right
            // shoulder, outer end, as the index-based updates below assume.
            BasePointsCount = 7;
        }

        public Brush Fill
        {
            get { return (Brush)this.GetValue(FillProperty); }
            set { this.SetValue(FillProperty, value); }
        }

        public override void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            if (IsHidden)
            {
                return;
            }

            // Order matters: UpdateMiddlePolygon recomputes the neckline and refreshes the cached
            // cross points and flags before UpdateLeftPolygon reads them to place and hide the
            // polygons.
            if (isReattached == false && IsLoaded)
            {
                UpdateTextAnnotationsPosition();
                UpdateMiddlePolygon();
                UpdateLeftPolygon();
            }

            base.Update(xCoordinateCalculator, yCoordinateCalculator);
        }

        /// <summary>
        /// Called once per placed point while drawing; the number of moving line parts already
        /// present tells which stage is being reached, and base.SetBasePoint runs last so the count
        /// seen here excludes the point being added.
        /// </summary>
        public override void SetBasePoint(IComparable x, IComparable y)
        {
            if (IsAttached)
            {
                var lines = MovingLinesPartAnnotations.ToArray();
                switch (lines.Length)
                {
                    // Stages 0, 2 and 4 drop a label at the new point; the same helper serves all
                    // three labels despite its name.
                    case 0:
                        AddTextWithLeftShoulder(x, y, LeftShoulder);
                        break;
                    case 2:
                        AddTextWithLeftShoulder(x, y, Head);
                        break;
                    case 4:
                        AddTextWithLeftShoulder(x, y, RightShoulder);
                        break;
                    // At stage 3 the neckline starts at the third line's first point and ends at
                    // the new point, and the left and middle triangles are created behind the
                    // lines with Z-index -1.
                    case 3:
                        {
                            var endLine = new ExtendedLineAnnotation
                            {
                                X2 = x,
                                Y2 = y,
                                X1 = lines[2].X1,
                                Y1 = lines[2].Y1
                            };
                            var leftAnnotation = new PolygonAnnotation { Id = LeftPolygonId };
                            var middleAnnotation = new PolygonAnnotation { Id = MiddlePolygonId };
                            Panel.SetZIndex(middleAnnotation, -1);
                            Panel.SetZIndex(leftAnnotation, -1);
                            Annotations.Add(leftAnnotation);
                            Annotations.Add(middleAnnotation);
                            Annotations.Add(endLine);

                            var basePoints = GetBasePoints();
                            middleAnnotation.SetBasePoint(GetXDataValue(basePoints[2].X), GetYDataValue(basePoints[2].Y));
                            // The new point is added twice so the middle triangle already has
                            // three vertices; its third vertex is later moved by UpdateBasePoint
                            // index 4 or by a recompute.
                            middleAnnotation.SetBasePoint(x, y);
                            middleAnnotation.SetBasePoint(x, y);

                            leftAnnotation.SetBasePoint(GetXDataValue(basePoints[0].X), GetYDataValue(basePoints[0].Y));
                            leftAnnotation.SetBasePoint(GetXDataValue(basePoints[1].X), GetYDataValue(basePoints[1].Y));
                            leftAnnotation.SetBasePoint(GetXDataValue(basePoints[2].X), GetYDataValue(basePoints[2].Y));

                            endLine.StrokeEndLineCap = PenLineCap.Round;
                            endLine.StrokeStartLineCap = PenLineCap.Round;
                        }
                        break;
                    // Stage 5 creates the right triangle from base point 4 with the new point
                    // doubled, for the same three-vertex reason as the middle triangle.
                    case 5:
                        var rightAnnotation = new PolygonAnnotation { Id = RightPolygonId };
                        Panel.SetZIndex(rightAnnotation, -1);
                        Annotations.Add(rightAnnotation);
                        var points = GetBasePoints();
                        rightAnnotation.SetBasePoint(GetXDataValue(points[4].X), GetYDataValue(points[4].Y));
                        rightAnnotation.SetBasePoint(x, y);
                        rightAnnotation.SetBasePoint(x, y);
                        break;
                }
            }

            base.SetBasePoint(x, y);
        }

        /// <summary>
        /// Called while a point is dragged; after creation it simply recomputes everything, while
        /// during creation it moves only the label or neckline tied to the point being positioned.
        /// </summary>
        public override void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            base.UpdateBasePoint(index, x, y);

            if (IsAttached == false)
            {
                return;
            }

            if (IsCreated)
            {
                UpdateMiddlePolygon();
                UpdateLeftPolygon();
                return;
            }

            var points = GetBasePoints();

            // During creation a label gets its peak point as both the point and the right
            // neighbour, e.g. index 1 passes points 1, 0, 1, because point 2 may not exist yet.
            switch (index)
            {
                case 1:
                    var textLeftShoulder = GetTextAnnotation(LeftShoulder);
                    UpdateTextAnnotationBasePoint(textLeftShoulder, points[1], points[0], points[1]);
                    return;
                case 3:
                    var textHead = GetTextAnnotation(Head);
                    UpdateTextAnnotationBasePoint(textHead, points[3], points[2], points[3]);
                    return;
                case 4:
                    // Single requires exactly one ExtendedLineAnnotation in Annotations, which
                    // holds once stage 3 has added the neckline.
                    var hat = Annotations.Single(item => item is ExtendedLineAnnotation);
                    hat.X2 = x;
                    hat.Y2 = y;
                    var middleAnnotation = GetPolygonAnnotation(MiddlePolygonId);
                    middleAnnotation?.UpdateBasePoint(2, x, y);
                    var rightAnnotation = GetPolygonAnnotation(RightPolygonId);
                    // Before stage 5 there is no right triangle, so only the neckline and middle
                    // triangle follow point 4.
                    if (rightAnnotation == null)
                    {
                        break;
                    }

                    rightAnnotation.UpdateBasePoint(2, x, y);
                    return;
                case 5:
                    var textRightShoulder = GetTextAnnotation(RightShoulder);
                    UpdateTextAnnotationBasePoint(textRightShoulder, points[5], points[4], points[5]);
                    return;
            }
        }

        /// <summary>
        /// Converts a pixel point into data values and forwards it to the index-based overload so
        /// the child annotations follow the moved point.
        /// </summary>
        protected override void SetBasePoint(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
            base.SetBasePoint(newPoint, index, xAxis, yAxis);

            IComparable xValue;
            // A DateTime category axis is asked through its coordinate calculator; any other axis
            // converts through XAxis.
            var dateAxisCalculator = xAxis.GetCurrentCoordinateCalculator() as ICategoryCoordinateCalculator<DateTime>;
            if (dateAxisCalculator != null)
            {
                xValue = dateAxisCalculator.GetDataValue(newPoint.X);
            }
            else
            {
                xValue = this.XAxis.GetDataValue(newPoint.X);
            }

            var yValue = GetYDataValue(newPoint.Y);
            SetBasePoint(xValue, yValue, index);
        }

        /// <summary>
        /// After creation, moving base point i updates only the children that share it: the left
        /// triangle uses points 0–2, the neckline and middle triangle points 2–4, and the right
        /// triangle points 4–6.
        /// </summary>
        protected override void SetBasePoint(IComparable x, IComparable y, int index)
        {
            base.SetBasePoint(x, y, index);

            if (IsCreated == false)
            {
                return;
            }

            // Assumes the neckline and all three polygons exist once IsCreated is true.
            var hat = (ExtendedLineAnnotation)Annotations.Single(item => item is ExtendedLineAnnotation);
            var middlePolygonAnnotation = GetPolygonAnnotation(MiddlePolygonId);
            var leftPolygonAnnotation = GetPolygonAnnotation(LeftPolygonId);
            var rightPolygonAnnotation = GetPolygonAnnotation(RightPolygonId);
            switch (index)
            {
                // The outer points are not triangle vertices; the triangles use the cached
                // neckline crossing points from the last GetExtendedCoordinates call instead.
                case 0:
                    leftPolygonAnnotation.UpdateBasePoint(0, _startCrossPoint.X, _startCrossPoint.Y);
                    break;
                case 1:
                    leftPolygonAnnotation.UpdateBasePoint(1, x, y);
                    break;
                case 2:
                    hat.X1 = x;
                    hat.Y1 = y;
                    middlePolygonAnnotation.UpdateBasePoint(0, x, y);
                    leftPolygonAnnotation.UpdateBasePoint(2, x, y);
                    break;
                case 3:
                    middlePolygonAnnotation.UpdateBasePoint(1, x, y);
                    break;
                case 4:
                    hat.X2 = x;
                    hat.Y2 = y;
                    middlePolygonAnnotation.UpdateBasePoint(2, x, y);
                    rightPolygonAnnotation.UpdateBasePoint(0, x, y);
                    break;
                case 5:
                    rightPolygonAnnotation.UpdateBasePoint(1, x, y);
                    break;
                case 6:
                    rightPolygonAnnotation.UpdateBasePoint(2, _endCrossPoint.X, _endCrossPoint.Y);
                    break;
            }
        }

        /// <summary>
        /// Despite the name, this refreshes the neckline: it converts the neckline's data end
        /// points to pixels, extends them across the surface and, as a side effect, recomputes the
        /// cross points and flags.
        /// </summary>
        private void UpdateMiddlePolygon()
        {
            if (Annotations.Any(item => item is ExtendedLineAnnotation) == false)
            {
                return;
            }

            var hat = (ExtendedLineAnnotation)Annotations.Single(item => item is ExtendedLineAnnotation);

            var points = default(AnnotationCoordinates);
            points.X1Coord = XAxis.GetCoordinate(hat.X1);
            points.Y1Coord = YAxis.GetCoordinate(hat.Y1);

            points.X2Coord = XAxis.GetCoordinate(hat.X2);
            points.Y2Coord = YAxis.GetCoordinate(hat.Y2);

            hat.SetActualCoordinates(GetExtendedCoordinates(points));

            // The neckline's data values are reset from base points 2 and 4 only after the
            // extended coordinates were set, so that pixel computation uses the previous values.
            if (IsReadyToUpdateAfterUnload)
            {
                var basePoints = GetBasePoints();
                hat.X1 = GetXDataValue(basePoints[2].X);
                hat.Y1 = GetYDataValue(basePoints[2].Y);

                hat.X2 = GetXDataValue(basePoints[4].X);
                hat.Y2 = GetYDataValue(basePoints[4].Y);
            }
        }

        /// <summary>
        /// When loaded, rebuilds one polygon from the base points and cached crossings. Otherwise
        /// it copies vertices from the child LineAnnotation objects, and only when there are
        /// exactly six.
        /// </summary>
        public override void UpdatePolygonById(string id)
        {
            var polygon = GetPolygonAnnotation(id);
            if (polygon == null)
            {
                return;
            }

            var basePoints = GetBasePoints();

            if (IsLoaded)
            {
                if (LeftPolygonId.Equals(id))
                {
                    // A missing crossing hides the left triangle and leaves its vertices
                    // unchanged.
                    polygon.SetCurrentValue(IsHiddenProperty, !_isStartPointInSide);
                    if (_isStartPointInSide)
                    {
                        polygon.UpdateBasePoint(0, _startCrossPoint.X, _startCrossPoint.Y);
                        polygon.UpdateBasePoint(1, basePoints[1].X, basePoints[1].Y);
                        polygon.UpdateBasePoint(2, basePoints[2].X, basePoints[2].Y);
                    }
                }

                if (MiddlePolygonId.Equals(id))
                {
                    polygon.UpdateBasePoint(0, basePoints[2].X, basePoints[2].Y);
                    polygon.UpdateBasePoint(1, basePoints[3].X, basePoints[3].Y);
                    polygon.UpdateBasePoint(2, basePoints[4].X, basePoints[4].Y);
                }

                if (RightPolygonId.Equals(id))
                {
                    polygon.SetCurrentValue(IsHiddenProperty, !_isEndPointInSide);
                    if (_isEndPointInSide == false)
                    {
                        return;
                    }

                    // Vertex 2 is set first here, unlike the other polygons; all three vertices
                    // are written before any return.
                    polygon.UpdateBasePoint(2, _endCrossPoint.X, _endCrossPoint.Y);
                    polygon.UpdateBasePoint(0, basePoints[4].X, basePoints[4].Y);
                    polygon.UpdateBasePoint(1, basePoints[5].X, basePoints[5].Y);
                }
                
                return;
            }

            // The exact type check excludes the neckline, since an ExtendedLineAnnotation does not
            // match typeof(LineAnnotation).
            var lines = this.Annotations.Where(item => item.GetType() == typeof(LineAnnotation)).ToList();
            if (lines.Count() != 6)
            {
                return;
            }

            if (id == LeftPolygonId)
            {
                polygon.UpdateBasePoints(new List<IComparable>
                {
                    lines[0].X1, lines[0].Y1,
                    lines[1].X1, lines[1].Y1,
                    lines[2].X1, lines[2].Y1
                });
                return;
            }

            if (id == MiddlePolygonId)
            {
                // The middle triangle uses the third line's start and both ends of the fourth
                // line, and the right triangle does the same with the fifth and sixth lines.
                polygon.UpdateBasePoints(new List<IComparable>
                {
                    lines[2].X1, lines[2].Y1,
                    lines[3].X1, lines[3].Y1,
                    lines[3].X2, lines[3].Y2
                });
                return;
            }

            if (id == RightPolygonId)
            {
                polygon.UpdateBasePoints(new List<IComparable>
                {
                    lines[4].X1, lines[4].Y1,
                    lines[5].X1, lines[5].Y1,
                    lines[5].X2, lines[5].Y2
                });
            }
        }

        /// <summary>
        /// Despite the name, this repositions all three polygons that exist, using base points and
        /// the crossings cached by the latest neckline recompute.
        /// </summary>
        private void UpdateLeftPolygon()
        {
            var left = GetPolygonAnnotation(LeftPolygonId);
            var right = GetPolygonAnnotation(RightPolygonId);
            var middle = GetPolygonAnnotation(MiddlePolygonId);
            var basePoints = GetBasePoints();

            if (left != null)
            {
                left.SetCurrentValue(IsHiddenProperty, !_isStartPointInSide);
                if (_isStartPointInSide)
                {
                    left.UpdateBasePoint(0, _startCrossPoint.X, _startCrossPoint.Y);
                    left.UpdateBasePoint(1, basePoints[1].X, basePoints[1].Y);
                    left.UpdateBasePoint(2, basePoints[2].X, basePoints[2].Y);
                }
            }

            if (middle != null)
            {
                middle.UpdateBasePoint(0, basePoints[2].X, basePoints[2].Y);
                middle.UpdateBasePoint(1, basePoints[3].X, basePoints[3].Y);
                middle.UpdateBasePoint(2, basePoints[4].X, basePoints[4].Y);
            }

            if (right == null)
            {
                return;
            }

            right.SetCurrentValue(IsHiddenProperty, !_isEndPointInSide);
            if (_isEndPointInSide)
            {
                right.UpdateBasePoint(2, _endCrossPoint.X, _endCrossPoint.Y);
                right.UpdateBasePoint(0, basePoints[4].X, basePoints[4].Y);
                right.UpdateBasePoint(1, basePoints[5].X, basePoints[5].Y);
            }
        }

        private void AddTextWithLeftShoulder(IComparable x, IComparable y, string text)
        {
            // The zero TranslateTransform gives the label a RenderTransform from the start, and
            // marking it as a moving part makes it part of the drawing-time moving parts.
            var verticalOffset = new TranslateTransform(0, 0);
            var leftShoulderText = new TextAnnotation
            {
                X1 = x,
                Y1 = y,
                Text = text,
                RenderTransform = verticalOffset
            };

            TradingAnnotationBase.SetMovingPart(leftShoulderText, true);
            Annotations.Add(leftShoulderText);
        }

        private void UpdateTextAnnotationsPosition()
        {
            var points = GetBasePoints();
            // Labels are placed only once all seven points exist, each with its peak and both
            // neighbours, for example the head with points 3, 2 and 4.
            if (points.Length == this.BasePointsCount)
            {
                var leftShoulderText = GetTextAnnotation(LeftShoulder);
                var headText = GetTextAnnotation(Head);
                var rightShoulderText = GetTextAnnotation(RightShoulder);
                UpdateTextAnnotationBasePoint(leftShoulderText, points[1], points[0], points[2]);
                UpdateTextAnnotationBasePoint(headText, points[3], points[2], points[4]);
                UpdateTextAnnotationBasePoint(rightShoulderText, points[5], points[4], points[6]);
            }
        }

        protected PolygonAnnotation GetPolygonAnnotation(string id)
        {
            // SingleOrDefault returns null when no polygon has the Id and throws if two do.
            return (PolygonAnnotation)this.Annotations.SingleOrDefault(ab => ab is PolygonAnnotation && ((PolygonAnnotation)ab).Id == id);
        }

        protected TextAnnotation GetTextAnnotation(string text)
        {
            // Lookup is by displayed text, so a label whose Text was changed is no longer found.
            return (TextAnnotation)this.Annotations.SingleOrDefault(ab => ab is TextAnnotation && ((TextAnnotation)ab).Text == text);
        }

        /// <summary>
        /// Works in pixels. It extends the neckline past both surface edges, then clips each end to
        /// where it crosses the first or last segment if such a crossing exists, caching those
        /// crossings and flags.
        /// </summary>
        private AnnotationCoordinates GetExtendedCoordinates(AnnotationCoordinates neckline)
        {
            // Example: a neckline from (100,200) to (300,220) gives slope a = -20 / -200 = 0.1 and
            // intercept b = 200 - 0.1*100 = 190.
            double a = (neckline.Y1Coord - neckline.Y2Coord) / (neckline.X1Coord - neckline.X2Coord);
            double b = neckline.Y1Coord - a * neckline.X1Coord;

            // Equal X coordinates give an infinite or NaN slope, so a vertical line over the full
            // surface height is returned, and the cross points and flags keep their previous
            // values.
            if (double.IsNaN(a) || double.IsInfinity(a))
            {
                return new AnnotationCoordinates
                {
                    X1Coord = neckline.X1Coord,
                    X2Coord = neckline.X1Coord,
                    Y1Coord = 0,
                    Y2Coord = ParentSurface.ModifierSurface.ActualHeight
                };
            }

            var basePoints = GetBasePoints();
            var firstBasePointLine1 = basePoints.First();
            var secondBasePointLine1 = basePoints[1];
            // With fewer than seven points placed, the last two existing points stand in for
            // segment 5–6; their crossing is computed but not applied below.
            var firstBasePointLine2 = basePoints[basePoints.Length - 2];
            var secondBasePointLine2 = basePoints.Last();

            // The far ends sit at least one surface width left and two widths right: with width
            // 800 and the slope above, the start is (-800, 110) and the end (1600, 350), unless a
            // base point lies further out.
            var saveZone = -ParentSurface.ModifierSurface.ActualWidth;
            var startX1 = firstBasePointLine1.X < saveZone ? firstBasePointLine1.X : saveZone;
            var saveZone2 = ParentSurface.ModifierSurface.ActualWidth * 2;
            var startX2 = secondBasePointLine2.X > saveZone2 ? secondBasePointLine2.X : saveZone2;
            var startY1 = a * startX1 + b;
            var startY2 = a * startX2 + b;
            // Each test line runs from a far end to the opposite neckline point, so it covers the
            // whole neckline plus the extension on that side.
            var line1 = new PointUtil.Line(startX1, startY1, neckline.X2Coord, neckline.Y2Coord);
            var line2 = new PointUtil.Line(firstBasePointLine1, secondBasePointLine1);

            Point startCrossPoint;
            _isStartPointInSide = PointUtil.LineSegmentsIntersection2D(line1, line2, out startCrossPoint);


            var line3 = new PointUtil.Line(startX2, startY2, neckline.X1Coord, neckline.Y1Coord);
            var line4 = new PointUtil.Line(firstBasePointLine2, secondBasePointLine2);

            Point endCrossPoint;
            _isEndPointInSide = PointUtil.LineSegmentsIntersection2D(line3, line4, out endCrossPoint);
            if (_isStartPointInSide)
            {
                // A crossing to the right of the neckline start is clamped back to that start, so
                // the line never begins inside its own span.
                startX1 = startCrossPoint.X > neckline.X1Coord ? neckline.X1Coord : startCrossPoint.X;
                startY1 = startCrossPoint.X > neckline.X1Coord ? neckline.Y1Coord : startCrossPoint.Y;
                _startCrossPoint = startCrossPoint;
            }

            // if we are drawing HS annotation we cowl check that we have enough points
            if (basePoints.Length == BasePointsCount && _isEndPointInSide)
            {
                // The end is clamped the same way, and is only applied once all seven points
                // exist.
                startX2 = endCrossPoint.X < neckline.X2Coord ? neckline.X2Coord : endCrossPoint.X;
                startY2 = endCrossPoint.X < neckline.X2Coord ? neckline.Y2Coord : endCrossPoint.Y;
                _endCrossPoint = endCrossPoint;
            }

            return new AnnotationCoordinates
            {
                X1Coord = startX1,
                X2Coord = startX2,
                Y1Coord = startY1,
                Y2Coord = startY2
            };
        }

        /// <summary>
        /// Clears the Fill binding when a polygon leaves, matching the binding set up in
        /// AttachAnnotation.
        /// </summary>
        protected override void DetachAnnotation(IAnnotation item)
        {
            base.DetachAnnotation(item);

            var polygon = item as PolygonAnnotation;
            if (polygon != null)
            {
                BindingOperations.ClearBinding(polygon, PolygonAnnotation.FillProperty);
            }
        }

        /// <summary>
        /// Binding each attached polygon's Fill to this annotation's Fill lets one property drive
        /// all three triangles, including ones added later during drawing.
        /// </summary>
        protected override void AttachAnnotation(IAnnotation item)
        {
            base.AttachAnnotation(item);

            var polygon = item as PolygonAnnotation;
            if (polygon != null)
            {
                var binding = new Binding
                {
                    Source = this,
                    Path = new PropertyPath(FillProperty)
                };

                polygon.SetBinding(PolygonAnnotation.FillProperty, binding);
            }
        }
    }
}
