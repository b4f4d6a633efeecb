/*
 * Chained rewriters of a run of screen vertices: each one changes the run in place and then hands
 * it to the helper it was built with. Two of them turn a polyline into a step line by putting a
 * corner between neighbouring points. One drops a trailing NaN gap marker, and one swaps X and Y.
 */
using SciChart.Core.Extensions;
using SciChart.Data;
using SciChart.Data.Model;

internal sealed class VertexReverser : SeriesDrawingHelper
{
    private readonly SeriesDrawingHelper _successor;

    public VertexReverser(SeriesDrawingHelper successor)
    {
        _successor = successor;
    }

    public void Apply(Values<ColoredVertex> vertices)
    {
        var count = vertices.Count;
        // An empty run stops here and never reaches the successor.
        if (count <= 0)
            return;

        // Each pair of neighbours gets a corner between them, so 3 vertices (0,1),(1,2),(2,3)
        // become 5: (0,1),(1,1),(1,2),(2,2),(2,3), and every step runs level first.
        int newCount = 2*count - 1;

        // Growing Count must leave the first count vertices where they are, because they are read
        // back below.
        vertices.Count = newCount;

        var items = vertices.Items;
        int indexShift = count - 1;
        int loRight = newCount - 1;

        // The run is filled from the back. Reading index k writes slots 2k and 2k+1, never below
        // k, so no vertex is overwritten before it is read.
        var current = items[indexShift--];
        items[loRight--] = current;

        while (indexShift >= 0)
        {
            float x = current.X;
            current = items[indexShift--];
            // The corner copies the earlier vertex's ColorArgb, which XyDataConverter fills with
            // the point's index rather than a color.
            items[loRight--] = new ColoredVertex() {X = x, Y = current.Y, ColorArgb = current.ColorArgb};
            items[loRight--] = current;
        }

        _successor.Apply(vertices);
    }
}

internal sealed class GapVertexExpander : SeriesDrawingHelper
{
    private readonly SeriesDrawingHelper _successor;

    public GapVertexExpander(SeriesDrawingHelper successor)
    {
        _successor = successor;
    }

    public void Apply(Values<ColoredVertex> vertices)
    {
        var count = vertices.Count;
        int indexShift = count - 1;
        var current = vertices[indexShift--];

        int newCount;
        int loRight;
        ColoredVertex[] items;

        // A NaN Y marks a run cut off by a gap. That vertex is dropped and only its X is kept, so
        // (0,1),(1,2),(2,NaN) becomes (0,1),(1,1),(1,2),(2,2) and the last step reaches the gap.
        if (current.Y.IsNaN())
        {
            newCount = 2*(count - 1);
            loRight = newCount - 1;
            vertices.Count = newCount;
            items = vertices.Items;
        }
        else
        {
            // With no gap marker the result matches VertexReverser's.
            newCount = 2*count - 1;
            loRight = newCount - 1;
            vertices.Count = newCount;
            items = vertices.Items;
            items[loRight--] = current;
        }

        while (indexShift >= 0)
        {
            float x = current.X;
            current = items[indexShift--];
            items[loRight--] = new ColoredVertex() {X = x, Y = current.Y, ColorArgb = current.ColorArgb};
            items[loRight--] = current;
        }

        _successor.Apply(vertices);
    }
}

internal sealed class TrailingNanTrimmer : SeriesDrawingHelper
{
    private readonly SeriesDrawingHelper _successor;

    public TrailingNanTrimmer(SeriesDrawingHelper successor)
    {
        _successor = successor;
    }

    public void Apply(Values<ColoredVertex> vertices)
    {
        int count = vertices.Count;
        if (count <= 0)
            return;

        var items = vertices.Items;
        // Only the last vertex is checked, which is where ProcessOneVertexMultiSeries puts the NaN
        // marker of a run ended by a gap.
        if (items[vertices.Count - 1].Y.IsNaN())
            vertices.Count--;

        _successor.Apply(vertices);
    }
}

internal sealed class VertexAxisSwapper : SeriesDrawingHelper
{
    private readonly SeriesDrawingHelper _successor;

    public VertexAxisSwapper(SeriesDrawingHelper successor)
    {
        _successor = successor;
    }

    public void Apply(Values<ColoredVertex> cartesianVertices)
    {
        int count = cartesianVertices.Count;
        var items = cartesianVertices.Items;
        for (int i = 0; i < count; ++i)
        {
            var v = items[i];
            // XyDataConverter chains this when the X axis is not horizontal, so data X lands on
            // screen Y.
            items[i] = new ColoredVertex() {X = v.Y, Y = v.X, ColorArgb = v.ColorArgb};
        }

        _successor.Apply(cartesianVertices);
    }
}
