/*
 * Turns a point series into path figures on an IPathContextFactory. Each data point is mapped to
 * screen coordinates through the x and y coordinate calculators, and the two screen axes are
 * swapped when the x calculator is not horizontal. The stroke, fill and color-function entry
 * points only wrap their pen, brush or callback in a PointColorSource and share one line-building
 * routine. That routine opens a new figure whenever the point color changes or a NaN breaks the
 * line. RenderIndexedPoints instead draws the first half of the series forward and closes each
 * figure back along the mirrored second half, and an optional digital mode inserts a step corner
 * before each point.
 */
using System;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

internal static class SeriesRenderer
{
    internal static void RenderStroke(IPathContextFactory contextFactory,
        IPen2D pen,
        IPointSeries pointSeries,
        ICoordinateCalculator<double> xCalc,
        ICoordinateCalculator<double> yCalc,
        bool isDigitalLine,
        bool connectOnNaN)
    {
        // Nothing is emitted for a zero-width or fully transparent pen; otherwise the pen itself
        // becomes the fixed color for every point.
        if (pen.StrokeThickness > 0f && pen.Color.A != 0)
        {
            AddScatterOrLinLinQVectorToPathContextFactory(contextFactory,
                new PointColorSource(pen),
                pointSeries,
                xCalc,
                yCalc,
                isDigitalLine,
                connectOnNaN);
        }
    }

    internal static void RenderFill(IPathContextFactory contextFactory,
        IBrush2D brush,
        IPointSeries pointSeries,
        ICoordinateCalculator<double> xCalc,
        ICoordinateCalculator<double> yCalc,
        bool isDigitalLine,
        bool connectOnNaN)
    {
        // Fills take no visibility check here; the brush becomes the fixed color, and transparency
        // is instead handled point by point inside the line builder.
        AddScatterOrLinLinQVectorToPathContextFactory(contextFactory,
            new PointColorSource(brush),
            pointSeries,
            xCalc,
            yCalc,
            isDigitalLine,
            connectOnNaN);
    }

    internal static void RenderColorFunction(IPathContextFactory contextFactory,
        Func<int, double, double, IPathColor> getColor,
        IPointSeries pointSeries,
        ICoordinateCalculator<double> xCalc,
        ICoordinateCalculator<double> yCalc,
        bool isDigitalLine,
        bool connectOnNaN)
    {
        // The callback receives the point's entry from Indexes, its x value and its y value, and
        // its result decides where figures split.
        AddScatterOrLinLinQVectorToPathContextFactory(contextFactory,
            new PointColorSource(getColor),
            pointSeries,
            xCalc,
            yCalc,
            isDigitalLine,
            connectOnNaN);
    }

    /// <summary>
    /// Takes an IPointSeries and uses it to build up a PathContext model (lines) using the given coordinate calculators and colors from the color source
    /// </summary>
    private static void AddScatterOrLinLinQVectorToPathContextFactory(IPathContextFactory contextFactory,
        PointColorSource state,
        IPointSeries pointSeries,
        ICoordinateCalculator<double> xCalc,
        ICoordinateCalculator<double> yCalc,
        bool isDigitalLine,
        bool connectOnNaN)
    {
        int[] indices = pointSeries.Indexes.Items;
        // X values are read through XValueProvider, which is told whether the x calculator is a
        // category calculator; y values, indices and count come straight from the series.
        XValueProvider xValues = new XValueProvider(pointSeries, xCalc is ICategoryCoordinateCalculator);
        double[] yValues = pointSeries.YValues.Items;
        int count = pointSeries.Count;

        AddScatterOrLinLinQVectorToPathContextFactory(contextFactory, state, xValues, yValues, indices, count, xCalc, yCalc, isDigitalLine, connectOnNaN);
    }

