/*
 * Draws a polyline from a vertex buffer, clipped to a viewport rectangle at the origin whose size
 * comes from the render context. Subclasses implement RenderVertices, reached through
 * SeriesDrawingHelper.Apply, and pass their pen to DrawClippedLines. Runs of vertices inside the
 * viewport are drawn as one line strip straight from the buffer. Segments that cross or lie beyond
 * the edge are cut with Cohen-Sutherland clipping.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using SciChart.Data;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

internal abstract class ClippedLineRenderer : SeriesDrawingHelper
{
	private readonly IExtremeRenderContext2D renderContext;
	private readonly float viewportWidth;
	private readonly float viewportHeight;
	private readonly Rect viewportRect;
	public abstract void RenderVertices(Values<ColoredVertex> vertices);

	void SeriesDrawingHelper.Apply(Values<ColoredVertex> vertices)
	{
		RenderVertices(vertices);
	}

	protected ClippedLineRenderer(IExtremeRenderContext2D renderContext)
	{
		this.renderContext = renderContext;
		Size viewportSize = renderContext.ViewportSize;
		this.viewportWidth = (float)viewportSize.Width;
		this.viewportHeight = (float)viewportSize.Height;
		this.viewportRect = new Rect(new Point(0.0, 0.0), viewportSize);
	}

	/// <summary>
	/// Needs at least one vertex, since items[0] is read unconditionally. Trace A and B inside, C
	/// outside, D inside: at C the strip A,B,C' is drawn with C clipped to C'; at D the segment C-D
	/// is clipped to C'' and the strip restarts there; the final call draws C'',D.
	/// </summary>
	protected void DrawClippedLines(IPen2D pen, Values<ColoredVertex> vertices)
	{
		int count = vertices.Count;
		ColoredVertex[] items = vertices.Items;
		ColoredVertex previous = items[0];
		bool previousInside = this.IsInsideViewport(previous);
		int stripStart = 0;
		for (int index = 1; index < count; index++)
		{
			ColoredVertex current = items[index];
			bool currentInside = this.IsInsideViewport(current);
			if (!(previousInside && currentInside))
			{
				if (previousInside)
				{
					ColoredVertex clippedEnd = current;
					WriteableBitmapExtensions.CohenSutherlandLineClip(this.viewportRect, ref previous.X, ref previous.Y, ref clippedEnd.X, ref clippedEnd.Y);
					// The clipped end is written in place only for this draw and restored straight
					// after, so the next segment still starts from the true vertex.
					items[index] = clippedEnd;
					this.renderContext.DrawLineStrip(pen, items, stripStart, index - stripStart + 1);
					items[index] = current;
				}
				else if (currentInside)
				{
					ColoredVertex clippedStart = previous;
					WriteableBitmapExtensions.CohenSutherlandLineClip(this.viewportRect, ref clippedStart.X, ref clippedStart.Y, ref current.X, ref current.Y);
					stripStart = index - 1;
					// Overwrites the caller's buffer for good, so the strip can begin at the
					// clipped entry point.
					items[stripStart] = clippedStart;
				}
				else
				{
					ColoredVertex segmentStart = previous;
					ColoredVertex segmentEnd = current;
					if (WriteableBitmapExtensions.CohenSutherlandLineClip(this.viewportRect, ref segmentStart.X, ref segmentStart.Y, ref segmentEnd.X, ref segmentEnd.Y))
					{
						this.renderContext.DrawLineStrip(pen, new ColoredVertex[]
						{
							segmentStart,
							segmentEnd
						}, 0, 2);
					}
				}
			}
			previous = current;
			previousInside = currentInside;
		}
		if (previousInside)
		{
			this.renderContext.DrawLineStrip(pen, items, stripStart, count - stripStart);
		}
	}

	private bool IsInsideViewport(ColoredVertex vertex)
	{
		// Bounds are inclusive, so a vertex lying exactly on an edge counts as inside.
		return vertex.X >= 0f && vertex.X <= this.viewportWidth && vertex.Y >= 0f && vertex.Y <= this.viewportHeight;
	}
}
