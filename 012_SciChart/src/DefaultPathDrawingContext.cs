/*
 * Concrete path context that uses the base class's point collection and End drawing unchanged.
 */
using System.Windows;
using SciChart.Drawing.Common;

internal class DefaultPathDrawingContext : PathDrawingContextBase
{
    public DefaultPathDrawingContext(IPathContextFactory factory, Size size) : base(factory, size)
    {
    }
}
