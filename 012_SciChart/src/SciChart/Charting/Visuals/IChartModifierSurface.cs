/*
 * Hit-testable surface contract offering a tooltip, clipping, a child element collection, Clear,
 * and mouse capture with release.
 */
using System.Collections.ObjectModel;
using System.Windows;
using SciChart.Core.Framework;

namespace SciChart.Charting.Visuals
{
    public interface IChartModifierSurface : IHitTestable
    {
        object ToolTip { get; set; }

        bool ClipToBounds { get; set; }

        ObservableCollection<UIElement> Children { get; }

        void Clear();

        bool CaptureMouse();

        void ReleaseMouseCapture();

    }
}
