/*
 * Recolors every vertex with the pen's color code and draws the result through the base class's
 * clipped-line path.
 */
using SciChart.Data;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

internal sealed class ColoredLineRenderer : ClippedLineRenderer
{
	private readonly IPen2D pen;
	public ColoredLineRenderer(IExtremeRenderContext2D renderContext, IPen2D pen) : base(renderContext)
	{
		this.pen = pen;
	}
	public override void RenderVertices(Values<ColoredVertex> vertices)
	{
		int count = vertices.Count;
		if (count <= 1)
		{
			if (count == 1)
			{
				// A lone vertex is duplicated into a zero-length segment, which relies on the
				// buffer having room for a second entry.
				vertices.Count++;
				ColoredVertex[] array = vertices.Items;
				array[0].ColorArgb = this.pen.ColorCode;
				array[1] = array[0];
				this.DrawClippedLines(this.pen, vertices);
			}
			return;
		}
		ColoredVertex[] items = vertices.Items;
		int argb = this.pen.ColorCode;
		int i = 0;
		while (i < count)
		{
			items[i].ColorArgb = argb;
			i++;
		}
		this.DrawClippedLines(this.pen, vertices);
	}
}
