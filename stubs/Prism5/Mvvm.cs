// Stand-in for Prism 5's Microsoft.Practices.Prism.Mvvm.BindableBase: property change
// notification by name, by caller name or by a property expression.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Microsoft.Practices.Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Stores the value and raises PropertyChanged when it differs; returns whether it did.</summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // Any member access passes this check, so a field or a static property gives its name
            // here, and a null expression throws NullReferenceException; Prism 5 throws
            // ArgumentException for a field or a static property and ArgumentNullException for a
            // null expression.
            var member = propertyExpression.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression is not a property access.", nameof(propertyExpression));
            }

            this.OnPropertyChanged(member.Member.Name);
        }
    }
}

namespace Microsoft.Practices.Prism.ViewModel
{
    /// <summary>Validation errors of an object by property name, for INotifyDataErrorInfo.</summary>
    public class ErrorsContainer<T>
    {
        private readonly Dictionary<string, List<T>> validationResults = new Dictionary<string, List<T>>();
        private readonly Action<string> raiseErrorsChanged;

        public ErrorsContainer(Action<string> raiseErrorsChanged)
        {
            this.raiseErrorsChanged = raiseErrorsChanged ?? throw new ArgumentNullException(nameof(raiseErrorsChanged));
        }

        public bool HasErrors
        {
            get { return this.validationResults.Count != 0; }
        }

        public IEnumerable<T> GetErrors(string propertyName)
        {
            List<T> errors;
            return this.validationResults.TryGetValue(propertyName ?? string.Empty, out errors) ? errors : new List<T>();
        }

        public void ClearErrors(string propertyName)
        {
            this.SetErrors(propertyName, new List<T>());
        }

        public void SetErrors(string propertyName, IEnumerable<T> newValidationResults)
        {
            string key = propertyName ?? string.Empty;
            bool had = this.validationResults.ContainsKey(key);
            var list = newValidationResults == null ? new List<T>() : new List<T>(newValidationResults);
            if (list.Count == 0)
            {
                if (had)
                {
                    this.validationResults.Remove(key);
                    this.raiseErrorsChanged(propertyName);
                }
            }
            else
            {
                this.validationResults[key] = list;
                this.raiseErrorsChanged(propertyName);
            }
        }
    }
}
