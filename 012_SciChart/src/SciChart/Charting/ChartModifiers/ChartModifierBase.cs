using System.Collections.Specialized;
using System.Windows.Controls;
using SciChart.Charting.Visuals;
using SciChart.Core.Utility;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Something added to a surface to act on it or show more of it: tooltips, legends, zooming.
    /// </summary>
    public interface IChartModifier
    {
        IServiceContainer Services { get; set; }

        ISciChartSurface ParentSurface { get; set; }

        bool IsAttached { get; set; }

        void OnAttached();

        void OnDetached();

        void OnXAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);

        void OnYAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);

        void OnRenderableSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);
    }

    /// <summary>
    /// The base of the modifiers: holds the surface and services the modifier is attached to.
    /// </summary>
    public abstract class ChartModifierBase : ContentControl, IChartModifier
    {
        public IServiceContainer Services { get; set; }

        public ISciChartSurface ParentSurface { get; set; }

        public bool IsAttached { get; set; }

        public virtual void OnAttached()
        {
        }

        public virtual void OnDetached()
        {
        }

        public virtual void OnXAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        public virtual void OnYAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        public virtual void OnRenderableSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }
    }
}
