/*
 * Undo and redo of axis visible ranges, tracked for all axes or per AxisKey. History depth, mouse
 * wheel throttle and animation duration can be set. A surface is attached and detached. Ranges are
 * pushed per axis or all at once and read back as current values or history. Changes are announced
 * through RangeHistoryChanged.
 */
namespace SciChart.Charting.HistoryManagers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Input;
    using SciChart.Charting.Visuals;
    using SciChart.Data.Model;

    public interface IZoomHistoryManager : INotifyPropertyChanged
    {
        int MouseWheelThrottle { get; set; }

        TimeSpan AnimationDuration { get; set; }

        int HistoryDepth { get; set; }

        ISciChartSurface ParentSurface { get; }

        /// <summary>
        /// CanUndo and CanRedo pair with Undo and Redo, so a caller can check before acting; the
        /// commands expose the same actions for binding.
        /// </summary>
        bool CanUndo();

        void Undo();

        bool CanUndo(AxisKey axisKey);

        void Undo(AxisKey axisKey);

        bool CanRedo();

        void Redo();

        bool CanRedo(AxisKey axisKey);

        void Redo(AxisKey axisKey);

        ICommand UndoCommand { get; }

        ICommand RedoCommand { get; }

        IDictionary<AxisKey, IRange> GetCurrent();

        IRange GetCurrent(AxisKey axisKey);

        IDictionary<AxisKey, IEnumerable<IRange>> GetHistory();

        IEnumerable<IRange> GetHistory(AxisKey axisKey);

        void Push(AxisKey axisKey, IRange newRange);

        void PushAll();

        void ClearHistory();

        void ClearHistory(AxisKey axisKey);

        void SaveLatestRange(AxisKey axisKey, IRange range);

        void AttachSciChartSurface(ISciChartSurface scs);

        void DetachSciChartSurface();

        event EventHandler<HistoryChangedEventArgs> RangeHistoryChanged;

        void TryIncrementCounter();
    }
}
