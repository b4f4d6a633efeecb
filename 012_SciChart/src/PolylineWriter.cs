/*
 * Writes all vertices as one path colored by a single IPathColor, without reading per-vertex
 * colors.
 */
using SciChart.Data;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

internal sealed class PolylineWriter : SeriesDrawingHelper
{
	private readonly IPathContextFactory pathContextFactory;
	private readonly IPathColor pathColor;
	public PolylineWriter(IPathContextFactory pathContextFactory, IPathColor pathColor)
	{
		this.pathContextFactory = pathContextFactory;
		this.pathColor = pathColor;
	}
	public void DrawPolyline(Values<ColoredVertex> vertices)
	{
		int count = vertices.Count;
		if (count <= 1)
		{
			// One vertex yields a path that begins and moves to the same point, and no vertices
			// yield no path.
			if (count == 1)
			{
				ColoredVertex singleVertex = vertices[0];
				float x = singleVertex.X;
				float y = singleVertex.Y;
				using (IPathDrawingContext singleContext = this.pathContextFactory.Begin(this.pathColor, x, y))
				{
					singleContext.MoveTo(x, y);
				}
			}
			return;
		}
		ColoredVertex[] items = vertices.Items;
		int i = 0;
		ColoredVertex vertex = items[i++];
		// The first vertex opens the path and each later one is added by MoveTo. The using block
		// disposes the context once every vertex has been added.
		using (IPathDrawingContext pathDrawingContext = this.pathContextFactory.Begin(this.pathColor, vertex.X, vertex.Y))
		{
			while (i < count)
			{
				vertex = items[i++];
				pathDrawingContext.MoveTo(vertex.X, vertex.Y);
			}
		}
	}

	void SeriesDrawingHelper.Apply(Values<ColoredVertex> vertices)
	{
		DrawPolyline(vertices);
	}
}
