using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Services;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// The annotations of a surface. An annotation added is attached to the surface (it goes on
    /// its canvas), one removed is detached; they are placed by the axes of each frame drawn. Made
    /// from a collection that tells of its changes, it follows that collection.
    /// </summary>
    public class AnnotationCollection : ObservableCollection<IAnnotation>
    {
        private ISciChartSurface _parentSurface;

        public AnnotationCollection()
        {
        }

        public AnnotationCollection(IEnumerable<IAnnotation> collection)
            : base(collection)
        {
            this.Follow(collection);
        }

        /// <summary>
        /// The surface the annotations are attached to; set again, it attaches them anew (once its
        /// canvases exist).
        /// </summary>
        public ISciChartSurface ParentSurface
        {
            get { return _parentSurface; }
            set
            {
                this.ForEachDo(Detach);
                _parentSurface = value;
                this.ForEachDo(Attach);
            }
        }

        public void OnXAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.ForEachDo(annotation => annotation.Refresh());
        }

        public void OnYAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.ForEachDo(annotation => annotation.Refresh());
        }

        /// <summary>
        /// Places the annotations by the axes of the frame just drawn.
        /// </summary>
        public void RefreshPositions(RenderPassInfo rpi)
        {
            foreach (var annotation in this.ToList())
            {
                ICoordinateCalculator<double> xCalculator, yCalculator;
                rpi.XCoordinateCalculators.TryGetValue(annotation.XAxisId ?? string.Empty, out xCalculator);
                rpi.YCoordinateCalculators.TryGetValue(annotation.YAxisId ?? string.Empty, out yCalculator);
                annotation.Update(xCalculator ?? annotation.XAxis?.GetCurrentCoordinateCalculator(), yCalculator ?? annotation.YAxis?.GetCurrentCoordinateCalculator());
            }
        }

        protected override void InsertItem(int index, IAnnotation item)
        {
            base.InsertItem(index, item);
            Attach(item);
        }

        protected override void SetItem(int index, IAnnotation item)
        {
            Detach(this[index]);
            base.SetItem(index, item);
            Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            this.ForEachDo(Detach);
            base.ClearItems();
        }

        private void Attach(IAnnotation annotation)
        {
            if (_parentSurface == null || annotation.IsAttached)
            {
                return;
            }
            annotation.ParentSurface = _parentSurface;
            annotation.OnAttached();
        }

        private void Detach(IAnnotation annotation)
        {
            if (annotation.IsAttached)
            {
                annotation.OnDetached();
            }
            annotation.ParentSurface = null;
        }
    }

    /// <summary>
    /// The vertical line annotations made from a collection of annotation view models, following
    /// it.
    /// </summary>
    public class VerticalLineAnnotationCollection : AnnotationCollection
    {
        public VerticalLineAnnotationCollection(IEnumerable<IAnnotation> collection)
            : base(collection)
        {
        }
    }

    /// <summary>
    /// A canvas of the surface that annotations are put on, over or under the series.
    /// </summary>
    public class AnnotationSurface : Canvas, IAnnotationCanvas
    {
    }
}
