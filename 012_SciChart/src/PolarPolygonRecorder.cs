/*
 * Draws a filled polar area down to a baseline. It acts as its own factory and context, so callers
 * keep calling this object. Begin opens a polygon in the polar polygons factory, and Begin and
 * MoveTo forward points while recording each X. End walks the recorded X values backwards at the
 * baseline height to close the shape, then ends the polygon and resets. It handles one polygon at
 * a time, because Begin overwrites currentContext.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.RenderableSeries;

internal class PolarPolygonRecorder : IPathContextFactory, IPathDrawingContext
{
    private readonly double baseline;
    private readonly List<double> xValues = new List<double>();
    private IPathDrawingContext currentContext;
    private readonly IPathContextFactory polygonsFactory;
    public PolarPolygonRecorder(IRenderContext2D renderContext, ITransformationStrategy transformationStrategy, double baseline, double xOffset)
    {
        polygonsFactory = SeriesDrawingHelpersFactory.NewPolarPolygonsFactory(renderContext, transformationStrategy, xOffset);
        this.baseline = baseline;
    }
    public IPathDrawingContext Begin(IPathColor brush, double startX, double startY)
    {
        var context = polygonsFactory.Begin(brush, startX, startY);
        currentContext = context;
        xValues.Add(startX);
        return this;
    }
    public IPathDrawingContext MoveTo(double x, double y)
    {
        // The inner context's return value is ignored, and this is returned so chained calls keep
        // recording X values.
        var context = currentContext.MoveTo(x, y);
        xValues.Add(x);
        return this;
    }
    public void End()
    {
        int j = xValues.Count - 1;
        // Walking backwards closes the outline. With data X values 1, 2 and 3 and baseline b, it
        // appends (3,b), (2,b) and (1,b).
        for (int i = j; i >= 0; i--)
        {
            currentContext.MoveTo(xValues[i], baseline);
        }
        // End requires a preceding Begin. After the reset, currentContext is null until the next
        // Begin.
        currentContext.End();
        xValues.Clear();
        currentContext = null;
    }
    void IDisposable.Dispose()
    {
        End();
    }
}
