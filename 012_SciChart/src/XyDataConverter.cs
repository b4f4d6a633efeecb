using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data;
using SciChart.Data.Model;

internal class XyDataConverter : IDrawingManager
{
    private readonly Values<double> _xBuffer = new Values<double>(0);
    private readonly Values<double> _yBuffer = new Values<double>(0);
    private readonly Values<ColoredVertex> _vertexBuffer = new Values<ColoredVertex>(0);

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
