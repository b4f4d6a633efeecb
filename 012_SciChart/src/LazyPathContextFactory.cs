/*
 * Creates a new path context on every Begin through a delegate that is chosen when the factory is
 * constructed. The delegate yields either a default context or one that closes the path to a
 * baseline.
 */
using System;
using System.Windows;
using SciChart.Drawing.Common;

internal class LazyPathContextFactory : IPathContextFactory
{
    private readonly Func<PathDrawingContextBase> contextCreator;
    private readonly IPathContextFactory factory;
    private readonly Size size;
    public LazyPathContextFactory(IPathContextFactory factory, Size size)
    {
        this.factory = factory;
        this.size = size;
        // The lambda reads the fields through this when it is invoked, so each created context
        // gets the stored factory and size.
        contextCreator = new Func<PathDrawingContextBase>(() => new DefaultPathDrawingContext(this.factory, this.size));
    }
    public LazyPathContextFactory(IPathContextFactory factory, bool reverse, double baseline, Size size) : this(factory, size)
    {
        // The chained constructor runs first and sets the fields. This line then replaces its
        // default creator with a baseline one.
        contextCreator = new Func<PathDrawingContextBase>(() => new BaselinePathDrawingContext(this.factory, baseline, this.size, reverse));
    }
    public IPathDrawingContext Begin(IPathColor color, double startX, double startY)
    {
        return contextCreator().Begin(color, startX, startY);
    }
}
