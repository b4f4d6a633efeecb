using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// The layer over the series where the modifiers draw (tooltips, cursor lines, selection
    /// rectangles): its children sit on a canvas and are placed with Canvas.Left and Canvas.Top.
    /// </summary>
    public class ChartModifierSurface : ContentControl, IChartModifierSurface
    {
        private readonly Canvas _canvas = new Canvas();
        private readonly ObservableCollection<UIElement> _children = new ObservableCollection<UIElement>();

        public ChartModifierSurface()
        {
            Content = _canvas;
            _children.CollectionChanged += OnChildrenCollectionChanged;
        }

        public ObservableCollection<UIElement> Children
        {
            get { return _children; }
        }

        public void Clear()
        {
            _children.Clear();
        }

        private void OnChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                _canvas.Children.Clear();
            }
            e.OldItems?.Cast<UIElement>().ForEachDo(_canvas.Children.Remove);
            e.NewItems?.Cast<UIElement>().ForEachDo(child => _canvas.Children.Add(child));
        }
    }
}
