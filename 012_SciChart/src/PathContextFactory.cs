/*
 * Starts a polygon on the stored render context for each path, treating the pen as a brush and
 * applying the same gradient rotation angle to every polygon it begins.
 */
using SciChart.Drawing.Common;

internal class PathContextFactory : IPathContextFactory
{
	private readonly IRenderContext2D renderContext;
	private readonly double gradientRotationAngle;

	/// <summary>
	/// The polygons' gradient fills are turned by <paramref name="gradientRotationAngle"/>.
	/// </summary>
	public PathContextFactory(IRenderContext2D renderContext, double gradientRotationAngle = 0d)
	{
		this.renderContext = renderContext;
		this.gradientRotationAngle = gradientRotationAngle;
	}

	public IPathDrawingContext Begin(IPathColor pen, double startX, double startY)
	{
		// The pen must also implement IBrush2D, because this direct cast throws
		// InvalidCastException for any other pen.
		return renderContext.BeginPolygon((IBrush2D)pen, startX, startY, gradientRotationAngle);
	}
}
