/*
 * A chart modifier for ternary surfaces. It adds the parent surface and its X, Y and Z axes, a
 * bounds check for a mouse point against a hit-testable element, an inertia reset and a handler
 * for annotation collection changes.
 */
namespace SciChart.Charting.ChartModifiers
{
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows;
    using SciChart.Charting.Visuals;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Core.Framework;
    using SciChart.Core.Utility.Mouse;

    public interface ITernaryChartModifier : IChartModifierBase, IReceiveMouseEvents, IReceiveTouchEvents, INotifyPropertyChanged
    {
        ISciChartTernarySurface ParentSurface { get; set; }

        ITernaryAxis XAxis { get; }

        ITernaryAxis YAxis { get; }

        ITernaryAxis ZAxis { get; }

        bool IsPointWithinBounds(Point mousePoint, IHitTestable hitTestable);

        void ResetInertia();

        /// <summary>
        /// The signature matches NotifyCollectionChangedEventHandler, so this method can be
        /// subscribed directly to a collection's CollectionChanged event.
        /// </summary>
        void OnAnnotationCollectionChanged(object sender, NotifyCollectionChangedEventArgs args);
    }
}
