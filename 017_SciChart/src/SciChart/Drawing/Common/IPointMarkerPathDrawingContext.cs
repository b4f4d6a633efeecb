/*
 * Chainable marker path builder in which Begin and MoveTo carry a point index and return a context
 * for the next call.
 */
using System;

namespace SciChart.Drawing.Common
{
    public interface IPointMarkerPathDrawingContext : IDisposable
    {
        IPointMarkerPathDrawingContext Begin(IPathColor color, double x, double y, int index);

        IPointMarkerPathDrawingContext MoveTo(double x, double y, int index);

        void End();        
    }
}
