// Stand-in for the task and scheduler helpers of the SciChart.Wpf.UI framework: the schedulers of
// the UI thread and of the thread pool, and continuations that run on one of them.
using System;
using System.Reactive.Concurrency;
using System.Threading;
using System.Threading.Tasks;

namespace SciChart.Wpf.UI.Reactive.Async
{
    /// <summary>
    /// One thread (or pool) seen both as a task scheduler and as an Rx scheduler.
    /// </summary>
    public class SharedScheduler : IScheduler
    {
        private readonly TaskScheduler _taskScheduler;
        private readonly IScheduler _scheduler;

        public SharedScheduler(TaskScheduler taskScheduler, IScheduler scheduler)
        {
            _taskScheduler = taskScheduler;
            _scheduler = scheduler;
        }

        public static implicit operator TaskScheduler(SharedScheduler scheduler)
        {
            return scheduler == null ? null : scheduler._taskScheduler;
        }

        public DateTimeOffset Now { get { return _scheduler.Now; } }

        public IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action)
        {
            return _scheduler.Schedule(state, action);
        }

        public IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            return _scheduler.Schedule(state, dueTime, action);
        }

        public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            return _scheduler.Schedule(state, dueTime, action);
        }
    }

    public interface ISchedulerContext
    {
        /// <summary>The UI thread.</summary>
        SharedScheduler Dispatcher { get; }

        /// <summary>The thread pool.</summary>
        SharedScheduler Default { get; }
    }

    public class SchedulerContext : ISchedulerContext
    {
        public SchedulerContext(SharedScheduler dispatcher, SharedScheduler @default)
        {
            Dispatcher = dispatcher;
            Default = @default;
        }

        public SharedScheduler Dispatcher { get; private set; }
        public SharedScheduler Default { get; private set; }
    }

    public static class TaskEx
    {
        public static Task<T> FromResult<T>(T result)
        {
            return Task.FromResult(result);
        }
    }

    public static class TaskExtensions
    {
        /// <summary>
        /// Runs the function on the task's result once it succeeds; a failure passes on.
        /// </summary>
        public static Task<TResult> Then<T, TResult>(this Task<T> task, Func<T, TResult> next, TaskScheduler scheduler = null)
        {
            return task.ContinueWith(t => next(t.GetAwaiter().GetResult()), CancellationToken.None, TaskContinuationOptions.None, scheduler ?? TaskScheduler.Default);
        }

        /// <summary>
        /// Runs the action on the task's result once it succeeds, and passes the result (or the
        /// failure) on.
        /// </summary>
        public static Task<T> Then<T>(this Task<T> task, Action<T> next, TaskScheduler scheduler = null)
        {
            return task.Then(result =>
            {
                next(result);
                return result;
            }, scheduler);
        }

        /// <summary>
        /// Runs the handler with the exception if the task fails.
        /// </summary>
        public static Task Catch(this Task task, Action<Exception> handler, TaskScheduler scheduler = null)
        {
            return task.Catch<Exception>(handler, scheduler);
        }

        /// <summary>
        /// Runs the handler if the task fails with an exception of that type (the task's own
        /// AggregateException, or the exception inside it).
        /// </summary>
        public static Task Catch<TException>(this Task task, Action<TException> handler, TaskScheduler scheduler = null) where TException : Exception
        {
            return task.ContinueWith(t =>
            {
                var exception = t.Exception as TException ?? t.Exception.GetBaseException() as TException;
                if (exception != null)
                    handler(exception);
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, scheduler ?? TaskScheduler.Default);
        }
    }
}
