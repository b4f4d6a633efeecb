using System;
using IT_480.Common;
namespace IT_480.ViewModel
{
    public class DataAcquisitionViewModel : ViewModelBase
    {
        public static DateTime startTime;
        public ModeSelectViewModel.SelectMode NextMode { get; set; }
        public DateTime OldestTime { get; set; }
        public DateTime LatestTime { get; set; }
        public int SamplingRate { get; set; }
        public int DataCount { get; set; }
        public bool IsRunning { get; set; }
        public void UpdateDisplaySettings() { }
        public void UpdateCursorSettings() { }
        public void UpdateGraphSettings() { }
    }
}
