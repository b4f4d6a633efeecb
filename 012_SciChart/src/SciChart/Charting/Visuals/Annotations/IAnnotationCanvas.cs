/*
 * A hit-testable canvas whose child elements are exposed as a WPF UIElementCollection.
 */
using System.Windows.Controls;
using SciChart.Core.Framework;

namespace SciChart.Charting.Visuals.Annotations
{
    public interface IAnnotationCanvas : IHitTestable
    {
        UIElementCollection Children { get; }
    }
}
