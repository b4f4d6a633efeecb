/*
 * Draws a polyline as a series of paths, starting a new path with a cached pen whenever the vertex
 * color changes, so each run of same-colored segments shares one pen.
 */
using SciChart.Core.Extensions;
using SciChart.Data;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

internal sealed class ColorRunPathRenderer : SeriesDrawingHelper
{
	private readonly IPathContextFactory pathContextFactory;
	private readonly RenderObjectCache renderObjectCache;
	private readonly StrokeColorApplier strokeColorApplier;
	public ColorRunPathRenderer(IPathContextFactory pathContextFactory, RenderObjectCache renderObjectCache, StrokeColorApplier strokeColorApplier)
	{
		this.pathContextFactory = pathContextFactory;
		this.renderObjectCache = renderObjectCache;
		this.strokeColorApplier = strokeColorApplier;
	}
	public void DrawColorRuns(Values<ColoredVertex> vertices)
	{
		int count = vertices.Count;
		// A single vertex opens and closes a path at its own point, and an empty buffer draws
		// nothing.
		if (count <= 1)
		{
			if (count == 1)
			{
				ColoredVertex singleVertex = vertices[0];
				float x = singleVertex.X;
				float y = singleVertex.Y;
				using (IPathDrawingContext singleContext = this.pathContextFactory.Begin(this.renderObjectCache.GetPen(singleVertex.ColorArgb.ToColor()), x, y))
				{
					singleContext.MoveTo(x, y);
				}
			}
			return;
		}
		this.strokeColorApplier.ApplyStrokeColors(vertices);
		int i = 0;
		ColoredVertex previous = vertices[i++];
		int currentColor = previous.ColorArgb;
		IPathDrawingContext pathDrawingContext = this.pathContextFactory.Begin(this.renderObjectCache.GetPen(currentColor.ToColor()), previous.X, previous.Y);
		while (i < count)
		{
			ColoredVertex vertex = vertices[i++];
			// A segment takes its color from its start vertex. For colors R,R,G,G, the segment
			// from the second to the third vertex is red, and the green path begins at the third
			// vertex so the runs stay joined.
			int segmentColor = previous.ColorArgb;
			if (currentColor != segmentColor)
			{
				// The old path is ended before it is disposed, and the new path begins at the
				// shared point.
				pathDrawingContext.End();
				pathDrawingContext.Dispose();
				pathDrawingContext = this.pathContextFactory.Begin(this.renderObjectCache.GetPen(segmentColor.ToColor()), previous.X, previous.Y);
				currentColor = segmentColor;
			}
			pathDrawingContext.MoveTo(vertex.X, vertex.Y);
			previous = vertex;
		}
		pathDrawingContext.End();
		pathDrawingContext.Dispose();
	}

	void SeriesDrawingHelper.Apply(Values<ColoredVertex> vertices)
	{
		DrawColorRuns(vertices);
	}
}
