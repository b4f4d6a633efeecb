using System;
using System.Collections.Generic;
using System.Threading;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// The base of the 3D data series: name, parent surface, dirty flag, the change event, and
    /// update suspension that holds the parent surface's lock until the suspender is disposed.
    /// </summary>
    public abstract class DataSeries3D : BindableObject, IDataSeries3D
    {
        private readonly object _syncRoot = new object();
        private string _seriesName;
        private bool _isDirty = true;

        public event EventHandler<DataSeriesChangedEventArgs> DataSeriesChanged;

        public string SeriesName
        {
            get { return _seriesName; }
            set
            {
                _seriesName = value;
                OnPropertyChanged("SeriesName");
            }
        }

        public ISciChart3DSurface ParentSurface { get; set; }

        /// <summary>
        /// The lock that guards the values of this series.
        /// </summary>
        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        public abstract IRange XRange { get; protected set; }

        public abstract IRange YRange { get; protected set; }

        public abstract IRange ZRange { get; protected set; }

        public virtual bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        public bool IsSuspended
        {
            get { return UpdateSuspender.GetIsSuspended(this); }
        }

        /// <summary>
        /// While suspended, changes raise no <see cref="DataSeriesChanged"/>; one change is raised
        /// when the suspender is disposed. With a parent surface, its lock is held until then.
        /// </summary>
        public IUpdateSuspender SuspendUpdates()
        {
            var surface = ParentSurface;
            if (surface != null)
            {
                Monitor.Enter(surface.SyncRoot);
                return CreateUpdateSuspender(surface);
            }
            return new UpdateSuspender(this);
        }

        public void ResumeUpdates(IUpdateSuspender suspender)
        {
            if (suspender.ResumeTargetOnDispose)
            {
                MarkIsDirtyOnResumeUpdates(suspender);
                OnDataSeriesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.None);
            }
            if (suspender.Tag != null)
            {
                Monitor.Exit(suspender.Tag);
            }
        }

        public void DecrementSuspend()
        {
        }

        /// <summary>
        /// The suspender for a series on a surface; its tag is the surface lock taken by
        /// <see cref="SuspendUpdates"/>.
        /// </summary>
        protected virtual UpdateSuspender CreateUpdateSuspender(ISciChart3DSurface ps)
        {
            return new UpdateSuspender(this, ps.SyncRoot);
        }

        protected virtual void MarkIsDirtyOnResumeUpdates(IUpdateSuspender suspender)
        {
            IsDirty = true;
        }

        /// <summary>
        /// Raises <see cref="DataSeriesChanged"/>, unless updates are suspended.
        /// </summary>
        public virtual void OnDataSeriesChanged(DataSeriesUpdate dsUpdate, DataSeriesAction dataSeriesAction)
        {
            if (IsSuspended)
            {
                return;
            }

            var handler = DataSeriesChanged;
            if (handler != null)
            {
                handler(this, new DataSeriesChangedEventArgs(dsUpdate, dataSeriesAction, 0, 0));
            }
        }

        public abstract TPointSeries ToPointSeries<TPointSeries>() where TPointSeries : IPointSeries3D;

        public abstract void Clear();

        public virtual DataBoundingBox GetBounds()
        {
            return new DataBoundingBox(XRange, YRange, ZRange);
        }

        /// <summary>
        /// The smallest to the largest of the values, NaN left out; undefined when there are none.
        /// </summary>
        protected static IRange GetRange<T>(IEnumerable<T> values) where T : IComparable
        {
            var math = GenericMathExt<T>.Math;
            var hasValues = false;
            T min = default(T), max = default(T);
            foreach (var value in values)
            {
                if (math.IsNaN(value))
                {
                    continue;
                }
                min = hasValues ? math.Min(min, value) : value;
                max = hasValues ? math.Max(max, value) : value;
                hasValues = true;
            }
            return hasValues ? RangeFactory.NewRange(min, max) : DoubleRange.UndefinedRange;
        }
    }

    /// <summary>
    /// The extent of a series' data on the three axes.
    /// </summary>
    public class DataBoundingBox
    {
        public DataBoundingBox(IRange xRange, IRange yRange, IRange zRange)
        {
            XRange = xRange;
            YRange = yRange;
            ZRange = zRange;
        }

        public IRange XRange { get; }

        public IRange YRange { get; }

        public IRange ZRange { get; }
    }
}