    /// <summary>
    /// Takes a mapped IPointSeries and uses it to build up a PathContext model (lines), starting a new figure whenever the color changes
    /// </summary>
    private static void AddScatterOrLinLinQVectorToPathContextFactory(IPathContextFactory contextFactory, PointColorSource state, XValueProvider xValues, double[] yValues, int[] indices, int count, ICoordinateCalculator<double> xCalc, ICoordinateCalculator<double> yCalc, bool isDigitalLine, bool connectOnNaN)
    {
        // When the x calculator is not horizontal the screen coordinates are swapped
        var isHorizontal = !xCalc.IsHorizontalAxisCalculator;

        // prevX/prevY hold the last point in screen space after any swap, while
        // prevXOriginal/prevYOriginal hold its data values; a new figure recomputes its start from
        // the data values.
        var prevX = double.NaN;
        var prevY = double.NaN;
        var prevXOriginal = double.NaN;
        var prevYOriginal = double.NaN;

        bool usesColorFunction = state.UsesColorFunction;
        // Color of the open figure; in the second loop, a point whose color differs from it ends
        // that figure.
        IPathColor strokeColor = state.FixedColor;

        IPathDrawingContext currentGeometryFigure = null;

        // Shared by both loops: the first loop leaves it one past the point that began the figure,
        // so the second loop resumes there.
        int firstElement = 0;

        double screenX;
        double screenY;
        double fromScreenCoord;

        // Begin the figure at the first point with a visible color and valid coordinates
        for (int i = 0; i < count; i++)
        {
            firstElement = i;

            int index = indices[i];
            double x = xValues[i];
            double y = yValues[i];

            strokeColor = usesColorFunction ? state.ColorFunction(index, x, y) : state.FixedColor;

            // Transparent leading points are skipped without becoming the previous point.
            if (strokeColor.IsTransparent)
            {
                continue;
            }

            screenX = xCalc.GetCoordinate(x);
            screenY = yCalc.GetCoordinate(y);

            // With isHorizontal true, a point mapped to screenX 40 and screenY 120 ends up as
            // screenX 120 and screenY 40.
            fromScreenCoord = isHorizontal ? screenY : screenX;
            screenY = isHorizontal ? screenX : screenY;
            screenX = fromScreenCoord;

            // A point with a NaN y is still recorded as the previous point, but it does not begin
            // a figure and the search moves on.
            prevXOriginal = x;
            prevYOriginal = y;
            prevY = screenY;
            prevX = screenX;

            if (!IComparableExtensions.IsNaN(y) && !IComparableExtensions.IsNaN(screenY))
            {
                currentGeometryFigure = contextFactory.Begin(strokeColor, screenX, screenY);
                firstElement++;
                break;
            }
        }

        // For each remaining point
        for (; firstElement < count; firstElement++)
        {
            int index = indices[firstElement];
            double x = xValues[firstElement];
            double y = yValues[firstElement];

            // A NaN y ends the open figure. With connectOnNaN, the last valid point is kept so the
            // next valid point begins a figure from it and bridges the gap. Otherwise the data
            // values are cleared and the next point only becomes a starting anchor.
            if (IComparableExtensions.IsNaN(y))
            {
                if (currentGeometryFigure != null)
                {
                    currentGeometryFigure.Dispose();
                    currentGeometryFigure = null;
                }

                prevXOriginal = connectOnNaN ? prevXOriginal : double.NaN;
                prevYOriginal = connectOnNaN ? prevYOriginal : double.NaN;
                continue;
            }

            if (usesColorFunction)
            {
                var pathColor = state.ColorFunction(index, x, y);
                // IPathColor is an interface, so != compares references. A function returning a
                // new color object for each point therefore ends the figure at every point, and
                // each new figure restarts from the previous point so the line stays joined.
                if (pathColor != strokeColor)
                {
                    currentGeometryFigure?.Dispose();
                    currentGeometryFigure = null;
                    strokeColor = pathColor;
                }
            }

            // A transparent point draws nothing but becomes the previous point, so the next
            // visible point begins its figure here and the segment is drawn in that visible
            // point's color.
            if (strokeColor.IsTransparent)
            {
                prevXOriginal = x;
                prevYOriginal = y;

                screenY = yCalc.GetCoordinate(prevYOriginal);
                screenX = xCalc.GetCoordinate(prevXOriginal);
                fromScreenCoord = isHorizontal ? screenY : screenX;
                screenY = isHorizontal ? screenX : screenY;
                screenX = fromScreenCoord;

                prevY = screenY;
                prevX = screenX;
                continue;
            }

            if (currentGeometryFigure == null)
            {
                // Start the new figure from the previous point
                screenY = yCalc.GetCoordinate(prevYOriginal);
                screenX = xCalc.GetCoordinate(prevXOriginal);
                fromScreenCoord = isHorizontal ? screenY : screenX;
                screenY = isHorizontal ? screenX : screenY;
                screenX = fromScreenCoord;

                prevY = screenY;
                prevX = screenX;

                // If the previous point was cleared by a gap or maps to NaN, the current point is
                // only stored as the previous point, and drawing resumes from it at the next
                // point.
                if (IComparableExtensions.IsNaN(prevYOriginal) || IComparableExtensions.IsNaN(screenY))
                {
                    prevXOriginal = x;
                    prevYOriginal = y;
                    continue;
                }

                currentGeometryFigure = contextFactory.Begin(strokeColor, screenX, screenY);
            }

            // A y that maps to NaN closes the figure and clears the previous point, even when
            // connectOnNaN is set.
            screenY = yCalc.GetCoordinate(y);
            if (IComparableExtensions.IsNaN(screenY))
            {
                currentGeometryFigure.Dispose();
                currentGeometryFigure = null;

                prevXOriginal = double.NaN;
                prevYOriginal = double.NaN;
                continue;
            }

            screenX = xCalc.GetCoordinate(x);
            fromScreenCoord = isHorizontal ? screenY : screenX;
            screenY = isHorizontal ? screenX : screenY;
            screenX = fromScreenCoord;

            // Digital lines pass through a corner first. Unswapped, going from (10,50) to (30,20)
            // the corner is (30,50): the line runs along x at the old y, then along y. Swapped,
            // the corner keeps the old screen x and takes the new screen y, so the step still runs
            // along the data x axis first.
            if (isDigitalLine)
            {
                var moveX = isHorizontal ? prevX : screenX;
                var moveY = isHorizontal ? screenY : prevY;
                currentGeometryFigure.MoveTo(moveX, moveY);
            }

            currentGeometryFigure.MoveTo(screenX, screenY);

            prevXOriginal = x;
            prevYOriginal = y;
            prevY = screenY;
            prevX = screenX;
        }

        // Disposing the context ends the last open figure.
        if (currentGeometryFigure != null)
        {
            currentGeometryFigure.Dispose();
        }
    }

