// Stand-in for the reactive helpers of the SciChart.Wpf.UI framework: a task's outcome as a value,
// a task as an observable of that value, and subscriptions tied to a trait's life.
using System;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using SciChart.Wpf.UI.Reactive.Traits;

namespace SciChart.Wpf.UI.Reactive
{
    public class ExceptionOrResult<T>
    {
        public ExceptionOrResult(T result)
        {
            Result = result;
        }

        public ExceptionOrResult(Exception exception)
        {
            Exception = exception;
        }

        public bool IsFaulted { get { return Exception != null; } }
        public Exception Exception { get; private set; }
        public T Result { get; private set; }
    }

    public static class DisposableExtensions
    {
        /// <summary>
        /// Disposes the subscription when the trait is disposed.
        /// </summary>
        public static T DisposeWith<T>(this T disposable, ViewModelTrait trait) where T : IDisposable
        {
            trait.Add(disposable);
            return disposable;
        }
    }
}

namespace SciChart.Wpf.UI.Reactive.Extensions
{
    public static class TaskObservableExtensions
    {
        /// <summary>
        /// One value when the task ends: its result, or the exception it failed with.
        /// </summary>
        public static IObservable<ExceptionOrResult<T>> ToObservableEx<T>(this Task<T> task)
        {
            return task.ContinueWith(t =>
            {
                try
                {
                    return new ExceptionOrResult<T>(t.GetAwaiter().GetResult());
                }
                catch (Exception ex)
                {
                    return new ExceptionOrResult<T>(ex);
                }
            }).ToObservable();
        }
    }
}
