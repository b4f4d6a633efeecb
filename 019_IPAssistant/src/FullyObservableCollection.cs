using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace IPAssistant
{
    /// <summary>
    /// An observable collection that also passes on the property changes of the items it holds.
    /// </summary>
    [PropertyChanged.DoNotNotify]
    public class FullyObservableCollection<T> : ObservableCollection<T> where T : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler ItemPropertyChanged;

        private readonly List<T> _observed = new List<T>();

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Reset gives no old items, so the observed list is rebuilt from the contents.
            _observed.ForEach(item => item.PropertyChanged -= OnItemPropertyChanged);
            _observed.Clear();
            foreach (var item in this)
            {
                if (item != null)
                {
                    item.PropertyChanged += OnItemPropertyChanged;
                    _observed.Add(item);
                }
            }

            base.OnCollectionChanged(e);
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemPropertyChanged?.Invoke(sender, e);
        }
    }
}
