/*
 * Begin and MoveTo each return an IPathDrawingContext, so calls can chain; End returns nothing.
 */
using System;

namespace SciChart.Drawing.Common
{
    public interface IPathDrawingContext : IDisposable
    {
        IPathDrawingContext Begin(IPathColor color, double x, double y);

        IPathDrawingContext MoveTo(double x, double y);

        void End();
    }
}
