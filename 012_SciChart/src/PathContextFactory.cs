using SciChart.Drawing.Common;

internal class PathContextFactory : IPathContextFactory
{
	private readonly IRenderContext2D renderContext;

	public PathContextFactory(IRenderContext2D renderContext)
	{
		this.renderContext = renderContext;
	}

	public IPathDrawingContext Begin(IPathColor pen, double startX, double startY)
	{
		// The pen must also implement IBrush2D, or the cast throws InvalidCastException.
		return renderContext.BeginPolygon((IBrush2D)pen, startX, startY, 0d);
	}
}
