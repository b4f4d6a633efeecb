using System;
using System.Collections.Generic;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Resampled points with the Z value of each, as a bubble series draws them.
    /// </summary>
    public class XyzPointSeries : Point2DSeries, IPointSeries
    {
        private readonly List<IComparable> _zPoints;

        public XyzPointSeries(int capacity = 0)
            : base(capacity)
        {
            _zPoints = new List<IComparable>(capacity);
        }

        public IList<IComparable> ZPoints
        {
            get { return _zPoints; }
        }

        public new void Clear(bool releaseMemory = false)
        {
            base.Clear(releaseMemory);
            _zPoints.Clear();
        }
    }
}
