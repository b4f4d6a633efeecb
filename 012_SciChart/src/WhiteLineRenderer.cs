/*
 * Draws clipped polylines with a white pen after strokeColorApplier has processed the vertex
 * buffer.
 */
using System.Windows.Media;
using SciChart.Data;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

internal sealed class WhiteLineRenderer : ClippedLineRenderer
{
	private readonly StrokeColorApplier strokeColorApplier;
	private readonly IPen2D pen;
	public WhiteLineRenderer(IExtremeRenderContext2D renderContext, RenderObjectCache renderObjectCache, StrokeColorApplier strokeColorApplier) : base(renderContext)
	{
		this.strokeColorApplier = strokeColorApplier;
		// The white pen is looked up once at construction and reused for every call.
		this.pen = renderObjectCache.GetPen(Colors.White);
	}
	public override void RenderVertices(Values<ColoredVertex> vertices)
	{
		int count = vertices.Count;
		if (count <= 1)
		{
			if (count == 1)
			{
				this.strokeColorApplier.ApplyStrokeColors(vertices);
				// Stroke colors are applied before the lone vertex is duplicated, so the copy
				// carries the same color into the zero-length segment.
				vertices.Count++;
				ColoredVertex[] array = vertices.Items;
				ColoredVertex coloredVertex = array[0];
				array[1] = coloredVertex;
				this.DrawClippedLines(this.pen, vertices);
			}
			return;
		}
		this.strokeColorApplier.ApplyStrokeColors(vertices);
		this.DrawClippedLines(this.pen, vertices);
	}
}
