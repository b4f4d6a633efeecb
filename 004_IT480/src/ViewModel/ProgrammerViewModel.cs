using System;
using IT_480.Common;
using IT_480.Model;
namespace IT_480.ViewModel
{
    public class ProgrammerViewModel : ViewModelBase
    {
        public enum SetOrder { NAME, ID, AVG, EMI, ZERO, FS }
        public ModeSelectViewModel.SelectMode NextMode { get; set; }
        public ProgrammerSettings ProgrammerSettings { get; set; }
    }
}
