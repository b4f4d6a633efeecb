using System.ComponentModel;

namespace SciChart.Data.Model
{
    /// <summary>
    /// PropertyChanged arguments that also carry the property's old and new value.
    /// </summary>
    public class PropertyChangedEventArgsWithValues : PropertyChangedEventArgs
    {
        public PropertyChangedEventArgsWithValues(string propertyName, object oldValue, object newValue) : base(propertyName)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; }
    }
}
