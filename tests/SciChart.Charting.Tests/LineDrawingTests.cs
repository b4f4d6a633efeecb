using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using Xunit;

/// <summary>
/// The managed line drawing under the series: the drawing manager that turns a series' points
/// into runs of screen vertices, and the renderer that cuts a line at the viewport's edges.
/// </summary>
public class LineDrawingTests
{
    private sealed class RunRecorder : SeriesDrawingHelper
    {
        public readonly List<string> Runs = new List<string>();

        public void Apply(Values<ColoredVertex> vertices)
        {
            Runs.Add(string.Join(" ", vertices.Take(vertices.Count).Select(v => v.X + "," + v.Y + "#" + v.ColorArgb)));
        }
    }

    private static ICoordinateCalculator<double> Calculator(double size, double min, double max, bool isXAxis, bool isHorizontal)
    {
        return new CoordinateCalculatorFactory().New(new AxisParams { AxisSize = size, AvailableWidth = size, VisibleMin = min, VisibleMax = max, IsXAxis = isXAxis, IsHorizontalAxis = isHorizontal });
    }

    private static List<string> Draw(bool isDigitalLine, bool closeGaps, bool isVerticalChart = false)
    {
        // X 0..100 over 401 pixels and Y -10..10 over 201: the points fall on whole pixels.
        var points = new Point2DSeries(new Values<double>(new[] { 0d, 25, 50, 75, 100 }), new Values<double>(new[] { 10d, 0, -10, double.NaN, 5 }), new Values<int>(new[] { 0, 1, 2, 3, 4 }));
        var recorder = new RunRecorder();
        new XyDataConverter().RenderSeries(recorder, points, Calculator(401, 0, 100, true, !isVerticalChart), Calculator(201, -10, 10, false, isVerticalChart), isDigitalLine, closeGaps, true);
        return recorder.Runs;
    }

    [Fact]
    public void DrawingManagerBreaksTheLineAtNaNUnlessGapsCloseAndStepsADigitalLineUpToTheGap()
    {
        // Each vertex keeps its point's index, for a palette to colour it by.
        Assert.Equal(new[] { "0,0#0 100,100#1 200,200#2", "400,50#4" }, Draw(false, false));
        Assert.Equal(new[] { "0,0#0 100,100#1 200,200#2 400,50#4" }, Draw(false, true));

        // A digital line goes across, then up or down; the run before a gap steps on to the gap.
        // The steps of that run take more room than the points had, and the next run still reads
        // its own points.
        Assert.Equal(new[] { "0,0#0 100,0#0 100,100#1 200,100#1 200,200#2 300,200#2", "400,50#4" }, Draw(true, false));

        // With the X axis down the screen, X values are drawn downwards and Y values across.
        Assert.Equal(new[] { "0,0#0 100,100#1 200,200#2", "50,400#4" }, Draw(false, false, true));
    }

    private sealed class StripRecorder : IExtremeRenderContext2D
    {
        public readonly List<string> Strips = new List<string>();

        public Size ViewportSize
        {
            get { return new Size(100, 100); }
        }

        public void DrawLineStrip(IPen2D pen, ColoredVertex[] vertices, int startIndex, int count)
        {
            Strips.Add(string.Join(" ", vertices.Skip(startIndex).Take(count).Select(v => v.X + "," + v.Y)));
        }

        public void DrawColoredSprites(ISprite2D sprite, ColoredVertex[] vertices, int startIndex, int count)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }
    }

    private sealed class LineSplitter : ClippedLineRenderer
    {
        public LineSplitter(IExtremeRenderContext2D renderContext) : base(renderContext)
        {
        }

        public override void RenderVertices(Values<ColoredVertex> vertices)
        {
            DrawClippedLines(null, vertices);
        }
    }

    [Fact]
    public void ClippedLineIsDrawnInStripsCutAtTheViewportEdges()
    {
        var context = new StripRecorder();
        var line = new[] { new Point(10, 10), new Point(50, 50), new Point(150, 50), new Point(-50, 50), new Point(50, 80), new Point(60, 90) };
        var vertices = new Values<ColoredVertex>(line.Select(p => new ColoredVertex { X = (float)p.X, Y = (float)p.Y }).ToArray());

        ((SeriesDrawingHelper)new LineSplitter(context)).Apply(vertices);

        // The strip leaving the viewport ends on its edge; a segment that only crosses it is drawn
        // alone; the strip coming back starts where it enters.
        Assert.Equal(new[] { "10,10 50,50 100,50", "100,50 0,50", "0,65 50,80 60,90" }, context.Strips);
        // The point clipped for the first strip is put back for the segment after it.
        Assert.Equal(150f, vertices[2].X);
    }
}
