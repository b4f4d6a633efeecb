using System;
using System.Windows;
using System.Windows.Controls;
using SciChart.Core;
using SciChart.Core.Framework;
using SciChart.Core.Utility;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// The surface owns drawing resources, so it must be disposed. It can also be invalidated and
    /// hit-tested.
    /// </summary>
    public interface IRenderSurface : IDisposable, IInvalidatableElement, IHitTestable
    {
        /// <summary>
        /// Raised when the render surface is going to be drawn (before objects are removed from surface)
        /// </summary>
        event EventHandler<DrawEventArgs> Draw;

        /// <summary>
        /// Raised after the render surface has been drawn (objects added to surface)
        /// </summary>
        event EventHandler<RenderedEventArgs> Rendered;

        /// <summary>
        /// Gets a flag determining if the render surface is a valid size for drawing - 
        /// the width and height are both greater than zero and finite
        /// </summary>
        bool NeedsResizing { get; }

        /// <summary>
        /// Gets a property indicating that the RenderSurface is the right size (is Valid) and ready to draw,
        /// an in certain circumstances the surface may be exact size and not valid. If so, we should post a 
        /// redraw on the next Layout pass
        /// </summary>
        bool IsSizeValidForDrawing { get; }

        bool IsValidForDrawing { get; }

        Style Style { get; set; }

        IServiceContainer Services { get; set; }

        /// <summary>
        /// ClearSeries and Clear are separate calls.
        /// </summary>
        void ClearSeries();

        void Clear();

        void RecreateSurface();
    }
}
