/*
 * Animates a resampled point series by rewriting its Y values from the data series at each frame.
 * Wave staggers points by position, scale moves all points together, and sweep reveals a leading
 * fraction of points. Each mode walks pointSeries.Indexes to map a drawn point to its data index,
 * then calls the TransformInternal hook so subclasses can animate extra value arrays with the same
 * progress. Values start at the zero line and are interpolated linearly, or in log space on a
 * logarithmic Y axis.
 */
using System;
using System.Collections;

using SciChart.Charting.Visuals.Axes.LogarithmicAxis;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations.Transformations
{
    public class Point2DSeriesTransformation<T> : IPointSeriesTransformation where T : class, IPointSeries
    {
        private readonly IRenderableSeries _renderSeries;
        /// <summary>
        /// The starting level of every animated value. It is captured once from ZeroLineY in the
        /// constructor, so later changes to the series' zero line are not picked up.
        /// </summary>
        private double _zeroLine;

        public Point2DSeriesTransformation(IRenderableSeries renderSeries)
        {
            ZeroLine = renderSeries.ZeroLineY.ToDouble();
            _renderSeries = renderSeries;
        }

        public IRenderableSeries RenderableSeries => _renderSeries;

        public double ZeroLine
        {
            get { return _zeroLine; }
            set { _zeroLine = value; }
        }

        public IList OriginalYValues => RenderableSeries.DataSeries.YValues;

        public void WaveTransform(T pointSeries, double durationFraction, double currentProgress)
        {
            // Holding the data series lock keeps its Y values from changing while points are read
            // by index.
            lock (RenderableSeries.DataSeries.SyncRoot)
            {
                var values = OriginalYValues;
                var isLogarithmic = RenderableSeries.YAxis.IsLogarithmicAxis;
                var logarithmicBase = RenderableSeries.YAxis is ILogarithmicAxis logarithmicAxis ? logarithmicAxis.LogarithmicBase : 0d;
                int count = pointSeries.Count;

                for (int i = 0; i < count; i++)
                {
                    int index = pointSeries.Indexes[i];
                    double value = double.NaN;
                    double progress = double.NaN;
                    // Each point starts later in proportion to its position. For example, with
                    // durationFraction 0.5 and 4 points, the start times are 0, 0.125, 0.25 and
                    // 0.375. At currentProgress 0.25, point 1 has progress (0.25-0.125)/0.5 =
                    // 0.25, while point 3 has not started and stays NaN. The last point starts
                    // before 1-durationFraction, so it reaches 1 by the end.
                    double weight = (1 - durationFraction) / count * i;
                    if (weight <= currentProgress)
                    {
                        progress = (currentProgress - weight) / durationFraction;
                        progress = progress > 1 ? 1 : progress;
                        value = ChangeValue(Convert.ToDouble(values[index]), progress, isLogarithmic, logarithmicBase);
                    }

                    pointSeries.YValues[i] = value;
                    TransformInternal(pointSeries, progress, i, index);
                }
            }
        }

        protected virtual double ChangeValue(double value, double currentProgress, bool isLogarithmic, double logarithmicBase)
        {
            if (isLogarithmic)
            {
                bool isNegative = value < 0;
                double zeroValue = isNegative ? (ZeroLine < 0 ? Math.Log(-ZeroLine, logarithmicBase) : 1) : (ZeroLine > 0 ? Math.Log(ZeroLine, logarithmicBase) : 1);
                double curValue = Math.Log(isNegative ? -value : value, logarithmicBase) - zeroValue;
                double curVal = zeroValue + curValue * currentProgress;
                var passedValue = Math.Pow(logarithmicBase, curVal);
                return isNegative ? -passedValue : passedValue;
            }

            return ZeroLine + (value - ZeroLine) * currentProgress;
        }

        protected virtual void TransformInternal(T pointSeries, double currentProgress, int pointSeriesIndex, int originalIndex)
        {
        }

        public void ScaleTransform(T pointSeries, double currentProgress)
        {
            lock (RenderableSeries.DataSeries.SyncRoot)
            {
                var isLogarithmic = RenderableSeries.YAxis.IsLogarithmicAxis;
                var logarithmicBase = RenderableSeries.YAxis is ILogarithmicAxis logarithmicAxis ? logarithmicAxis.LogarithmicBase : 0d;
                int count = pointSeries.Count;
                var values = OriginalYValues;

                for (int i = 0; i < count; i++)
                {
                    int index = pointSeries.Indexes[i];
                    pointSeries.YValues[i] = ChangeValue(Convert.ToDouble(values[index]), currentProgress, isLogarithmic, logarithmicBase);

                    TransformInternal(pointSeries, currentProgress, i, index);
                }
            }
        }

        public virtual void SweepTransform(T pointSeries, double currentProgress)
        {
            lock (RenderableSeries.DataSeries.SyncRoot)
            {
                // Truncation decides how many leading points are shown. For example, 10 points at
                // progress 0.35 show 3 points at full values, and the rest are NaN.
                var selectPointsCount = (int)(pointSeries.Count * currentProgress);
                var values = RenderableSeries.DataSeries.YValues;
                var i = 0;
                var count = pointSeries.Count;
                double lastValue = 0;

                while (i < count)
                {
                    var index = pointSeries.Indexes[i];
                    pointSeries.YValues[i] = lastValue = double.NaN;
                    currentProgress = lastValue;
                    if (i < selectPointsCount)
                    {
                        pointSeries.YValues[i] = Convert.ToDouble(values[index]);
                        currentProgress = 1;
                    }

                    TransformInternal(pointSeries, currentProgress, i, index);

                    i++;
                }
            }
        }

        /// <summary>
        /// The explicit interface members let callers that hold only IPointSeriesTransformation
        /// reach the typed methods. The series is cast with as.
        /// </summary>
        void IPointSeriesTransformation.WaveTransform(IPointSeries pointSeries, double durationFraction, double currentProgress)
        {
            this.WaveTransform(pointSeries as T, durationFraction, currentProgress);
        }

        void IPointSeriesTransformation.ScaleTransform(IPointSeries pointSeries, double currentProgress)
        {
            this.ScaleTransform(pointSeries as T, currentProgress);
        }

        void IPointSeriesTransformation.SweepTransform(IPointSeries pointSeries, double currentProgress)
        {
            this.SweepTransform(pointSeries as T, currentProgress);
        }
    }
}
