using System;
using System.Windows;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The data point a hit-test found: its values, its index in the DataSeries and where it lies
    /// on screen. <see cref="Empty"/> stands for no hit.
    /// </summary>
    public struct HitTestInfo
    {
        public static readonly HitTestInfo Empty = new HitTestInfo { DataSeriesIndex = -1, _isEmpty = true };

        private bool _isEmpty;

        public string DataSeriesName { get; set; }

        public DataSeriesType DataSeriesType { get; set; }

        public IComparable XValue { get; set; }

        public IComparable X1Value { get; set; }

        public IComparable YValue { get; set; }

        public IComparable Y1Value { get; set; }

        public IComparable ZValue { get; set; }

        public Point HitTestPoint { get; set; }

        public Point Y1HitTestPoint { get; set; }

        public int DataSeriesIndex { get; set; }

        public bool IsHit { get; set; }

        public bool IsVerticalHit { get; set; }

        public bool IsWithinDataBounds { get; set; }

        /// <summary>
        /// Screen coordinates of the hit point, before <see cref="HitTestPoint"/> is made of them.
        /// </summary>
        public double XCoordinate { get; set; }

        public double YCoordinate { get; set; }

        public bool IsEmpty()
        {
            return _isEmpty;
        }

        public IPointMetadata Metadata { get; set; }

        /// <summary>
        /// The values of an OHLC point, of a box plot's whiskers and of an error bar.
        /// </summary>
        public IComparable OpenValue { get; set; }

        public IComparable HighValue { get; set; }

        public IComparable LowValue { get; set; }

        public IComparable CloseValue { get; set; }

        public IComparable Minimum { get; set; }

        public IComparable Maximum { get; set; }

        public IComparable ErrorHigh { get; set; }

        public IComparable ErrorLow { get; set; }
    }
}
