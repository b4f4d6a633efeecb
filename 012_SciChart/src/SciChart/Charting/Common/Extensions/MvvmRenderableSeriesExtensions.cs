/*
 * Defers a zoom to extents on a chart surface until renderable series view models report that
 * their X and Y data are initialized. Each async method first registers the request in a static
 * concurrent dictionary, so that a repeat request for the same view model or the same set of view
 * models is dropped. It then subscribes to XAndYDataInitialized on series that are not ready and
 * starts a delay task. When the data arrives, a data series invalidates its parent surface with
 * the requested range mode, the registration is removed and the delay is cancelled, so the
 * awaiting method returns true. If the delay elapses first, the handlers are detached and the
 * method returns false.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using SciChart.Charting.Model;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Common.Extensions
{
    public static class MvvmRenderableSeriesExtensions
    {
        /// <summary>
        /// Acts as a floor for the wait, because both delays use Math.Max with it: passing 1000
        /// still waits 5000 ms, while passing 8000 waits 8000 ms.
        /// </summary>
        private const int DefaultOperationTimeoutMs = 5000;
        /// <summary>
        /// Used as a concurrent set of pending single view model requests, keyed by instance; the
        /// byte value is never read.
        /// </summary>
        private static readonly ConcurrentDictionary<BaseRenderableSeriesViewModel, byte> ViewModelsSeriesSubscriptions = new ConcurrentDictionary<BaseRenderableSeriesViewModel, byte>();
        /// <summary>
        /// Used as a concurrent set of pending collection requests, keyed by the order-independent
        /// identity hash from GetViewModelsPackHash.
        /// </summary>
        private static readonly ConcurrentDictionary<int, byte> ViewModelCollectionSubscriptions = new ConcurrentDictionary<int, byte>();

        public static void ZoomExtentsWhenReady(
            this IEnumerable<IRenderableSeriesViewModel> viewModels,
            RangeMode rangeMode = RangeMode.ZoomToFit)
        {
            // The returned task is discarded, so the caller neither waits for the zoom nor sees
            // the bool result.
            ZoomExtentsWhenReadyAsync(viewModels, rangeMode, DefaultOperationTimeoutMs);
        }

        public static async Task<bool> ZoomExtentsWhenReadyAsync(
            this IEnumerable<IRenderableSeriesViewModel> viewModels,
            RangeMode rangeMode = RangeMode.ZoomToFit,
            int operationTimeoutMs = DefaultOperationTimeoutMs)
        {
            var SyncLock = new object();
            var IsCompleted = false;
            List<BaseRenderableSeriesViewModel> Series;

            try
            {
                // Cast is lazy, so ToList forces every item to be converted here; an item of
                // another type throws InvalidCastException, which is rethrown below. An empty
                // collection returns false before anything is registered.
                Series = viewModels.Cast<BaseRenderableSeriesViewModel>().ToList();
                if (!Series.Any()) return false;

                // Detect same collection of view models was sent (two charts linked one collection). The latter request should be ignored.
                var SeriesKey = GetViewModelsPackHash(Series);

                // TryAdd fails while a request for the same set of instances is still pending, in
                // any order, so the later request returns false and does nothing.
                if (!ViewModelCollectionSubscriptions.TryAdd(SeriesKey, 0))
                {
                    return false;
                }

                using (var Cancellation = new CancellationTokenSource())
                {
                    // Detaches itself first so it runs at most once per view model. Under SyncLock
                    // it zooms only if the timeout has not already completed the request and every
                    // series in the set is now initialized; earlier events just unsubscribe.
                    void OnSeriesChanged(object s, EventArgs e)
                    {
                        var vm = (BaseRenderableSeriesViewModel) s;
                        vm.XAndYDataInitialized -= OnSeriesChanged;

                        lock (SyncLock)
                        {
                            if (!IsCompleted &&
                                Series.TrueForAll(v => v.IsXAndYDataInitialized))
                            {
                                var baseRenderableSeriesViewModel =
                                    Series.FirstOrDefault(v => v.DataSeries != null);
                                baseRenderableSeriesViewModel?.DataSeries.InvalidateParentSurface(rangeMode, true);

                                ViewModelCollectionSubscriptions.TryRemove(SeriesKey, out _);
                                // Cancelling makes the pending Task.Delay end as cancelled, which
                                // the await below turns into a true result.
                                Cancellation.Cancel();
                            }
                        }
                    }

                    void DetachSeriesHandler(BaseRenderableSeriesViewModel vm)
                    {
                        vm.XAndYDataInitialized -= OnSeriesChanged;
                    }

                    async Task UnsubscribeAllAsync()
                    {
                        await Task.Delay(Math.Max(DefaultOperationTimeoutMs, operationTimeoutMs), Cancellation.Token);

                        lock (SyncLock)
                        {
                            // Setting the flag under the same lock as the handler ensures an event
                            // racing with the timeout cannot zoom after the handlers were
                            // detached.
                            IsCompleted = true;
                            Series.ForEachDo(DetachSeriesHandler);
                            ViewModelCollectionSubscriptions.TryRemove(SeriesKey, out _);
                        }
                    }

                    var allSeriesHaveData = true;

                    foreach (var vm in Series)
                    {
                        // Ensure double subscriptions do not happen
                        lock (vm.InternalLock)
                        {
                            // The flag stays true only if every series was initialized when
                            // checked, and only series that were not get a handler.
                            allSeriesHaveData &= vm.IsXAndYDataInitialized;

                            if (!vm.IsXAndYDataInitialized)
                            {
                                vm.XAndYDataInitialized += OnSeriesChanged;
                            }
                        }
                    }

                    if (!allSeriesHaveData)
                    {
                        // The token is passed to Task.Run too, so if the last handler already
                        // cancelled before the task started, awaiting it still throws
                        // TaskCanceledException and the method returns true.
                        var t = Task.Run(UnsubscribeAllAsync, Cancellation.Token);

                        try
                        {
                            await t;
                        }
                        catch (TaskCanceledException)
                        {
                            return true; // All series were successfully rendered - we have cancelled final wait task
                        }

                        // Reached only when the delay ran to completion, meaning some series never
                        // reported data within the timeout.
                        return false;
                    }

                    // Every series already had data, so the zoom happens at once, without events
                    // or a delay, and the registration is released.
                    var seriesWithData = Series.FirstOrDefault(v => v.DataSeries != null);
                    seriesWithData?.DataSeries.InvalidateParentSurface(rangeMode, true);
                    ViewModelCollectionSubscriptions.TryRemove(SeriesKey, out _);
                }
            }
            catch (InvalidCastException)
            {
                // Turns a failed cast of any collection item into an InvalidOperationException
                // naming the required view model type.
                throw new InvalidOperationException(
                    string.Format(Strings.VIEW_MODELS_COLLECTION_SHOULD_CONTAIN_ONLY_ITEMS_OF_TYPE_X,
                        typeof(BaseRenderableSeriesViewModel)));
            }

            return true;
        }

        public static void ZoomExtentsWhenReady(
            this IRenderableSeriesViewModel viewModel,
            RangeMode rangeMode = RangeMode.ZoomToFit)
        {
            ZoomExtentsWhenReadyAsync(viewModel, rangeMode, DefaultOperationTimeoutMs);
        }

        public static async Task<bool> ZoomExtentsWhenReadyAsync(
            this IRenderableSeriesViewModel viewModel,
            RangeMode rangeMode = RangeMode.ZoomToFit,
            int operationTimeoutMs = DefaultOperationTimeoutMs) // 5 seconds by default
        {
            // Rejects a view model that already has a pending request, and throws for one that is
            // not a BaseRenderableSeriesViewModel.
            if (!TryRegisterViewModelSubscription(viewModel))
            {
                return false;
            }

            var Series = (BaseRenderableSeriesViewModel) viewModel;
            var SyncLock = new object();
            var IsCompleted = false;

            using (var Cancellation = new CancellationTokenSource())
            {
                // With a single series there is no all-series check: the first initialization
                // event zooms, unless the timeout already set IsCompleted.
                void OnSeriesChanged(object s, EventArgs e)
                {
                    var vm = (BaseRenderableSeriesViewModel) s;
                    vm.XAndYDataInitialized -= OnSeriesChanged;

                    lock (SyncLock)
                    {
                        if (!IsCompleted)
                        {
                            Series.DataSeries.InvalidateParentSurface(rangeMode, true);

                            ViewModelsSeriesSubscriptions.TryRemove(Series, out _);
                            Cancellation.Cancel();
                        }
                    }
                }

                async Task ZoomSeriesAsync()
                {
                    await Task.Delay(Math.Max(DefaultOperationTimeoutMs, operationTimeoutMs), Cancellation.Token);

                    lock (SyncLock)
                    {
                        IsCompleted = true;
                        Series.XAndYDataInitialized -= OnSeriesChanged;
                        ViewModelsSeriesSubscriptions.TryRemove(Series, out _);
                    }
                }

                // Ensure double subscriptions do not happen
                lock (Series.InternalLock)
                {
                    // Checking and subscribing inside the same lock means an already initialized
                    // series is zoomed immediately and returns true without starting a delay.
                    if (Series.IsXAndYDataInitialized)
                    {
                        Series.DataSeries.InvalidateParentSurface(rangeMode, true);
                        ViewModelsSeriesSubscriptions.TryRemove(Series, out _);
                        return true;
                    }
                    
                    Series.XAndYDataInitialized += OnSeriesChanged;
                }

                // As in the collection overload, a token cancelled before this task starts still
                // yields TaskCanceledException and so true.
                var t = Task.Run(ZoomSeriesAsync, Cancellation.Token);

                try
                {
                    await t;
                }
                catch (TaskCanceledException)
                {
                    return true; // All series were successfully rendered - we have cancelled final wait task
                }
            }

            // Reached only when the delay elapsed without an initialization event.
            return false;
        }

        private static bool TryRegisterViewModelSubscription(IRenderableSeriesViewModel viewModel)
        {
            // Detect same collection of view models was sent (two charts linked one collection). The latter request should be ignored.
            if (viewModel is BaseRenderableSeriesViewModel newViewModel)
            {
                if (!ViewModelsSeriesSubscriptions.TryAdd(newViewModel, 0))
                {
                    return false;
                }
            }
            else
            {
                throw new InvalidOperationException(
                    string.Format(Strings.VIEW_MODELS_COLLECTION_SHOULD_CONTAIN_ONLY_ITEMS_OF_TYPE_X,
                        typeof(BaseRenderableSeriesViewModel)));
            }

            return true;
        }

        /// <summary>
        /// Builds the key from identity hash codes, which ignore any Equals or GetHashCode
        /// overrides, sorted so that order does not matter. For example, codes 5 and 3 sort to 3
        /// and 5: 17*31+3 gives 530, then 530*31+5 gives 16435, whichever order the items came in.
        /// </summary>
        private static int GetViewModelsPackHash(
            IEnumerable<BaseRenderableSeriesViewModel> viewModels)
        {
            var hash = 17;
            var set = viewModels.OrderBy(v => RuntimeHelpers.GetHashCode(v)); // Fixed order order independent hash

            foreach (var vm in set)
                hash = hash * 31 + RuntimeHelpers.GetHashCode(vm);

            return hash;
        }
    }
}
