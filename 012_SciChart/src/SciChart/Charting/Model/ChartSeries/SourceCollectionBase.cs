using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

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
        private ResourceDictionary _themeDictionary;

        public SourceCollectionBase(IEnumerable<TViewModel> collection)
        {
            _source = collection;
            foreach (var viewModel in collection ?? Enumerable.Empty<TViewModel>())
            {
                InsertElement(Count, viewModel);
            }
            var observable = collection as INotifyCollectionChanged;
            if (observable != null)
            {
                observable.CollectionChanged += OnSourceCollectionChanged;
            }
        }

        /// <summary>
        /// The theme of the library, whose styles an element of a view model takes.
        /// </summary>
        protected ResourceDictionary _resourceDictionary
        {
            get { return _themeDictionary ?? (_themeDictionary = new ResourceDictionary { Source = new Uri("/SciChart.Charting;component/Themes/Generic.xaml", UriKind.Relative) }); }
        }

        /// <summary>
        /// Makes the element of the view model and puts it at the index.
        /// </summary>
        protected virtual TElement InsertElement(int i, TViewModel viewModel)
        {
            var element = Create(viewModel);
            var frameworkElement = element as FrameworkElement;
            if (frameworkElement != null)
            {
                ForceResources(frameworkElement);
            }
            Insert(i, element);
            return element;
        }

        /// <summary>
        /// Gives a new element what it needs of the theme before it is used.
        /// </summary>
        protected virtual void ForceResources(FrameworkElement frameworkView)
        {
        }

        /// <summary>
        /// Takes note of view models whose elements were made.
        /// </summary>
        protected virtual void AttachViewModels(IEnumerable<TViewModel> viewModels)
        {
        }

        /// <summary>
        /// Lets go of view models whose elements were removed.
        /// </summary>
        protected virtual void DetachViewModels(IEnumerable<TViewModel> viewModels)
        {
        }

        /// <summary>
        /// An element of the view model's ViewType, with the view model as its DataContext and
        /// its properties bound to those of the view model of the same name; the style named by the
        /// view model's StyleKey, if any, is the element's own.
        /// </summary>
        private static TElement Create(TViewModel viewModel)
        {
            var element = Activator.CreateInstance(viewModel.ViewType);
            var frameworkElement = element as FrameworkElement;
            if (frameworkElement != null)
            {
                frameworkElement.DataContext = viewModel;
                BindToViewModel(frameworkElement, viewModel);
                if (!string.IsNullOrEmpty(viewModel.StyleKey))
                {
                    frameworkElement.SetResourceReference(FrameworkElement.StyleProperty, viewModel.StyleKey);
                }
            }
            return (TElement)element;
        }

        /// <summary>
        /// Binds each dependency property of the element that the view model has a property of
        /// the same name for, both ways where the view model's can be set. While the view
        /// model's is null the element keeps its own value.
        /// </summary>
        private static void BindToViewModel(FrameworkElement element, TViewModel viewModel)
        {
            foreach (var property in viewModel.GetType().GetProperties())
            {
                var field = element.GetType().GetField(property.Name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                var dependencyProperty = field?.GetValue(null) as DependencyProperty;
                if (dependencyProperty == null || dependencyProperty.ReadOnly)
                {
                    continue;
                }
                element.SetBinding(dependencyProperty, new Binding(property.Name)
                {
                    Mode = property.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay,
                    TargetNullValue = element.GetValue(dependencyProperty),
                });
            }
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        InsertElement(e.NewStartingIndex + i, (TViewModel)e.NewItems[i]);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        RemoveAt(e.OldStartingIndex);
                    }
                    DetachViewModels(e.OldItems.Cast<TViewModel>());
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
                        InsertElement(Count, viewModel);
                    }
                    break;
            }
        }
    }
}
