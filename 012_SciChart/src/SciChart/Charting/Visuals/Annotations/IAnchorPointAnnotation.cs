/*
 * Declares the vertical and horizontal anchor-point enums and an annotation contract that combines
 * both anchor points with two read-only offsets. Any implementation must also be hit-testable and
 * XML-serializable.
 */
using System.Xml.Serialization;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Annotations
{
    public enum VerticalAnchorPoint
    {
        Top,
        Center,
        Bottom,
        Auto
    }

    public enum HorizontalAnchorPoint
    {
        Left,
        Center,
        Right,
    }

    public interface IAnchorPointAnnotation : IAnnotation, IHitTestable, IXmlSerializable
    {
        HorizontalAnchorPoint HorizontalAnchorPoint { get; set; }

        VerticalAnchorPoint VerticalAnchorPoint { get; set; }

        /// <summary>
        /// Only getters are declared for the offsets, so callers can read them but not assign them
        /// through this interface.
        /// </summary>
        double VerticalOffset { get; }

        double HorizontalOffset { get; }
    }
}
