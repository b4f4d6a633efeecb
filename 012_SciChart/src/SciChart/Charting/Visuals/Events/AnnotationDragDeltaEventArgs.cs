/*
 * Event data holding how far an annotation drag moved horizontally and vertically. The constructor
 * sets both offsets, and they stay writable afterwards so a handler can change them.
 */
using System;

namespace SciChart.Charting.Visuals.Events
{
    public class AnnotationDragDeltaEventArgs : EventArgs
    {
        private double _horizontalOffset;
        private double _verticalOffset;

        public AnnotationDragDeltaEventArgs(double horizontalOffset, double verticalOffset)
        {
            HorizontalOffset = horizontalOffset;
            VerticalOffset = verticalOffset;
        }

        public double HorizontalOffset
        {
            get { return this._horizontalOffset; }
            set { this._horizontalOffset = value; }
        }

        public double VerticalOffset
        {
            get { return this._verticalOffset; }
            set { this._verticalOffset = value; }
        }
    }
}
