using System;
using System.ComponentModel;

namespace SciChart.Charting.Themes
{
    /// <summary>
    /// Declares interface required for a theming struct to determine theming for SCICHART's ternary axis panel
    /// </summary>
    public interface ITernaryAxisPanel : INotifyPropertyChanged
    {
        /// <summary>
        /// The action receives a TernaryAxisCanvas; the caller decides what is added to it.
        /// </summary>
        void AddTickLabels(Action<TernaryAxisCanvas> addOnCanvas);
    }
}
