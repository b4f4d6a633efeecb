using System.ComponentModel;

namespace SciChart.Charting.Model.DataSeries
{
    // DOC BRIEF: Interface exposing metadata on a specific point. Used for selection, color-coding the point, tooltips
    public interface IPointMetadata : INotifyPropertyChanged
    {
        // DOC BRIEF: Gets or sets whether this point is Selected. Selection is typically used in SciChart to color the point
        // DOC: at this point in the series
        bool IsSelected { get; set; }
    }
}
