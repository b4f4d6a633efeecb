using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using SciChart.Charting.Services;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// The annotations of a surface. They are placed by axis values, so a change of the axes
    /// lays them out again.
    /// </summary>
    public class AnnotationCollection : ObservableCollection<FrameworkElement>
    {
        public void OnXAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.ForEachDo(annotation => annotation.InvalidateMeasure());
        }

        public void OnYAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.ForEachDo(annotation => annotation.InvalidateMeasure());
        }

        /// <summary>
        /// Places the annotations by the axes of the frame just drawn.
        /// </summary>
        public void RefreshPositions(RenderPassInfo rpi)
        {
            this.OfType<VerticalLineAnnotation>().ForEachDo(annotation => annotation.RefreshPosition(rpi));
        }
    }
}
