/*
 * Supports change notification for bindable classes: SetValue writes a backing field and raises
 * PropertyChanged only when the value differs, and the OnPropertyChanged overloads raise the event
 * directly, one also passing old and new values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SciChart.Data.Model
{
    public class BindableObject : INotifyPropertyChanged
    {
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first keeps a subscriber removed on another thread between the
            // check and the call from causing a null reference.
            var propertyChangedEventHandlerHandler = PropertyChanged;
            if (propertyChangedEventHandlerHandler != null)
                propertyChangedEventHandlerHandler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            var propertyChangedEventHandlerHandler = PropertyChanged;
            if (propertyChangedEventHandlerHandler != null)
                propertyChangedEventHandlerHandler(this, new PropertyChangedEventArgsWithValues(propertyName, oldValue, newValue));
        }

        /// <summary>
        /// Sets the field of a property and tells of the change, when the value differs. Returns whether
        /// it changed.
        /// </summary>
        protected bool SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The default comparer decides equality, so writing 5 over 5 returns false and raises
            // nothing.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            // When omitted, the caller's member name fills propertyName.
            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
