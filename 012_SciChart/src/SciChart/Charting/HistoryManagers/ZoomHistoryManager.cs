/*
 * Records the visible ranges each axis has had, so that zooms and pans can be undone and redone.
 * Each axis, keyed by its Id and X/Y flag, owns a list of cloned ranges, oldest first, and a
 * cursor into that list. Push appends after the cursor, while Undo and Redo move the cursor and
 * apply the range there to the matching axis of the attached surface. Push, clearing and cursor
 * moves raise RangeHistoryChanged and refresh both commands. TryIncrementCounter has to be called
 * once per frame for MouseWheelThrottle to merge pushes that come close together.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace SciChart.Charting.HistoryManagers
{
    /// <summary>
    /// Names an axis of a surface in the zoom history: X or Y, and its Id.
    /// </summary>
    public class AxisKey : IEquatable<AxisKey>
    {
        public AxisKey(IAxis axis)
            : this(axis.Id, axis.IsXAxis)
        {
        }

        public AxisKey(string axisId, bool isXAxis)
        {
            AxisId = axisId;
            IsXAxis = isXAxis;
        }

        public string AxisId { get; private set; }

        public bool IsXAxis { get; private set; }

        public bool Equals(AxisKey other)
        {
            return other != null && other.AxisId == AxisId && other.IsXAxis == IsXAxis;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AxisKey);
        }

        public override int GetHashCode()
        {
            // A null Id hashes as the empty string, which agrees with Equals, where two null Ids
            // are equal. The 397 factor spreads the Id hash before the X flag is mixed in.
            return ((AxisId ?? string.Empty).GetHashCode() * 397) ^ IsXAxis.GetHashCode();
        }
    }

    public class HistoryChangedEventArgs : EventArgs
    {
        public HistoryChangedEventArgs(AxisKey axisKey)
        {
            AxisKey = axisKey;
        }

        public AxisKey AxisKey { get; private set; }
    }

    /// <summary>
    /// Keeps the visible ranges each axis of a surface has had, so that zooms and pans can be
    /// undone and redone. Ranges pushed within <see cref="MouseWheelThrottle"/> frames of the last
    /// one replace it, so that a run of small zooms is undone in one step.
    /// </summary>
    public class ZoomHistoryManager : IZoomHistoryManager
    {
        /// <summary>
        /// _history holds each axis's ranges and _position holds the index of its current range;
        /// both dictionaries gain and lose keys together.
        /// </summary>
        private readonly Dictionary<AxisKey, List<IRange>> _history = new Dictionary<AxisKey, List<IRange>>();
        private readonly Dictionary<AxisKey, int> _position = new Dictionary<AxisKey, int>();
        /// <summary>
        /// Starting at int.MaxValue means the first push never counts as close to an earlier one.
        /// </summary>
        private int _framesSinceLastPush = int.MaxValue;
        private int _historyDepth = 10;

        public ZoomHistoryManager()
        {
            // The commands act on all axes at once through the parameterless Undo, Redo, CanUndo
            // and CanRedo.
            UndoCommand = new ActionCommand(Undo, CanUndo);
            RedoCommand = new ActionCommand(Redo, CanRedo);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<HistoryChangedEventArgs> RangeHistoryChanged;

        public int MouseWheelThrottle { get; set; }

        public TimeSpan AnimationDuration { get; set; }

        /// <summary>
        /// How many ranges are kept per axis; the oldest go first.
        /// </summary>
        public int HistoryDepth
        {
            get { return _historyDepth; }
            set
            {
                _historyDepth = value;
                OnPropertyChanged("HistoryDepth");
            }
        }

        public ISciChartSurface ParentSurface { get; private set; }

        public ICommand UndoCommand { get; private set; }

        public ICommand RedoCommand { get; private set; }

        public void AttachSciChartSurface(ISciChartSurface scs)
        {
            ParentSurface = scs;
        }

        public void DetachSciChartSurface()
        {
            ParentSurface = null;
            ClearHistory();
        }

        public bool CanUndo()
        {
            return _history.Keys.Any(CanUndo);
        }

        public bool CanUndo(AxisKey axisKey)
        {
            int position;
            return _position.TryGetValue(axisKey, out position) && position > 0;
        }

        public void Undo()
        {
            // Each axis that can step back moves one step, and the others stay put. Histories of
            // different lengths can therefore end up at different depths.
            _history.Keys.Where(CanUndo).ToList().ForEach(Undo);
        }

        public void Undo(AxisKey axisKey)
        {
            if (CanUndo(axisKey))
            {
                MoveTo(axisKey, _position[axisKey] - 1);
            }
        }

        public bool CanRedo()
        {
            return _history.Keys.Any(CanRedo);
        }

        public bool CanRedo(AxisKey axisKey)
        {
            int position;
            // Redo needs the cursor before the last entry: with 3 ranges and the cursor at 1, it
            // can move to 2.
            return _position.TryGetValue(axisKey, out position) && position < _history[axisKey].Count - 1;
        }

        public void Redo()
        {
            _history.Keys.Where(CanRedo).ToList().ForEach(Redo);
        }

        public void Redo(AxisKey axisKey)
        {
            if (CanRedo(axisKey))
            {
                MoveTo(axisKey, _position[axisKey] + 1);
            }
        }

        public IDictionary<AxisKey, IRange> GetCurrent()
        {
            return _history.Keys.ToDictionary(key => key, GetCurrent);
        }

        public IRange GetCurrent(AxisKey axisKey)
        {
            int position;
            return _position.TryGetValue(axisKey, out position) ? _history[axisKey][position] : null;
        }

        public IDictionary<AxisKey, IEnumerable<IRange>> GetHistory()
        {
            return _history.Keys.ToDictionary(key => key, GetHistory);
        }

        public IEnumerable<IRange> GetHistory(AxisKey axisKey)
        {
            List<IRange> history;
            // Returns a copy of the list, so callers cannot add or remove stored entries. An
            // unknown axis gives an empty sequence.
            return _history.TryGetValue(axisKey, out history) ? history.ToList() : Enumerable.Empty<IRange>();
        }

        /// <summary>
        /// Records a new range of the axis after its current one; ranges that had been undone are
        /// dropped.
        /// </summary>
        public void Push(AxisKey axisKey, IRange newRange)
        {
            List<IRange> history;
            if (!_history.TryGetValue(axisKey, out history))
            {
                history = new List<IRange>();
                _history[axisKey] = history;
                // A new axis starts with its cursor at -1, so the RemoveRange below removes
                // nothing and the first range lands at index 0.
                _position[axisKey] = -1;
            }

            var position = _position[axisKey];
            // Drops the redo tail after the cursor: with 5 ranges and the cursor at 2, entries 3
            // and 4 are removed.
            history.RemoveRange(position + 1, history.Count - position - 1);
            // Within MouseWheelThrottle frames of the last push, the newest range is replaced
            // instead of kept, so a run of wheel zooms undoes in one step. The first entry is
            // never replaced. With the default throttle of 0, nothing merges.
            if (history.Count > 1 && _framesSinceLastPush < MouseWheelThrottle)
            {
                history.RemoveAt(history.Count - 1);
            }
            // A clone is stored so later changes to the caller's range object leave the history
            // unchanged.
            history.Add((IRange)newRange.Clone());
            // Trims the oldest ranges down to HistoryDepth but keeps at least one, even for a
            // depth of zero or below. With depth 10, an 11th push removes index 0.
            while (history.Count > Math.Max(1, HistoryDepth))
            {
                history.RemoveAt(0);
            }
            _position[axisKey] = history.Count - 1;
            // This counter is shared by all axes, not kept per axis.
            _framesSinceLastPush = 0;
            OnRangeHistoryChanged(axisKey);
        }

        public void PushAll()
        {
            var surface = ParentSurface;
            if (surface == null)
            {
                return;
            }
            // Axes without a visible range are skipped, and X axes are pushed before Y axes.
            foreach (var axis in surface.XAxes.Concat(surface.YAxes).Where(a => a.VisibleRange != null))
            {
                Push(new AxisKey(axis), axis.VisibleRange);
            }
        }

        public void ClearHistory()
        {
            // The keys are copied first because ClearHistory(key) removes entries from the
            // dictionary being enumerated.
            _history.Keys.ToList().ForEach(ClearHistory);
        }

        public void ClearHistory(AxisKey axisKey)
        {
            if (_history.Remove(axisKey))
            {
                _position.Remove(axisKey);
                OnRangeHistoryChanged(axisKey);
            }
        }

        /// <summary>
        /// Replaces the axis' current range in the history without adding a step.
        /// </summary>
        public void SaveLatestRange(AxisKey axisKey, IRange range)
        {
            int position;
            // Overwrites at the cursor, so the redo tail and the frame counter stay as they are
            // and no event is raised. An axis with no history falls back to Push.
            if (_position.TryGetValue(axisKey, out position) && position >= 0)
            {
                _history[axisKey][position] = (IRange)range.Clone();
            }
            else
            {
                Push(axisKey, range);
            }
        }

        /// <summary>
        /// Counts a drawn frame, for <see cref="MouseWheelThrottle"/>.
        /// </summary>
        public void TryIncrementCounter()
        {
            // Stops at int.MaxValue rather than wrapping to a negative count, which would fall
            // below any throttle and merge every later push.
            if (_framesSinceLastPush < int.MaxValue)
            {
                _framesSinceLastPush++;
            }
        }

        internal void OnXAxesCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            ForgetRemovedAxes(e);
        }

        internal void OnYAxesCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            ForgetRemovedAxes(e);
        }

        private void ForgetRemovedAxes(NotifyCollectionChangedEventArgs e)
        {
            // A Reset or an add carries no OldItems, so no history is cleared.
            if (e.OldItems == null)
            {
                return;
            }
            foreach (IAxis axis in e.OldItems)
            {
                ClearHistory(new AxisKey(axis));
            }
        }

        private void MoveTo(AxisKey axisKey, int position)
        {
            _position[axisKey] = position;
            // The range is cloned again so the axis gets its own object and the stored entry is
            // not changed through it.
            var range = (IRange)_history[axisKey][position].Clone();
            var surface = ParentSurface;
            // The cursor has already moved even when there is no surface or no axis with that Id,
            // in which case only the event is raised.
            var axes = surface == null ? null : axisKey.IsXAxis ? surface.XAxes : surface.YAxes;
            var axis = axes == null ? null : axes.GetAxisById(axisKey.AxisId);
            if (axis != null)
            {
                // A positive AnimationDuration animates to the range; zero or less sets it at
                // once.
                if (AnimationDuration > TimeSpan.Zero)
                {
                    axis.AnimateVisibleRangeTo(range, AnimationDuration);
                }
                else
                {
                    axis.VisibleRange = range;
                }
            }
            OnRangeHistoryChanged(axisKey);
        }

        private void OnRangeHistoryChanged(AxisKey axisKey)
        {
            // Casting back to ActionCommand lets CanExecute be re-queried, so bound buttons enable
            // or disable after each change.
            RangeHistoryChanged?.Invoke(this, new HistoryChangedEventArgs(axisKey));
            ((ActionCommand)UndoCommand).RaiseCanExecuteChanged();
            ((ActionCommand)RedoCommand).RaiseCanExecuteChanged();
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