    /// <summary>
    /// Draws the first half of the point series forwards; each figure is closed by tracing the mirrored points of the second half backwards
    /// </summary>
    internal static void RenderIndexedPoints(IPathContextFactory contextFactory,
        PointColorSource state,
        IPointSeries pointSeries,
        ICoordinateCalculator<double> xCalc,
        ICoordinateCalculator<double> yCalc,
        bool isDigitalLine,
        bool isDigitalReturnLine)
    {
        // Point j of the first half pairs with point count - j - 1. Because halfCount is count /
        // 2, an odd count leaves the middle point unvisited; for example, count 5 pairs 0 with 4
        // and 1 with 3.
        int[] indices = pointSeries.Indexes.Items;
        XValueProvider xValues = new XValueProvider(pointSeries, xCalc is ICategoryCoordinateCalculator);
        double[] yValues = pointSeries.YValues.Items;
        int count = pointSeries.Count;

        var isHorizontal = !xCalc.IsHorizontalAxisCalculator;

        IPathDrawingContext currentGeometryFigure = null;

        var prevYOriginal = double.NaN;
        var prevX = double.NaN;
        var prevY = double.NaN;

        // Index of the last forward point added to the open figure; pointFigureBeginStartIndex is
        // the index of the point the figure began at. AddLineToPathFigure walks the mirrored
        // points between these two indices.
        int prevPointIndexEnteringGeometryFigure = 0;
        bool usesColorFunction = state.UsesColorFunction;
        int halfCount = count / 2;
        IPathColor strokeColor = state.FixedColor;

        int firstElement = 0;
        int pointFigureBeginStartIndex = 0;

        double screenX;
        double screenY;
        double fromScreenCoord;

        for (int i = 0; i < halfCount; i++)
        {
            firstElement = i;

            double x = xValues[i];
            double y = yValues[i];
            int index = indices[i];

            strokeColor = usesColorFunction ? state.ColorFunction(index, x, y) : state.FixedColor;

            screenX = xCalc.GetCoordinate(x);
            screenY = yCalc.GetCoordinate(y);
            fromScreenCoord = isHorizontal ? screenY : screenX;
            screenY = isHorizontal ? screenX : screenY;
            screenX = fromScreenCoord;

            // A figure can begin only if the previous point had a valid y, or this is the first
            // point. It begins at that previous point, even a transparent one, so the first
            // segment reaches back to it.
            if (!strokeColor.IsTransparent
                && (i == 0 || !IComparableExtensions.IsNaN(prevYOriginal))
                && !IComparableExtensions.IsNaN(y)
                && !IComparableExtensions.IsNaN(screenY))
            {
                // At i == 0 there is no previous point, so the figure begins at the point itself
                // and its start index is 0.
                if (i == 0)
                {
                    prevY = screenY;
                    prevX = screenX;
                }

                currentGeometryFigure = contextFactory.Begin(strokeColor, prevX, prevY);
                pointFigureBeginStartIndex = Math.Max(0, i - 1);

                if (isDigitalLine)
                {
                    var moveX = isHorizontal ? prevX : screenX;
                    var moveY = isHorizontal ? screenY : prevY;
                    currentGeometryFigure.MoveTo(moveX, moveY);
                }

                currentGeometryFigure.MoveTo(screenX, screenY);

                prevPointIndexEnteringGeometryFigure = firstElement;
                firstElement++;
            }

            // Every scanned point becomes the previous point, whatever its color or validity.
            prevY = screenY;
            prevX = screenX;
            prevYOriginal = y;

            if (currentGeometryFigure != null)
            {
                break;
            }
        }

        // If the first half has no drawable starting point, nothing is drawn at all.
        if (currentGeometryFigure == null)
        {
            return;
        }

        for (; firstElement < halfCount; firstElement++)
        {
            int index = indices[firstElement];
            double x = xValues[firstElement];
            double y = yValues[firstElement];

            if (IComparableExtensions.IsNaN(y))
            {
                // Each break first closes the open figure back along the mirrored half, then
                // clears the previous y so the next valid point can only act as an anchor.
                AddLineToPathFigure(isHorizontal, xValues, yValues, count, xCalc, yCalc, currentGeometryFigure, prevPointIndexEnteringGeometryFigure, pointFigureBeginStartIndex, isDigitalReturnLine);
                currentGeometryFigure = null;
                prevYOriginal = double.NaN;
                continue;
            }

            if (usesColorFunction)
            {
                var pathColor = state.ColorFunction(index, x, y);
                // Equals is used here, so a color type with value equality keeps one figure across
                // points that return equal colors.
                if (!Equals(pathColor, strokeColor))
                {
                    AddLineToPathFigure(isHorizontal, xValues, yValues, count, xCalc, yCalc, currentGeometryFigure, prevPointIndexEnteringGeometryFigure, pointFigureBeginStartIndex, isDigitalReturnLine);
                    currentGeometryFigure = null;
                    strokeColor = pathColor;
                }
            }

            screenY = yCalc.GetCoordinate(y);
            if (IComparableExtensions.IsNaN(screenY))
            {
                // The figure can already be null here after a color change in this iteration;
                // AddLineToPathFigure then returns without drawing.
                AddLineToPathFigure(isHorizontal, xValues, yValues, count, xCalc, yCalc, currentGeometryFigure, prevPointIndexEnteringGeometryFigure, pointFigureBeginStartIndex, isDigitalReturnLine);
                currentGeometryFigure = null;
                prevYOriginal = double.NaN;
                continue;
            }

            screenX = xCalc.GetCoordinate(x);
            fromScreenCoord = isHorizontal ? screenY : screenX;
            screenY = isHorizontal ? screenX : screenY;
            screenX = fromScreenCoord;

            if (currentGeometryFigure == null)
            {
                // After a break, the first valid point only becomes the anchor. The next point
                // begins a figure from it, and the anchor's index becomes the figure's start
                // index.
                if (IComparableExtensions.IsNaN(prevYOriginal))
                {
                    prevYOriginal = y;
                    prevY = screenY;
                    prevX = screenX;
                    prevPointIndexEnteringGeometryFigure = firstElement;
                    continue;
                }

                currentGeometryFigure = contextFactory.Begin(strokeColor, prevX, prevY);
                pointFigureBeginStartIndex = prevPointIndexEnteringGeometryFigure;
            }

            if (isDigitalLine)
            {
                var moveX = isHorizontal ? prevX : screenX;
                var moveY = isHorizontal ? screenY : prevY;
                currentGeometryFigure.MoveTo(moveX, moveY);
            }

            currentGeometryFigure.MoveTo(screenX, screenY);

            prevYOriginal = y;
            prevY = screenY;
            prevX = screenX;
            prevPointIndexEnteringGeometryFigure = firstElement;
        }

        if (currentGeometryFigure != null)
        {
            AddLineToPathFigure(isHorizontal, xValues, yValues, count, xCalc, yCalc, currentGeometryFigure, prevPointIndexEnteringGeometryFigure, pointFigureBeginStartIndex, isDigitalReturnLine);
        }
    }

