/*
 * Keeps a static registry that groups axis view models by a string sync-group id and copies a
 * visible range change on one member to every other member of its group. Axes join and leave a
 * group through three routes: a change to the attached RangeSyncGroupId on an AxisBase, that
 * axis's Loaded and Unloaded events, and the batch RegisterAxes and UnregisterAxes calls. One lock
 * guards the group map, the reverse axis-to-group map and the suspension counter, and these must
 * stay consistent: each registered axis sits in a group list, has a reverse entry and has one
 * VisibleRangeChanged subscription. While the counter is above zero, changes are not propagated,
 * except from axes marked as zoom-extents sources.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Events;
using SciChart.Core.Utility;

namespace SciChart.Charting.Common.AttachedProperties
{
    /// <summary>
    /// Holds attached properties associated with MVVM synchronisation of AxisModels
    /// </summary>
    public static class MvvmPropertyManager
    {
        /// <summary>
        /// Group id to member list. Empty groups are removed, so the count here equals the number
        /// of non-empty groups.
        /// </summary>
        private static readonly Dictionary<string, List<IAxisViewModel>> ourSyncGroups = new Dictionary<string, List<IAxisViewModel>>();
        /// <summary>
        /// Reverse lookup from axis to the id it was last registered under. It lets UnregisterAxes
        /// and the range handler find a group without reading the view model's current
        /// RangeSyncGroupId.
        /// </summary>
        private static readonly Dictionary<IAxisViewModel, string> ourAxisSyncGroupIdentifiers = new Dictionary<IAxisViewModel, string>();
        /// <summary>
        /// Single lock for both dictionaries and the suspension counter.
        /// </summary>
        private static readonly object ourLock = new object();
        /// <summary>
        /// Nesting count of SuspendSync calls not yet matched by ResumeSync.
        /// </summary>
        private static int ourThreadReferences;

        /// <summary>
        /// Exposes an attached property which allows linking MVVM properties (e.g. axes) to a sync group
        /// </summary>
        public static readonly DependencyProperty RangeSyncGroupIdProperty = DependencyProperty.RegisterAttached(
            "RangeSyncGroupId",
            typeof(string),
            typeof(MvvmPropertyManager), 
            new PropertyMetadata(null, OnRangeSyncGroupIdChanged));

        /// <summary>
        /// Get the current <see cref="RangeSyncGroupIdProperty"/> attached property value
        /// </summary>
        public static string GetRangeSyncGroupId(DependencyObject obj)
        {
            return (string)obj.GetValue(RangeSyncGroupIdProperty);
        }

        /// <summary>
        /// Set the current <see cref="RangeSyncGroupIdProperty"/> attached property value
        /// </summary>
        public static void SetRangeSyncGroupId(DependencyObject obj, string value)
        {
            obj.SetValue(RangeSyncGroupIdProperty, value);
        }

        /// <summary>
        /// Acts only when the target is an AxisBase that implements IAxis and whose DataContext is
        /// an IAxisViewModel. The loop body runs at most once: the early return and the null
        /// assignment at the end both leave it. For a change from "A" to "B", the axis leaves group
        /// A, joins group B and gets its Loaded and Unloaded hooks back. A change to null or empty
        /// leaves it unregistered with no hooks.
        /// </summary>
        private static void OnRangeSyncGroupIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axisBase = d as AxisBase;

            while (axisBase is IAxis)
            {
                var axisViewModel = axisBase.DataContext as IAxisViewModel;

                if (axisViewModel == null)
                {
                    return;
                }

                var oldValue = e.OldValue as string;
                var newValue = e.NewValue as string;

                // Detaching first means that setting the property again never stacks duplicate
                // handlers. Removing a handler that was never attached does nothing.
                axisBase.Loaded -= AxisLoaded;
                axisBase.Unloaded -= AxisUnloaded;

                if (!string.IsNullOrEmpty(oldValue))
                {
                    UnregisterAxis(oldValue, axisViewModel);
                }

                if (!string.IsNullOrEmpty(newValue))
                {
                    RegisterAxis(newValue, axisViewModel);

                    axisBase.Loaded += AxisLoaded;
                    axisBase.Unloaded += AxisUnloaded;
                }

                axisBase = null;
            }
        }

        /// <summary>
        /// Re-registers with the id held by the view model, not the attached property. RegisterAxis
        /// ignores an axis already in the group, so repeated Loaded events are harmless.
        /// </summary>
        private static void AxisLoaded(object sender, RoutedEventArgs e)
        {
            var axisBase = sender as AxisBase;

            while (axisBase != null)
            {
                IAxisViewModel axisViewModel = null;
                axisViewModel = axisBase.DataContext as IAxisViewModel;

                if (axisViewModel == null)
                {
                    return;
                }

                var syncGroupId = axisViewModel.RangeSyncGroupId;

                if (!string.IsNullOrEmpty(syncGroupId))
                {
                    RegisterAxis(syncGroupId, axisViewModel);
                }

                axisBase = null;
            }
        }

        /// <summary>
        /// Mirrors AxisLoaded. An axis that leaves the visual tree stops taking part in sync, and
        /// its group is dropped if it becomes empty.
        /// </summary>
        private static void AxisUnloaded(object sender, RoutedEventArgs e)
        {
            var axisBase = sender as AxisBase;

            while (axisBase != null)
            {
                IAxisViewModel axisViewModel = null;
                axisViewModel = axisBase.DataContext as IAxisViewModel;

                if (axisViewModel == null)
                {
                    return;
                }

                var syncGroupId = axisViewModel.RangeSyncGroupId;

                if (!string.IsNullOrEmpty(syncGroupId))
                {
                    UnregisterAxis(syncGroupId, axisViewModel);
                }

                axisBase = null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the MVVM property manager has any sync groups
        /// </summary>
        internal static bool HasAxisGroups
        {
            get
            {
                lock (ourLock)
                {
                    return ourSyncGroups.Count > 0;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether range synchronisation is currently suspended
        /// </summary>
        internal static bool IsSuspended
        {
            get
            {
                lock (ourLock)
                {
                    return ourThreadReferences > 0;
                }
            }
        }

        /// <summary>
        /// Each call must be matched by one ResumeSync. Two suspends need two resumes before
        /// propagation restarts.
        /// </summary>
        internal static void SuspendSync()
        {
            lock (ourLock)
            {
                ourThreadReferences++;
            }
        }

        internal static void ResumeSync()
        {
            lock (ourLock)
            {
                // Clamps at zero, so an extra ResumeSync cannot leave the counter negative.
                if (ourThreadReferences > 0)
                {
                    ourThreadReferences--;
                }
            }
        }

        /// <summary>
        /// Null sequences, null items and axes with an empty RangeSyncGroupId are skipped. Each
        /// registration takes the lock on its own.
        /// </summary>
        internal static void RegisterAxes(IEnumerable<IAxisViewModel> axisViewModels)
        {
            if (axisViewModels == null)
            {
                return;
            }

            foreach (var axisViewModel in axisViewModels)
            {
                if (axisViewModel == null)
                {
                    continue;
                }

                var syncGroupId = axisViewModel.RangeSyncGroupId;

                if (!string.IsNullOrEmpty(syncGroupId))
                {
                    RegisterAxis(syncGroupId, axisViewModel);
                }
            }
        }

        /// <summary>
        /// Finds each axis's group through the reverse map, so removal works even if the view
        /// model's RangeSyncGroupId has changed since the axis was registered. The whole batch runs
        /// under one lock.
        /// </summary>
        internal static void UnregisterAxes(IEnumerable<IAxisViewModel> axisViewModels)
        {
            if (axisViewModels == null)
            {
                return;
            }

            lock (ourLock)
            {
                foreach (var axisViewModel in axisViewModels)
                {
                    if (axisViewModel == null)
                    {
                        continue;
                    }

                    string syncGroupId;

                    if (!ourAxisSyncGroupIdentifiers.TryGetValue(axisViewModel, out syncGroupId))
                    {
                        continue;
                    }

                    axisViewModel.VisibleRangeChanged -= OnAxisVisibleRangeChanged;
                    ourAxisSyncGroupIdentifiers.Remove(axisViewModel);

                    List<IAxisViewModel> syncGroup;

                    if (!ourSyncGroups.TryGetValue(syncGroupId, out syncGroup))
                    {
                        continue;
                    }

                    syncGroup.Remove(axisViewModel);

                    if (syncGroup.Count == 0)
                    {
                        ourSyncGroups.Remove(syncGroupId);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the group on first use. The membership check returns early for a duplicate, so
        /// the reverse entry and the event subscription are added only once per member.
        /// </summary>
        private static void RegisterAxis(string syncGroupId, IAxisViewModel source)
        {
            lock (ourLock)
            {
                if (!ourSyncGroups.ContainsKey(syncGroupId))
                {
                    ourSyncGroups[syncGroupId] = new List<IAxisViewModel>();
                }

                var syncGroup = ourSyncGroups[syncGroupId];

                if (syncGroup.Contains(source))
                {
                    return;
                }

                syncGroup.Add(source);

                ourAxisSyncGroupIdentifiers[source] = syncGroupId;
                source.VisibleRangeChanged += OnAxisVisibleRangeChanged;
            }
        }

        /// <summary>
        /// The group is dropped when it ends up empty, even if the source was never a member of it.
        /// </summary>
        private static void UnregisterAxis(string syncGroupId, IAxisViewModel source)
        {
            lock (ourLock)
            {
                if (ourSyncGroups.ContainsKey(syncGroupId))
                {
                    var syncGroup = ourSyncGroups[syncGroupId];

                    if (syncGroup.Contains(source))
                    {
                        source.VisibleRangeChanged -= OnAxisVisibleRangeChanged;
                        syncGroup.Remove(source);
                        ourAxisSyncGroupIdentifiers.Remove(source);
                    }

                    if (syncGroup.Count == 0)
                    {
                        ourSyncGroups.Remove(syncGroupId);
                    }
                }
            }
        }

        /// <summary>
        /// The source range is mapped into group coordinates by the source's transform, then back
        /// out by each target's transform. Setting a target's VisibleRange raises that target's own
        /// VisibleRangeChanged, which re-enters this handler. The equality check on each target
        /// ends that echo. For example, when A is set to 0..10, B is set to 0..10; B's event then
        /// finds A already at 0..10 and sets nothing.
        /// </summary>
        private static void OnAxisVisibleRangeChanged(object sender, VisibleRangeChangedEventArgs e)
        {
            var axisViewModel = sender as IAxisViewModel;

            if (axisViewModel == null)
            {
                return;
            }

            // Propagation is suspended only for sources not flagged RangeSyncSourceOnZoomExtents,
            // so flagged axes still drive their group while suspended.
            if (IsSuspended && !axisViewModel.RangeSyncSourceOnZoomExtents)
            {
                return;
            }

            SciChartDebugLogger.Instance.WriteLine("Sync source axis setting range to {1}", axisViewModel.Id ?? "unknown", e.NewVisibleRange);

            // A null range, or one equal to the previous range, has nothing to propagate.
            if (e.NewVisibleRange == null || e.NewVisibleRange.Equals(e.OldVisibleRange))
            {
                return;
            }

            string syncGroupId = null;
            List<IAxisViewModel> syncGroup = null;

            lock (ourLock)
            {
                if (ourAxisSyncGroupIdentifiers.TryGetValue(axisViewModel, out syncGroupId))
                {
                    if (ourSyncGroups.TryGetValue(syncGroupId, out syncGroup))
                    {
                        // The member list is copied so the loop can run outside the lock.
                        // Registrations made by re-entrant handlers then cannot alter a list that
                        // is being enumerated.
                        syncGroup = new List<IAxisViewModel>(syncGroup);
                    }
                }
            }

            if (syncGroup == null)
            {
                return;
            }

            var sourceTransform = axisViewModel.RangeSyncTransform;
            var groupRange = sourceTransform == null ? e.NewVisibleRange : sourceTransform.ToGroupRange(e.NewVisibleRange);

            foreach (var currentAxisViewModel in syncGroup)
            {
                if (currentAxisViewModel == axisViewModel)
                {
                    continue;
                }

                var targetTransform = currentAxisViewModel.RangeSyncTransform;
                var targetRange = targetTransform == null
                    ? groupRange
                    : targetTransform.FromGroupRange(groupRange);

                // Skipping targets that already hold the range stops endless ping-pong between
                // members.
                if (currentAxisViewModel.VisibleRange != null && currentAxisViewModel.VisibleRange.Equals(targetRange))
                {
                    continue;
                }

                // With no target transform, the raw group range is applied as it is. Targets whose
                // ViewType differs from the source's are skipped; this check runs only when both
                // view models implement ISciChartElementViewModel.
                if (targetTransform == null)
                {
                    var sourceSeriesType = axisViewModel as ISciChartElementViewModel;
                    var targetSeriesType = currentAxisViewModel as ISciChartElementViewModel;

                    if (sourceSeriesType != null && targetSeriesType != null && sourceSeriesType.ViewType != targetSeriesType.ViewType)
                    {
                        SciChartDebugLogger.Instance.WriteLine(
                            "Prevent setting invalid x-range on AxisViewModel. Source: {0}, target: {1}, syncGroupId: {2}",
                            sourceSeriesType.ViewType?.Name ?? "unknown",
                            targetSeriesType.ViewType?.Name ?? "unknown",
                            syncGroupId);
                        continue;
                    }
                }

                currentAxisViewModel.VisibleRange = targetRange;
            }
        }

        /// <summary>
        /// Zeroes the counter no matter how many SuspendSync calls are still unmatched.
        /// </summary>
        internal static void ResetSuspension()
        {
            lock (ourLock)
            {
                ourThreadReferences = 0;
            }
        }

        /// <summary>
        /// Counts reverse-map entries, which is one per registered axis.
        /// </summary>
        internal static int AxisCount
        {
            get
            {
                lock (ourLock)
                {
                    return ourAxisSyncGroupIdentifiers.Count;
                }
            }
        }

        /// <summary>
        /// Only non-empty groups are counted, because emptied groups are removed.
        /// </summary>
        internal static int GroupCount
        {
            get
            {
                lock (ourLock)
                {
                    return ourSyncGroups.Count;
                }
            }
        }
    }
}
