using System;
using SciChart.Data.Model;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Tells that the user dragged the parallel axis at one index onto the axis at another.
    /// </summary>
    public class ParallelAxisReorderArgs : EventArgs
    {
        public ParallelAxisReorderArgs(int oldIndex, int newIndex)
        {
            OldIndex = oldIndex;
            NewIndex = newIndex;
        }

        public int OldIndex { get; private set; }

        public int NewIndex { get; private set; }
    }

    /// <summary>
    /// What the tooltip of a parallel axis drag shows: the axis dragged and the axis under the
    /// mouse.
    /// </summary>
    public class ParallelAxisReorderInfo : BindableObject, IParallelAxisReorderInfo
    {
        private int _sourceIndex = -1;
        private string _sourceLabel;
        private int _targetIndex = -1;
        private string _targetLabel;

        public int SourceIndex
        {
            get { return _sourceIndex; }
            set { SetValue(ref _sourceIndex, value); Changed(); }
        }

        public string SourceLabel
        {
            get { return _sourceLabel; }
            set { SetValue(ref _sourceLabel, value); }
        }

        public int TargetIndex
        {
            get { return _targetIndex; }
            set { SetValue(ref _targetIndex, value); Changed(); }
        }

        public string TargetLabel
        {
            get { return _targetLabel; }
            set { SetValue(ref _targetLabel, value); }
        }

        /// <summary>
        /// Whether dropping now would move the axis: the mouse is over another axis.
        /// </summary>
        public bool IsReorderAllowed
        {
            get { return TargetIndex >= 0 && TargetIndex != SourceIndex; }
        }

        public bool IsSourceAxis
        {
            get { return TargetIndex == SourceIndex; }
        }

        private void Changed()
        {
            OnPropertyChanged("IsReorderAllowed");
            OnPropertyChanged("IsSourceAxis");
        }
    }
}
