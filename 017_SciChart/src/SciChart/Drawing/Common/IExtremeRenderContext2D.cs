using System;
using System.Windows;
using SciChart.Data;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Draws many vertices per call. Callers pass a slice of an array as startIndex and count, so
    /// no copy is made.
    /// </summary>
    public interface IExtremeRenderContext2D : IDisposable
    {
        /// <summary>
        /// Gets the logical viewport size in DeviceIndependentPixels
        /// </summary>
        Size ViewportSize { get; }

        /// <summary>
        /// Draws the sprites.
        /// </summary>
        /// <param name="sprite">The sprite.</param>
        /// <param name="vertices">The vertices.</param>
        /// <param name="startIndex">The start index in the vertices array</param>
        /// <param name="count">The number of vertices to draw starting from startIndex</param>
        void DrawColoredSprites(ISprite2D sprite, ColoredVertex[] vertices, int startIndex, int count);

        /// <summary>
        /// Draws count vertices, starting at startIndex, as one connected strip using the given
        /// pen.
        /// </summary>
        void DrawLineStrip(IPen2D pen, ColoredVertex[] vertices, int startIndex, int count);
    }
}
