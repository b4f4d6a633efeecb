/*
 * Draws a pitchfork trading annotation as a group of child annotations: a median line, four lines
 * parallel to it and three filled polygons between neighbouring lines. The first SetBasePoint call
 * creates the median line. The second adds the four lines, the three polygons and a plain moving
 * line. Any later call, once more than one child exists, calls OnAnnotationCreated and moves the
 * third base point. AttachLastPolygon rebuilds every child in pixel space from the base points and
 * is reached from Update and, while drawing, from UpdateBasePoint. Polygon fills are bound to
 * SidesFill and MiddleFill when polygons are attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;
using SciChart.Charting.Numerics.CoordinateCalculators;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    /// <summary>
    /// Each child annotation is found again by a string Id built from the constants below, so every
    /// Id must stay unique within Annotations or the SingleOrDefault lookups throw.
    /// </summary>
    [LicenseProvider(typeof(AnnotationQuasaliaLicenseProvider))]
    public class PitchforkAnnotation : TradingAnnotationBase
    {
        /// <summary>
        /// Id of the median line, the first child created; it runs from the base point toward the
        /// midpoint between the two handles.
        /// </summary>
        private const string MainIdPart = "Main";

        /// <summary>
        /// Id of the outer line through the first handle; it forms one edge of the left polygon.
        /// </summary>
        private const string FirstIdPart = "First";

        /// <summary>
        /// Id of the line a quarter of the handle span from the median on the first handle's side;
        /// it is shared by the left and middle polygons.
        /// </summary>
        private const string SecondIdPart = "Second";

        /// <summary>
        /// Id of the line a quarter of the handle span from the median on the second handle's side;
        /// it is shared by the middle and right polygons.
        /// </summary>
        private const string ThirdIdPart = "Third";

        /// <summary>
        /// Id of the outer line through the second handle; it forms one edge of the right polygon.
        /// </summary>
        private const string FourthIdPart = "Fourth";

        /// <summary>
        /// Ids of the three polygons, filling the bands between the first and second, second and
        /// third, and third and fourth lines.
        /// </summary>
        private const string LeftPolygonIdPart = "LeftPolygon";
        private const string MiddlePolygonIdPart = "MiddlePolygon";
        private const string RightPolygonIdPart = "RightPolygon";

        /// <summary>
        /// Default is a green brush at 25% opacity; AttachAnnotation binds the left and right
        /// polygons' Fill to this property.
        /// </summary>
        public static readonly DependencyProperty SidesFillProperty = DependencyProperty.Register(
            nameof(SidesFill),
            typeof(Brush),
            typeof(PitchforkAnnotation),
            new PropertyMetadata(new SolidColorBrush(Colors.Green) { Opacity = 0.25 }));

        /// <summary>
        /// Default is a DodgerBlue brush at 25% opacity; AttachAnnotation binds the middle
        /// polygon's Fill to this property.
        /// </summary>
        public static readonly DependencyProperty MiddleFillProperty = DependencyProperty.Register(
            nameof(MiddleFill),
            typeof(Brush),
            typeof(PitchforkAnnotation),
            new PropertyMetadata(new SolidColorBrush(Colors.DodgerBlue) { Opacity = 0.25 }));

        /// <summary>
        /// Gets or sets the middle polygon fill <see cref="Brush"/>
        /// </summary>
        public Brush MiddleFill
        {
            get { return (Brush)GetValue(MiddleFillProperty); }
            set { SetValue(MiddleFillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the sides polygon fill <see cref="Brush"/>
        /// </summary>
        public Brush SidesFill
        {
            get { return (Brush)GetValue(SidesFillProperty); }
            set { SetValue(SidesFillProperty, value); }
        }

        #region Base methods

        /// <summary>
        /// Handles a click while drawing, choosing the step by how many children exist: none,
        /// exactly one (the median), or more than one.
        /// </summary>
        public override void SetBasePoint(IComparable x, IComparable y)
        {
            base.SetBasePoint(x, y);

            if (IsAttached)
            {
                // Third click: the children already exist, so the click finishes creation and
                // moves base point 2, which is the second handle.
                if (Annotations.Count > 1)
                {
                    OnAnnotationCreated();
                    UpdateBasePoint(2, x, y);
                }
                else if (Annotations.IsEmpty())
                {
                    // First click: the median line starts with both ends at the clicked point;
                    // UpdateBasePoint then drags its end.
                    PitchforkExtendedLineAnnotation annotation = CreateMainLineAnnotation(x, y, x, y, MainIdPart);
                    SetMovingPart(annotation, true);
                    Annotations.Add(annotation);
                    annotation.StrokeEndLineCap = PenLineCap.Round;
                    annotation.StrokeStartLineCap = PenLineCap.Round;
                }
                else
                {
                    PitchforkExtendedLineAnnotation extendedLineAnnotation = GetExtendedLineAnnotation(MainIdPart);

                    // The median is first extended across the surface so that every new child
                    // starts along the extended direction instead of collapsing to one point.
                    AnnotationCoordinates coordinates = AlignCoordinates(extendedLineAnnotation.GetCoordinates(), ParentSurface.ModifierSurface.ActualWidth);

                    IComparable x2Value = GetXDataValue(coordinates.X2Coord);
                    IComparable y2Value = GetYDataValue(coordinates.Y2Coord);

                    PitchforkExtendedLineAnnotation firstPivotAnnotation = CreateMainLineAnnotation(x, y, x2Value, y2Value, FirstIdPart);
                    PitchforkExtendedLineAnnotation secondPivotAnnotation = CreateMainLineAnnotation(x, y, x2Value, y2Value, SecondIdPart);
                    PitchforkExtendedLineAnnotation thirdPivotAnnotation = CreateMainLineAnnotation(x, y, x2Value, y2Value, ThirdIdPart);
                    PitchforkExtendedLineAnnotation fourthPivotAnnotation = CreateMainLineAnnotation(x, y, x2Value, y2Value, FourthIdPart);

                    // Polygons are added to Annotations inside AddPolygonWithParams, so they come
                    // before the moving line and the four lines in the collection.
                    AddPolygonWithParams(x, y, x2Value, y2Value, MiddleFill, MiddlePolygonIdPart);
                    AddPolygonWithParams(x, y, x2Value, y2Value, SidesFill, LeftPolygonIdPart);
                    AddPolygonWithParams(x, y, x2Value, y2Value, MiddleFill, RightPolygonIdPart);

                    // A zero-length plain line at the click point; while drawing, UpdateBasePoint
                    // finds it as the only child that is neither an extended line nor a polygon.
                    LineAnnotation movingLineAnnotation = new LineAnnotation
                    {
                        X2 = x,
                        Y2 = y,
                        X1 = x,
                        Y1 = y
                    };

                    SetMovingPart(movingLineAnnotation, true);
                    Annotations.Add(movingLineAnnotation);

                    Annotations.Add(firstPivotAnnotation);
                    Annotations.Add(secondPivotAnnotation);
                    Annotations.Add(thirdPivotAnnotation);
                    Annotations.Add(fourthPivotAnnotation);

                    extendedLineAnnotation.StrokeEndLineCap = PenLineCap.Round;
                    extendedLineAnnotation.StrokeStartLineCap = PenLineCap.Round;
                    movingLineAnnotation.StrokeEndLineCap = PenLineCap.Round;
                    movingLineAnnotation.StrokeStartLineCap = PenLineCap.Round;

                    firstPivotAnnotation.StrokeEndLineCap = secondPivotAnnotation.StrokeEndLineCap = thirdPivotAnnotation.StrokeEndLineCap = fourthPivotAnnotation.StrokeEndLineCap = PenLineCap.Round;
                    firstPivotAnnotation.StrokeStartLineCap = secondPivotAnnotation.StrokeStartLineCap = thirdPivotAnnotation.StrokeStartLineCap = fourthPivotAnnotation.StrokeStartLineCap = PenLineCap.Round;
                }
            }
        }

        /// <summary>
        /// Hidden pitchforks skip all work; otherwise the geometry is rebuilt before the base
        /// update, and a refresh follows when the base flags request one.
        /// </summary>
        public override void Update(ICoordinateCalculator<double> xCoordinateCalculator, ICoordinateCalculator<double> yCoordinateCalculator)
        {
            if (IsHidden)
            {
                return;
            }

            if (!isReattached)
            {
                if (IsLoaded)
                {
                    AttachLastPolygon();
                }
            }

            base.Update(xCoordinateCalculator, yCoordinateCalculator);

            if (IsReadyToUpdateAfterUnload && IsLoaded)
            {
                Refresh();
            }

            // After a time frame change the stored data values are re-derived from the current
            // pixel base points by CustomUpdate.
            if (IsLoaded && _timeFrameWasChanged)
            {
                CustomUpdate();
            }
        }

        /// <summary>
        /// Converts each pixel base point back to axis data values and stores it by index, then
        /// clears the time frame flag so this runs only once per change.
        /// </summary>
        private void CustomUpdate()
        {
            Point[] basePoints = GetBasePoints();

            for (int index = 0; index < basePoints.Length; index++)
            {
                Point point = basePoints[index];

                IComparable x = FromCoordinate(point.X, XAxis);
                IComparable y = FromCoordinate(point.Y, YAxis);

                SetBasePoint(x, y, index);
            }

            _timeFrameWasChanged = false;
            Refresh();
        }

        /// <summary>
        /// While drawing, only the end of the line being dragged moves and the geometry is
        /// recomputed; after creation the base point is stored and a full Update runs with the
        /// axes' current calculators.
        /// </summary>
        public override void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            base.UpdateBasePoint(index, x, y);

            if (IsAttached)
            {
                if (!IsCreated)
                {
                    // More than one child means the second click has happened, so the plain moving
                    // line is dragged; Single throws unless exactly one such child exists.
                    if (Annotations.Count() > 1)
                    {
                        var main = (LineAnnotation)Annotations.Single(a => !(a is PitchforkExtendedLineAnnotation || a is PolygonAnnotation));
                        main.X2 = x;
                        main.Y2 = y;
                    }
                    else
                    {
                        var mainLine = (PitchforkExtendedLineAnnotation)Annotations.Single(a => a is PitchforkExtendedLineAnnotation);
                        mainLine.X2 = x;
                        mainLine.Y2 = y;
                    }

                    AttachLastPolygon();
                    return;
                }

                SetBasePoint(x, y, index);
                Update(XAxis.GetCurrentCoordinateCalculator(), YAxis.GetCurrentCoordinateCalculator());
            }
        }

        /// <summary>
        /// Converts a pixel point to data values on the given axes and hands it to the data
        /// overload, so both routes update the moving parts the same way.
        /// </summary>
        protected override void SetBasePoint(Point newPoint, int index, IAxis xAxis, IAxis yAxis)
        {
            base.SetBasePoint(newPoint, index, xAxis, yAxis);

            IComparable xValue = FromCoordinate(newPoint.X, xAxis);
            IComparable yValue = FromCoordinate(newPoint.Y, yAxis);

            SetBasePoint(xValue, yValue, index);
        }

        /// <summary>
        /// Maps base point indices onto the first two moving parts: index 0 sets the start of the
        /// first, index 1 the start of the second and index 2 the end of the second; any other
        /// index changes only the base state.
        /// </summary>
        protected override void SetBasePoint(IComparable xDataValue, IComparable yDataValue, int index)
        {
            base.SetBasePoint(xDataValue, yDataValue, index);

            IAnnotation[] lineAnnotations = MovingLinesPartAnnotations.ToArray();

            switch (index)
            {
                case 0:
                    lineAnnotations[0].X1 = xDataValue;
                    lineAnnotations[0].Y1 = yDataValue;
                    break;
                case 1:
                    lineAnnotations[1].X1 = xDataValue;
                    lineAnnotations[1].Y1 = yDataValue;
                    break;
                case 2:
                    lineAnnotations[1].X2 = xDataValue;
                    lineAnnotations[1].Y2 = yDataValue;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Recomputes every child in pixel coordinates from the base point (index 0) and the two
        /// handles (indices 1 and 2), then writes data values back to the lines and polygons.
        /// </summary>
        private void AttachLastPolygon()
        {
            Point[] basePoints = GetBasePoints();

            // With two or fewer base points only the median exists, so it is just extended across
            // the surface; a missing median means nothing has been drawn yet.
            if (basePoints.Length <= 2)
            {
                var extendedLine = GetExtendedLineAnnotation(MainIdPart);
                if (extendedLine == null)
                {
                    return;
                }

                double x1Coord = ToCoordinate(extendedLine.X1, XAxis);
                double y1Coord = ToCoordinate(extendedLine.Y1, YAxis);
                double x2Coord = ToCoordinate(extendedLine.X2, XAxis);
                double y2Coord = ToCoordinate(extendedLine.Y2, YAxis);

                var lineCoordinates = new AnnotationCoordinates
                {
                    X1Coord = x1Coord,
                    Y1Coord = y1Coord,
                    X2Coord = x2Coord,
                    Y2Coord = y2Coord
                };

                extendedLine.SetActualCoordinates(AlignCoordinates(lineCoordinates, ParentSurface.ModifierSurface.ActualWidth));
                return;
            }

            Point basePoint = basePoints[0];
            Point firstHandle = basePoints[1];
            Point secondHandle = basePoints[2];

            bool isFirstOnLeft = firstHandle.X < secondHandle.X;
            bool isFirstAbove = firstHandle.Y < secondHandle.Y;

            double minX = Math.Min(firstHandle.X, secondHandle.X);
            double maxX = Math.Max(firstHandle.X, secondHandle.X);
            double minY = Math.Min(firstHandle.Y, secondHandle.Y);
            double maxY = Math.Max(firstHandle.Y, secondHandle.Y);

            // Half and quarter of the handle span on each axis; added to the midpoint they give
            // the outer handles and the inner quarter lines.
            double xModifier = (maxX - minX) * 0.5;
            double yModifier = (maxY - minY) * 0.5;
            double xQuarterModifier = (maxX - minX) * 0.25;
            double yQuarterModifier = (maxY - minY) * 0.25;

            var mainLine = GetExtendedLineAnnotation(MainIdPart);

            // Example: base (100,200), handles (300,100) and (400,300) give a median from
            // (100,200) to the midpoint (350,200), with half offsets (50,100) and quarter offsets
            // (25,50).
            AnnotationCoordinates mainCoordinates = new AnnotationCoordinates
            {
                X1Coord = basePoint.X,
                Y1Coord = basePoint.Y,
                X2Coord = minX + xModifier,
                Y2Coord = minY + yModifier
            };

            double x1Value = mainCoordinates.X1Coord;
            double y1Value = mainCoordinates.Y1Coord;

            mainLine.X2 = GetXDataValue(minX + xModifier);
            mainLine.Y2 = GetYDataValue(minY + yModifier);

            // True when the base point lies left of the midpoint; the median then extends
            // rightward and its far end is X2, otherwise it extends leftward and its far end is
            // X1.
            bool isFirstPivotSupposedToBeBelow = basePoint.X < minX + xModifier;

            // The canvas width used for extension is padded by the horizontal distance from the
            // midpoint to the first handle, so lines shifted by that amount still reach past the
            // edge.
            double width = ParentSurface.ModifierSurface.ActualWidth + Math.Abs(mainCoordinates.X2Coord - firstHandle.X);

            // After these sign flips the offsets equal the first handle minus the midpoint; in the
            // example they become (-50,-100).
            xModifier = isFirstOnLeft ? -xModifier : xModifier;
            yModifier = isFirstAbove ? -yModifier : yModifier;

            var firstLine = GetExtendedLineAnnotation(FirstIdPart);
            var secondLine = GetExtendedLineAnnotation(SecondIdPart);
            var thirdLine = GetExtendedLineAnnotation(ThirdIdPart);
            var fourthLine = GetExtendedLineAnnotation(FourthIdPart);

            var mainPivot = AlignCoordinates(mainCoordinates, width);
            mainLine.SetActualCoordinates(mainPivot);

            // Each parallel line ends at the median's far end shifted by its offset, so it keeps
            // the median's slope; in the example the first line runs from (300,100) to (far X -
            // 50, 100).
            double xFirst = (isFirstPivotSupposedToBeBelow ? mainPivot.X2Coord : mainPivot.X1Coord) + xModifier;
            double yFirst = (isFirstPivotSupposedToBeBelow ? mainPivot.Y2Coord : mainPivot.Y1Coord) + yModifier;

            // The comparison point is the base point shifted by the offsets; its position against
            // the line start sets the flags that AlignExtendedLine uses to hide the line at a
            // surface edge.
            Point toCompareWithFirst = new Point(x1Value - xModifier, y1Value + yModifier);
            Point pointFirst = firstHandle;
            AnnotationCoordinates coordinatesFirst = AlignCoordinates(pointFirst, new Point(xFirst, yFirst));

            AlignExtendedLine(firstLine, coordinatesFirst, toCompareWithFirst.Y > pointFirst.Y, toCompareWithFirst.X > pointFirst.X);

            xQuarterModifier = isFirstOnLeft ? -xQuarterModifier : xQuarterModifier;
            yQuarterModifier = isFirstAbove ? -yQuarterModifier : yQuarterModifier;

            double xSecond = (isFirstPivotSupposedToBeBelow ? mainPivot.X2Coord : mainPivot.X1Coord) + xQuarterModifier;
            double ySecond = (isFirstPivotSupposedToBeBelow ? mainPivot.Y2Coord : mainPivot.Y1Coord) + yQuarterModifier;
            toCompareWithFirst = new Point(x1Value + xQuarterModifier, y1Value + yQuarterModifier);
            // The second line starts a quarter span from the first handle toward the midpoint,
            // (325,150) in the example.
            pointFirst = new Point(firstHandle.X - xQuarterModifier, firstHandle.Y - yQuarterModifier);

            var coordinatesSecond = AlignCoordinates(pointFirst, new Point(xSecond, ySecond));
            AlignExtendedLine(secondLine, coordinatesSecond, toCompareWithFirst.Y > pointFirst.Y, toCompareWithFirst.X > pointFirst.X);

            double xThird = (isFirstPivotSupposedToBeBelow ? mainPivot.X2Coord : mainPivot.X1Coord) - xQuarterModifier;
            double yThird = (isFirstPivotSupposedToBeBelow ? mainPivot.Y2Coord : mainPivot.Y1Coord) - yQuarterModifier;
            toCompareWithFirst = new Point(x1Value - xQuarterModifier, y1Value - yQuarterModifier);
            // The third line starts a quarter span from the second handle toward the midpoint,
            // (375,250) in the example.
            pointFirst = new Point(secondHandle.X + xQuarterModifier, secondHandle.Y + yQuarterModifier);
            var coordinatesThird = AlignCoordinates(pointFirst, new Point(xThird, yThird));
            AlignExtendedLine(thirdLine, coordinatesThird, toCompareWithFirst.Y > pointFirst.Y, toCompareWithFirst.X > pointFirst.X);

            double xFourth = (isFirstPivotSupposedToBeBelow ? mainPivot.X2Coord : mainPivot.X1Coord) - xModifier;
            double yFourth = (isFirstPivotSupposedToBeBelow ? mainPivot.Y2Coord : mainPivot.Y1Coord) - yModifier;

            toCompareWithFirst = new Point(x1Value - xModifier, y1Value - yModifier);
            // The fourth line starts at the second handle and its end is shifted by the negated
            // half offsets, mirroring the first line across the median.
            pointFirst = secondHandle;
            var coordinatesFourth = AlignCoordinates(pointFirst, new Point(xFourth, yFourth));
            AlignExtendedLine(fourthLine, coordinatesFourth, toCompareWithFirst.Y > pointFirst.Y, toCompareWithFirst.X > pointFirst.X);

            // Each polygon fills the band between two neighbouring lines, so the three calls cover
            // the space from the first line to the fourth.
            AlignPolygon(coordinatesFirst, coordinatesSecond, LeftPolygonIdPart);
            AlignPolygon(coordinatesSecond, coordinatesThird, MiddlePolygonIdPart);
            AlignPolygon(coordinatesThird, coordinatesFourth, RightPolygonIdPart);
        }

        /// <summary>
        /// Writes five pixel vertices in the order second start, first start, first end, second
        /// end, second end again, matching the five base points AddPolygonWithParams creates.
        /// </summary>
        private void AlignPolygon(AnnotationCoordinates first, AnnotationCoordinates second, string polygonIdPart)
        {
            PolygonAnnotation polygonAnnotation = GetPolygonAnnotation(polygonIdPart);

            polygonAnnotation.UpdateBasePoint(0, second.X1Coord, second.Y1Coord);
            polygonAnnotation.UpdateBasePoint(1, first.X1Coord, first.Y1Coord);
            polygonAnnotation.UpdateBasePoint(2, first.X2Coord, first.Y2Coord);
            polygonAnnotation.UpdateBasePoint(3, second.X2Coord, second.Y2Coord);
            polygonAnnotation.UpdateBasePoint(4, second.X2Coord, second.Y2Coord);
        }

        /// <summary>
        /// Adds a polygon behind the lines (ZIndex -1) with five base points, two at the first
        /// point and three at the second, so later updates can address vertices 0 to 4 by index.
        /// </summary>
        private void AddPolygonWithParams(IComparable xOne,
            IComparable yOne,
            IComparable xTwo,
            IComparable yTwo,
            Brush fill,
            string idPart)
        {
            var polygonAnnotation = new PolygonAnnotation { Id = idPart, Fill = fill };

            Panel.SetZIndex(polygonAnnotation, -1);
            Annotations.Add(polygonAnnotation);
            polygonAnnotation.SetBasePoint(xOne, yOne);
            polygonAnnotation.SetBasePoint(xOne, yOne);
            polygonAnnotation.SetBasePoint(xTwo, yTwo);
            polygonAnnotation.SetBasePoint(xTwo, yTwo);
            polygonAnnotation.SetBasePoint(xTwo, yTwo);
        }

        /// <summary>
        /// Extends a segment into a long line in pixel space using y = k*x + b, keeping its
        /// starting point and pushing the other end to 2*canvasWidth, or to -canvasWidth when the
        /// end lies left of the start.
        /// </summary>
        private AnnotationCoordinates AlignCoordinates(AnnotationCoordinates builtCoordinates, double canvasWidth)
        {
            var k = (builtCoordinates.Y1Coord - builtCoordinates.Y2Coord) / (builtCoordinates.X1Coord - builtCoordinates.X2Coord);

            // Equal X values give an infinite slope, and identical points give NaN; these fall
            // back to a vertical segment from the start point.
            if (double.IsNaN(k) || double.IsInfinity(k))
            {
                if (double.IsNegativeInfinity(k))
                {
                    // Negative infinity means the start is above the end on screen, so the line is
                    // pushed down to twice the surface height; positive infinity and NaN push it
                    // up to minus the height.
                    return new AnnotationCoordinates { X1Coord = builtCoordinates.X2Coord, Y1Coord = ParentSurface.ModifierSurface.ActualHeight * 2, X2Coord = builtCoordinates.X1Coord, Y2Coord = builtCoordinates.Y1Coord };
                }

                return new AnnotationCoordinates { X1Coord = builtCoordinates.X2Coord, Y1Coord = -ParentSurface.ModifierSurface.ActualHeight, X2Coord = builtCoordinates.X1Coord, Y2Coord = builtCoordinates.Y1Coord };
            }

            // Example: start (100,200), end (200,100) give k = -1 and b = 300; with canvasWidth
            // 800 the result runs from (100,200) to (1600,-1300).
            var b = builtCoordinates.Y1Coord - (k * builtCoordinates.X1Coord);

            double x1;
            double x2;
            double y1;
            double y2;

            if (builtCoordinates.X2Coord < builtCoordinates.X1Coord)
            {
                // When extending leftward the original start becomes the second endpoint, so X1
                // always holds the smaller X in the result.
                x2 = builtCoordinates.X1Coord;
                y2 = builtCoordinates.Y1Coord;

                x1 = -canvasWidth;
                y1 = (k * x1) + b;
            }
            else
            {
                x1 = builtCoordinates.X1Coord;
                y1 = builtCoordinates.Y1Coord;

                x2 = canvasWidth * 2;
                y2 = (k * x2) + b;
            }

            return new AnnotationCoordinates { X1Coord = x1, X2Coord = x2, Y1Coord = y1, Y2Coord = y2 };
        }

        private PitchforkExtendedLineAnnotation CreateMainLineAnnotation(IComparable x1, IComparable y1, IComparable x2, IComparable y2, string id)
        {
            return new PitchforkExtendedLineAnnotation
            {
                X2 = x2,
                Y2 = y2,
                X1 = x1,
                Y1 = y1,
                Id = id
            };
        }

        /// <summary>
        /// Packs two pixel points into coordinates with point1 as the start and point2 as the end;
        /// no extension is applied.
        /// </summary>
        private AnnotationCoordinates AlignCoordinates(Point point1, Point point2)
        {
            AnnotationCoordinates coordinates = new AnnotationCoordinates();

            coordinates.X2Coord = point2.X;
            coordinates.Y2Coord = point2.Y;
            coordinates.X1Coord = point1.X;
            coordinates.Y1Coord = point1.Y;

            return coordinates;
        }

        /// <summary>
        /// Sets a parallel line's data values and pixel coordinates, and decides whether to hide it
        /// from which surface edge its start lies on and the side flags built in AttachLastPolygon.
        /// </summary>
        private void AlignExtendedLine(PitchforkExtendedLineAnnotation extendedLineAnnotation, AnnotationCoordinates alignedCoordinates, bool isBelow, bool isMoreRightThanNeeded)
        {
            var x1 = GetXDataValue(alignedCoordinates.X1Coord);
            var y1 = GetYDataValue(alignedCoordinates.Y1Coord);

            var x2 = GetXDataValue(alignedCoordinates.X2Coord);
            var y2 = GetYDataValue(alignedCoordinates.Y2Coord);

            // Edges are checked in the order top, left, bottom, right; the 0.1 pixel margin counts
            // a start sitting on the bottom or right edge as beyond it.
            if (alignedCoordinates.Y1Coord <= 0d)
            {
                extendedLineAnnotation.SetCurrentValue(AnnotationBase.IsHiddenProperty, isBelow);
            }
            else if (alignedCoordinates.X1Coord <= 0d)
            {
                extendedLineAnnotation.SetCurrentValue(AnnotationBase.IsHiddenProperty, isMoreRightThanNeeded);
            }
            else if (alignedCoordinates.Y1Coord >= ParentSurface.ModifierSurface.ActualHeight - 0.1)
            {
                extendedLineAnnotation.SetCurrentValue(AnnotationBase.IsHiddenProperty, !isBelow);
            }
            else if (alignedCoordinates.X1Coord >= ParentSurface.ModifierSurface.ActualWidth - 0.1)
            {
                extendedLineAnnotation.SetCurrentValue(AnnotationBase.IsHiddenProperty, !isMoreRightThanNeeded);
            }
            else
            {
                extendedLineAnnotation.SetCurrentValue(AnnotationBase.IsHiddenProperty, false);
            }

            extendedLineAnnotation.X1 = x1;
            extendedLineAnnotation.Y1 = y1;
            extendedLineAnnotation.X2 = x2;
            extendedLineAnnotation.Y2 = y2;
            extendedLineAnnotation.SetActualCoordinates(alignedCoordinates);
        }

        /// <summary>
        /// Returns null when no line has the Id; a duplicate Id makes SingleOrDefault throw.
        /// </summary>
        protected PitchforkExtendedLineAnnotation GetExtendedLineAnnotation(string id)
        {
            return Annotations.SingleOrDefault(a => a is PitchforkExtendedLineAnnotation annotation && annotation.Id == id) as PitchforkExtendedLineAnnotation;
        }

        protected PolygonAnnotation GetPolygonAnnotation(string id)
        {
            return Annotations.SingleOrDefault(a => a is PolygonAnnotation && ((PolygonAnnotation)a).Id == id) as PolygonAnnotation;
        }

        #region Custom attach/detach annotation logic

        /// <summary>
        /// Removes the Fill binding set in AttachAnnotation so a detached polygon no longer follows
        /// this annotation's brushes.
        /// </summary>
        protected override void DetachAnnotation(IAnnotation item)
        {
            base.DetachAnnotation(item);

            if (item is PolygonAnnotation polygonAnnotation)
            {
                BindingOperations.ClearBinding(polygonAnnotation, PolygonAnnotation.FillProperty);
            }
        }

        /// <summary>
        /// Binds a polygon's Fill to MiddleFill when it is the middle polygon and to SidesFill
        /// otherwise, so changing either property recolours the polygons.
        /// </summary>
        protected override void AttachAnnotation(IAnnotation item)
        {
            base.AttachAnnotation(item);

            if (item is PolygonAnnotation polygonAnnotation)
            {
                var binding = new Binding { Source = this, Path = new PropertyPath(SidesFillProperty) };
                if (polygonAnnotation.Id == MiddlePolygonIdPart)
                {
                    binding = new Binding { Source = this, Path = new PropertyPath(MiddleFillProperty) };
                }
                polygonAnnotation.SetBinding(PolygonAnnotation.FillProperty, binding);
            }
        }

        #endregion

        #region Custom visibility logic

        /// <summary>
        /// When not loaded, the polygon is rebuilt from the data values of its two bounding lines
        /// instead of pixel coordinates; an unknown Id or a missing polygon leaves it unchanged.
        /// </summary>
        public override void UpdatePolygonById(string id)
        {
            if (IsLoaded)
            {
                base.UpdatePolygonById(id);
            }
            else
            {
                var polygon = GetPolygonAnnotation(id);
                if (polygon == null)
                {
                    return;
                }

                if (id == LeftPolygonIdPart)
                {
                    AlignPoints(polygon, FirstIdPart, SecondIdPart);
                    return;
                }

                if (id == MiddlePolygonIdPart)
                {
                    AlignPoints(polygon, SecondIdPart, ThirdIdPart);
                    return;
                }

                if (id == RightPolygonIdPart)
                {
                    AlignPoints(polygon, ThirdIdPart, FourthIdPart);
                }
            }
        }

        /// <summary>
        /// Builds the same five-vertex order as AlignPolygon, but from data values, so polygons
        /// match their lines without a layout; both lines must already exist.
        /// </summary>
        private void AlignPoints(PolygonAnnotation polygonAnnotation, string mainIdPart, string refIdPart)
        {
            var mainLine = GetExtendedLineAnnotation(mainIdPart);
            var refLine = GetExtendedLineAnnotation(refIdPart);

            var refPoints = new List<IComparable>
            {
                refLine.X1,
                refLine.Y1,

                mainLine.X1,
                mainLine.Y1,
                mainLine.X2,
                mainLine.Y2,

                refLine.X2,
                refLine.Y2,
                refLine.X2,
                refLine.Y2
            };

            polygonAnnotation.UpdateBasePoints(refPoints);
        }

        #endregion
    }
}
