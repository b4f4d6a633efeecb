// Stand-in for the view model base of the SciChart.Wpf.UI framework: property values kept by name
// with change notification, behaviours (traits) built through the container, and observables of
// property changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using SciChart.Wpf.UI.Bootstrap;
using SciChart.Wpf.UI.Reactive.Traits;

namespace SciChart.Wpf.UI.Reactive.Observability
{
    public class ViewModelWithTraitsBase : INotifyPropertyChanged, IDisposable
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly List<IDisposable> _traits = new List<IDisposable>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The error to show for this view model.
        /// </summary>
        public ExceptionViewModel Exception
        {
            get { return GetDynamicValue<ExceptionViewModel>("Exception"); }
            set { SetDynamicValue("Exception", value); }
        }

        protected T GetDynamicValue<T>(string propertyName)
        {
            object value;
            return _values.TryGetValue(propertyName, out value) ? (T)value : default(T);
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs from the stored one.
        /// </summary>
        protected void SetDynamicValue<T>(string propertyName, T value)
        {
            if (Equals(GetDynamicValue<T>(propertyName), value))
                return;

            _values[propertyName] = value;
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Builds the trait with this view model as its target and the rest of its constructor's
        /// arguments from the application's container; it lives until this view model is disposed.
        /// </summary>
        protected void WithTrait<TTrait>() where TTrait : ViewModelTrait
        {
            var container = QuasaliaBootstrapper.Current;
            if (container == null)
                throw new InvalidOperationException("The bootstrapper has not run: no container builds " + typeof(TTrait).Name);

            var constructor = typeof(TTrait).GetConstructors().Single();
            var arguments = constructor.GetParameters()
                .Select((p, i) => i == 0 ? this : global::Unity.UnityContainerExtensions.Resolve(container, p.ParameterType))
                .ToArray();
            _traits.Add((TTrait)constructor.Invoke(arguments));
        }

        public virtual void Dispose()
        {
            foreach (var trait in _traits)
                trait.Dispose();
            _traits.Clear();
        }
    }

    /// <summary>
    /// An error to show, with what was being done when it happened.
    /// </summary>
    public class ExceptionViewModel
    {
        /// <summary>
        /// Where the user is asked to send the error.
        /// </summary>
        public static string DefaultSupportEmailUri { get; set; }

        public ExceptionViewModel(Exception exception) : this(exception.Message, exception)
        {
        }

        public ExceptionViewModel(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
            SupportEmailUri = DefaultSupportEmailUri;
        }

        public string Message { get; private set; }
        public Exception Exception { get; private set; }
        public string SupportEmailUri { get; private set; }
    }

    public static class PropertyChangedExtensions
    {
        /// <summary>
        /// The property's value now, then each time it changes.
        /// </summary>
        public static IObservable<TProperty> WhenPropertyChanged<TSource, TProperty>(this TSource source, Expression<Func<TSource, TProperty>> property)
            where TSource : INotifyPropertyChanged
        {
            var name = ((MemberExpression)property.Body).Member.Name;
            var getValue = property.Compile();
            return Observable.Create<TProperty>(observer =>
            {
                PropertyChangedEventHandler handler = (s, e) =>
                {
                    if (e.PropertyName == name)
                        observer.OnNext(getValue(source));
                };
                source.PropertyChanged += handler;
                observer.OnNext(getValue(source));
                return Disposable.Create(() => source.PropertyChanged -= handler);
            });
        }
    }
}
