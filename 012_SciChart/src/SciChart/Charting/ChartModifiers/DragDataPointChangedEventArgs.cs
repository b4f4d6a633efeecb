/*
 * Event data for a radar drag, holding the mouse position and the affected data point; both
 * properties can be reassigned after construction.
 */
using System;
using System.Windows;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.ChartModifiers
{
    public class DragDataPointChangedEventArgs : EventArgs
    {
        public DragDataPointChangedEventArgs(Point mousePoint, IRadarPointViewModel dataPoint)
        {
            MousePoint = mousePoint;
            DataPoint = dataPoint;
        }

        public Point MousePoint { get; set; }
        public IRadarPointViewModel DataPoint { get; set; }
    }
}
