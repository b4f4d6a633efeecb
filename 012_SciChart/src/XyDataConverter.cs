using System.Collections.Generic;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;
using SciChart.Data;
using SciChart.Data.Model;

internal class XyDataConverter : IDrawingManager
{
    private readonly Values<double> _xBuffer = new Values<double>(0);
    private readonly Values<double> _yBuffer = new Values<double>(0);
    private readonly Values<ColoredVertex> _vertexBuffer = new Values<ColoredVertex>(0);

    /// <summary>
    /// Turns the points into screen vertices and hands them to the helper: all at once when the
    /// data holds no NaN, skipping NaN points when gaps are closed, else one run between gaps at a
    /// time. A digital line gets its steps, and a chart whose X axis runs down the screen its
    /// coordinates swapped, on the way.
    /// </summary>
    public void RenderSeries(SeriesDrawingHelper helper, IPointSeries pointSeries, ICoordinateCalculator<double> xCalculator, ICoordinateCalculator<double> yCalculator, bool isDigitalLine, bool closeGaps, bool hasNaN)
    {
        int count = pointSeries.Count;
        var xValues = new XValueProvider(pointSeries, xCalculator is ICategoryCoordinateCalculator);
        _xBuffer.Count = count;
        _yBuffer.Count = count;
        double[] xCoordinates = _xBuffer.Items;
        for (int i = 0; i < count; ++i)
        {
            xCoordinates[i] = xValues[i];
        }

        xCalculator.GetCoordinates(xCoordinates, xCoordinates, count, 0d);
        yCalculator.GetCoordinates(pointSeries.YValues.Items, _yBuffer.Items, count, 0d);

        // Room for a step line's corners up front: the runs are written into the array they
        // started with, so it must not be replaced while a step helper grows a run.
        _vertexBuffer.Capacity = 2 * count;
        SeriesDrawingHelper output = xCalculator.IsHorizontalAxisCalculator ? helper : new VertexAxisSwapper(helper);
        if (hasNaN && !closeGaps)
        {
            SeriesDrawingHelper runHelper = isDigitalLine ? (SeriesDrawingHelper)new GapVertexExpander(output) : new TrailingNanTrimmer(output);
            foreach (var run in ProcessOneVertexMultiSeries(xCoordinates, _yBuffer.Items, count, _vertexBuffer))
            {
                runHelper.Apply(run);
            }

            return;
        }

        if (hasNaN)
        {
            ProcessValidVertexSeries(xCoordinates, _yBuffer.Items, count, _vertexBuffer);
        }
        else
        {
            ProcessOneVertexSeries(xCoordinates, _yBuffer.Items, count, _vertexBuffer);
        }

        (isDigitalLine ? new VertexReverser(output) : output).Apply(_vertexBuffer);
    }

    private static void ProcessOneVertexSeries(double[] xValues, double[] yValues, int pointsCount, Values<ColoredVertex> vertices)
    {
        // One vertex per input point, NaN included; the colour field holds the source index for
        // StrokeColorApplier.
        vertices.Count = pointsCount;

        var items = vertices.Items;
        int index = 0;
        for (int i = 0; i < pointsCount; ++i)
        {
            float xValue = (float) xValues[i];
            float yValue = (float) yValues[i];

            items[index++] = new ColoredVertex(){X = xValue, Y = yValue, ColorArgb = i};
        }
    }

    private static void ProcessValidVertexSeries(double[] xValues, double[] yValues, int pointsCount, Values<ColoredVertex> vertices)
    {
        // Sized for the worst case where no Y is NaN; Count is cut down to the valid points
        // afterwards.
        vertices.Capacity = pointsCount;

        var items = vertices.Items;
        int index = 0;
        for (int i = 0; i < pointsCount; ++i)
        {
            double yValue = yValues[i];
            if (!yValue.IsNaN())
            {
                float xValue = (float) xValues[i];
                items[index++] = new ColoredVertex(){X = xValue, Y = (float) yValue, ColorArgb = i};
            }
        }

        vertices.Count = index;
    }

    /// <summary>
    /// Yields one run per block of valid points, reusing the same buffer each time, so a caller
    /// must use each run before asking for the next.
    /// </summary>
    private static IEnumerable<Values<ColoredVertex>> ProcessOneVertexMultiSeries(double[] xValues, double[] yValues, int pointsCount, Values<ColoredVertex> vertices)
    {
        vertices.Capacity = pointsCount;
        var items = vertices.Items;
        int index = 0;
        int i = 0;

        while (i < pointsCount)
        {
            double yValue = yValues[i];
            if (yValue.IsNaN())
            {
                if (index > 0)
                {
                    // A run ending at a gap gets an extra NaN vertex at the gap's X, so a step
                    // expander can draw the last step up to the gap.
                    float gapX = (float) xValues[i];
                    items[index++] = new ColoredVertex(){X = gapX, Y = float.NaN, ColorArgb = i};

                    vertices.Count = index;
                    yield return vertices;
                }

                ++i;
                while (i < pointsCount && yValues[i].IsNaN())
                    ++i;

                // Trailing NaNs end the sequence without an empty run; an all-NaN input yields
                // nothing.
                if (i == pointsCount)
                    yield break;

                index = 0;
                yValue = yValues[i];
            }

            float xValue = (float) xValues[i];
            items[index++] = new ColoredVertex(){X = xValue, Y = (float) yValue, ColorArgb = i};
            ++i;
        }

        vertices.Count = index;
        yield return vertices;
    }
}
