/*
 * Each Begin creates a new default path context with the stored factory and size. The context
 * collects the points and, on End, draws them through the wrapped factory.
 */
using SciChart.Core.Extensions;
using System.Windows;
using SciChart.Drawing.Common;

internal class SizedPathContextFactory : IPathContextFactory
{
    private readonly IPathContextFactory factory;
    private readonly Size size;
    public SizedPathContextFactory(IPathContextFactory factory, Size size)
    {
        this.factory = factory;
        this.size = size;
    }
    public IPathDrawingContext Begin(IPathColor color, double startX,double startY)
    {
        return new DefaultPathDrawingContext(factory, size).Begin(color, startX, startY);
    }
}
