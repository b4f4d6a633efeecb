using System;
using System.Windows.Media;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.PointMarkers
{
    /// <summary>
    /// A point marker that the GPU engine draws as sprites: one sprite per colour, made on the
    /// render context.
    /// </summary>
    public interface ISpriteFactory : IDisposable
    {
        Color Stroke { get; }

        Color Fill { get; }

        /// <summary>
        /// The sprite made last, or null.
        /// </summary>
        ISprite2D GetSprite();

        ISprite2D CreateSprite();

        ISprite2D CreateOutlineSprite();

        /// <summary>
        /// Makes the sprite of the marker on a render context.
        /// </summary>
        void Draw(IRenderContext2D context);

        ISprite2D CreateColoredSprite(IRenderContext2D context, Color stroke, Color fill);
    }
}
