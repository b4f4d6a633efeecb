using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// A collection of chart elements kept in step with a collection of their view models: each
    /// view model gives one element of its ViewType, and adding, removing, moving or replacing view models in an
    /// observable source does the same to the elements.
    /// </summary>
    public class SourceCollectionBase<TElement, TViewModel> : ObservableCollection<TElement>
        where TViewModel : ISciChartElementViewModel
    {
        private readonly IEnumerable<TViewModel> _source;

        public SourceCollectionBase(IEnumerable<TViewModel> collection)
            : base((collection ?? Enumerable.Empty<TViewModel>()).Select(Create))
        {
            _source = collection;
            var observable = collection as INotifyCollectionChanged;
            if (observable != null)
            {
                observable.CollectionChanged += OnSourceCollectionChanged;
            }
        }

        /// <summary>
        /// An element of the view model's ViewType, with the view model as its DataContext; the
        /// element's theme style binds its properties to it, and the style named by the view
        /// model's StyleKey, if any, is the element's own.
        /// </summary>
        private static TElement Create(TViewModel viewModel)
        {
            var element = Activator.CreateInstance(viewModel.ViewType);
            var frameworkElement = element as FrameworkElement;
            if (frameworkElement != null)
            {
                frameworkElement.DataContext = viewModel;
                if (!string.IsNullOrEmpty(viewModel.StyleKey))
                {
                    frameworkElement.SetResourceReference(FrameworkElement.StyleProperty, viewModel.StyleKey);
                }
            }
            return (TElement)element;
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        Insert(e.NewStartingIndex + i, Create((TViewModel)e.NewItems[i]));
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        RemoveAt(e.OldStartingIndex);
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        this[e.NewStartingIndex + i] = Create((TViewModel)e.NewItems[i]);
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    Move(e.OldStartingIndex, e.NewStartingIndex);
                    break;
                default:
                    Clear();
                    foreach (var viewModel in _source)
                    {
                        Add(Create(viewModel));
                    }
                    break;
            }
        }
    }
}
