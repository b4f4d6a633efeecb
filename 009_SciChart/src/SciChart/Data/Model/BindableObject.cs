using System.ComponentModel;

namespace SciChart.Data.Model
{
    public class BindableObject : INotifyPropertyChanged
    {
        protected void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so an unsubscribe on another thread between the null check and the
            // call cannot cause a null reference.
            var propertyChangedEventHandlerHandler = PropertyChanged;
            if (propertyChangedEventHandlerHandler != null)
                propertyChangedEventHandlerHandler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Handlers receive ordinary PropertyChangedEventArgs and must cast to read the values.
        /// </summary>
        protected void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            var propertyChangedEventHandlerHandler = PropertyChanged;
            if (propertyChangedEventHandlerHandler != null)
                propertyChangedEventHandlerHandler(this, new PropertyChangedEventArgsWithValues(propertyName, oldValue, newValue));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
