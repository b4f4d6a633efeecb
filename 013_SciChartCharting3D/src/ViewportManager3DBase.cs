/*
 * Serves as the shared base for 3D viewport managers. It holds an attached 3D surface and that
 * surface's service container, forwards invalidate and zoom-extents requests to the surface
 * through the dispatcher, and works out axis ranges. Attaching must come first, because every
 * forwarding call does nothing while detached. Each per-axis range request returns the axis's
 * current visible range while updates are suspended, and otherwise defers to an abstract hook that
 * a subclass supplies. Invalidation can also be sent as messages published on the event
 * aggregator.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Utility;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Primitives;
using SciChart.Core.Framework;
using SciChart.Core.Messaging;
using SciChart.Core.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting3D
{
    public abstract class ViewportManager3DBase : IViewportManager3D
    {
        /// <summary>
        /// Set on attach and cleared on detach; the forwarding methods check IsAttached before
        /// dereferencing it, so a detached manager never touches a stale surface.
        /// </summary>
        private ISciChart3DSurface _scs;

        #region IViewportManager3D Members
        public IServiceContainer Services { get; set; }

        public bool IsAttached { get; private set; }

        /// <summary>
        /// Services is copied from the surface here, so the dispatcher and event aggregator lookups
        /// below only work after this call.
        /// </summary>
        public virtual void AttachSciChartSurface(ISciChart3DSurface scs)
        {
            _scs = scs;
            Services = scs.Services;
            IsAttached = true;
        }

        public virtual void DetachSciChartSurface()
        {
            _scs = null;
            Services = null;
            IsAttached = false;
        }

        public bool IsSuspended
        {
            // Suspension state lives in UpdateSuspender, keyed on this instance, rather than in a
            // field of this class.
            get { return UpdateSuspender.GetIsSuspended(this); }
        }

        public IUpdateSuspender SuspendUpdates()
        {
            return new UpdateSuspender(this);
        }

        public void ResumeUpdates(IUpdateSuspender suspender)
        {
        }

        public void DecrementSuspend()
        {
        }

        public void InvalidateElement()
        {
            if (IsAttached) SafeInvoke(() => _scs.InvalidateElement());
        }

        /// <summary>
        /// Hands the action to the dispatcher facade at normal priority via BeginInvokeIfRequired.
        /// Services must be non-null here, which each caller ensures by checking IsAttached first.
        /// </summary>
        private void SafeInvoke(Action action)
        {
            Services.GetService<IDispatcherFacade>().BeginInvokeIfRequired(action, DispatchPriority.Normal);
        }

        public void ZoomExtents()
        {
            if (IsAttached) SafeInvoke(() => _scs.ZoomExtents());
        }

        public void AnimateZoomExtents(TimeSpan duration)
        {
            if (IsAttached) SafeInvoke(() => _scs.AnimateZoomExtents(duration));
        }

        public void ZoomExtentsX()
        {
            if (IsAttached) SafeInvoke(() => _scs.ZoomExtentsX());
        }

        public void AnimateZoomExtentsX(TimeSpan duration)
        {
            if (IsAttached) SafeInvoke(() => _scs.AnimateZoomExtentsX(duration));
        }

        public void ZoomExtentsY()
        {
            if (IsAttached) SafeInvoke(() => _scs.ZoomExtentsY());
        }

        public void AnimateZoomExtentsY(TimeSpan duration)
        {
            if (IsAttached) SafeInvoke(() => _scs.AnimateZoomExtentsY(duration));
        }

        public void ZoomExtentsZ()
        {
            if (IsAttached) SafeInvoke(() => _scs.ZoomExtentsZ());
        }

        public void AnimateZoomExtentsZ(TimeSpan duration)
        {
            if (IsAttached) SafeInvoke(() => _scs.AnimateZoomExtentsZ(duration));
        }

        /// <summary>
        /// For AutoRange Always or Once, the axis's maximum range is returned if it is non-null and
        /// defined. Otherwise, for example with Never or an undefined maximum range, the current
        /// VisibleRange is returned.
        /// </summary>
        public virtual IRange CalculateAutoRange(IAxis3D axis)
        {
            if (axis.AutoRange == AutoRange.Always || axis.AutoRange == AutoRange.Once)
            {
                var cachedRange = axis.GetMaximumRange();
                if (cachedRange != null && cachedRange.IsDefined)
                    return cachedRange;
            }

            return axis.VisibleRange;
        }

        public IRange CalculateNewXAxisRange(IAxis3D xAxis)
        {
            // While updates are suspended the axis keeps its visible range, so the subclass hook
            // only runs when updates are live.
            return IsSuspended ? xAxis.VisibleRange : OnCalculateNewXRange(xAxis);
        }

        protected abstract IRange OnCalculateNewXRange(IAxis3D xAxis);

        public IRange CalculateNewYAxisRange(IAxis3D yAxis, RenderPassInfo3D renderPassInfo)
        {
            return IsSuspended ? yAxis.VisibleRange : OnCalculateNewYRange(yAxis, renderPassInfo);
        }

        protected abstract IRange OnCalculateNewYRange(IAxis3D yAxis, RenderPassInfo3D renderPassInfo);

        public IRange CalculateNewZAxisRange(IAxis3D zAxis, RenderPassInfo3D renderPassInfo)
        {
            return IsSuspended ? zAxis.VisibleRange : OnCalculateNewZRange(zAxis, renderPassInfo);
        }

        protected abstract IRange OnCalculateNewZRange(IAxis3D zAxis, RenderPassInfo3D renderPassInfo);

        public virtual void OnVisibleRangeChanged(IAxis3D axis)
        {
           
        }

        public virtual void OnParentSurfaceRendered(ISciChart3DSurface sciChartSurface)
        {
        }

        public void InvalidateParentSurface(RangeMode rangeMode)
        {
            // When detached nothing is published. When attached, None publishes a plain invalidate
            // message, ZoomToFit a zoom-extents message, and ZoomToFitY a zoom-extents message
            // built with true; any other mode publishes nothing.
            if (IsAttached)
            {
                IEventAggregator messenger = Services.GetService<IEventAggregator>();

                //Invalidate the parent surface
                switch (rangeMode)
                {
                    case RangeMode.None:
                        messenger.Publish(new InvalidateSciChartMessage(this));
                        break;
                    case RangeMode.ZoomToFit:
                        messenger.Publish(new ZoomExtentsMessage(this));
                        break;
                    case RangeMode.ZoomToFitY:
                        messenger.Publish(new ZoomExtentsMessage(this, true));
                        break;
                }
            }
        }

        /// <summary>
        /// Lets subclasses request a plain redraw message without choosing a range mode; like the
        /// public variant, it is skipped while detached.
        /// </summary>
        protected void OnInvalidateParentSurface()
        {
            if (IsAttached)
            {
                IEventAggregator messenger = Services.GetService<IEventAggregator>();
                messenger.Publish(new InvalidateSciChartMessage(this));
            }
        }
        #endregion
    }
}
