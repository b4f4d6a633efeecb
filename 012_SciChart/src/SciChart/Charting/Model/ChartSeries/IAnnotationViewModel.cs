/*
 * A view model for a chart annotation. It is positioned by X1, X2, Y1 and Y2 against named X and Y
 * axes in a coordinate mode. It has selection, editing, text editing and hidden states, drag and
 * resize directions, and events for selection, dragging and hidden changes.
 */
namespace SciChart.Charting.Model.ChartSeries
{
    using System;
    using System.ComponentModel;
    using SciChart.Charting.Visuals.Annotations;
    using SciChart.Charting.Visuals.Events;

    public interface IAnnotationViewModel : ISciChartElementViewModel, INotifyPropertyChanged
    {
        event EventHandler Selected;

        event EventHandler Unselected;

        event EventHandler<EventArgs> DragStarted;

        event EventHandler<EventArgs> DragEnded;

        event EventHandler<AnnotationDragDeltaEventArgs> DragDelta;

        event EventHandler IsHiddenChanged;

        bool IsHidden { get; set; }

        string XAxisId { get; set; }

        string YAxisId { get; set; }

        XyDirection DragDirections { get; set; }

        XyDirection ResizeDirections { get; set; }

        AnnotationCoordinateMode CoordinateMode { get; set; }

        AnnotationCanvas AnnotationCanvas { get; set; }

        bool IsEditable { get; set; }

        bool IsSelected { get; set; }

        /// <summary>
        /// X1 through Y2 are typed as IComparable, so each can hold whatever value type its axis
        /// uses, such as a double or a DateTime.
        /// </summary>
        IComparable X1 { get; set; }

        IComparable X2 { get; set; }

        IComparable Y1 { get; set; }

        IComparable Y2 { get; set; }

        bool CanEditText { get; set; }
    }
}