    /// <summary>
    /// Closes a figure of the indexed render by walking j from prevPointIndexEnteringGeometryFigure
    /// down to pointFigureBeginStartIndex and drawing mirrored point count - j - 1 for each, then
    /// disposing the context. With count 6 and a figure spanning points 1 to 2, it adds point 3 and
    /// then point 4.
    /// </summary>
    private static void AddLineToPathFigure(bool isHorizontal, XValueProvider xValues, double[] yValues, int count, ICoordinateCalculator<double> xCalc, ICoordinateCalculator<double> yCalc, IPathDrawingContext currentGeometryFigure, int prevPointIndexEnteringGeometryFigure, int pointFigureBeginStartIndex, bool isDigitalLine)
    {
        if (currentGeometryFigure == null)
        {
            return;
        }

        // A figure that holds only its start point gets no return path and is just ended.
        if (prevPointIndexEnteringGeometryFigure > pointFigureBeginStartIndex)
        {
            double prevX = 0d;
            double prevY = 0d;

            // Walk back over the mirrored points of the second half to close the figure
            for (int j = prevPointIndexEnteringGeometryFigure; j >= pointFigureBeginStartIndex; j--)
            {
                int mirroredIndex = count - j - 1;

                double x = xValues[mirroredIndex];
                double y = yValues[mirroredIndex];

                double screenX = xCalc.GetCoordinate(x);
                double screenY = yCalc.GetCoordinate(y);

                var fromScreenCoord = isHorizontal ? screenY : screenX;
                screenY = isHorizontal ? screenX : screenY;
                screenX = fromScreenCoord;

                // The first return point has no predecessor, so it gets no corner, and the initial
                // zeros in prevX/prevY are never used. Going back unswapped from (30,20) to
                // (10,50), the corner is (30,50): along y first at the old x, which mirrors a
                // forward step that moves along x first.
                if (isDigitalLine && j != prevPointIndexEnteringGeometryFigure)
                {
                    var moveX = isHorizontal ? screenX : prevX;
                    var moveY = isHorizontal ? prevY : screenY;
                    currentGeometryFigure.MoveTo(moveX, moveY);
                }

                currentGeometryFigure.MoveTo(screenX, screenY);

                prevX = screenX;
                prevY = screenY;
            }
        }

        currentGeometryFigure.Dispose();
    }

    /// <summary>
    /// Holds either one fixed color or a per-point color callback; the line builders check
    /// UsesColorFunction to choose between them.
    /// </summary>
    internal class PointColorSource
    {
        public PointColorSource(IPathColor color)
        {
            this.FixedColor = color;

            this.UsesColorFunction = false;
        }

        public PointColorSource(Func<int, double, double, IPathColor> colorFunction)
        {
            this.ColorFunction = colorFunction;
            // A null callback leaves UsesColorFunction false and FixedColor unset.
            this.UsesColorFunction = this.ColorFunction != null;
        }

        public bool UsesColorFunction { get; }

        public Func<int, double, double, IPathColor> ColorFunction { get; }

        public IPathColor FixedColor { get; }
    }
}
