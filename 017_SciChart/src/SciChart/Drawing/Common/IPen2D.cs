using System.Windows.Media;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Represents Pen for drawing 2D painting operations. IPen2D instances are immutable and thread safe
    /// </summary>
    public interface IPen2D : IPathColor
    {
        /// <summary>
        /// Gets the stroke thickness.
        /// </summary>
        float StrokeThickness { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IPen2D"/> is antialiased.
        /// </summary>
        bool Antialiased { get; }

        PenLineCap StrokeEndLineCap { get; }

        /// <summary>
        /// Check HasDashes before relying on StrokeDashArray.
        /// </summary>
        bool HasDashes { get; }

        double[] StrokeDashArray { get; }
    }
}
