using SciChart.Charting.Services;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting.ViewportManagers
{
    /// <summary>
    /// The base of the viewport managers. An axis with AutoRange.Once is fitted to its data while
    /// it still has no range of its own; every other decision is the derived manager's.
    /// </summary>
    public abstract class ViewportManagerBase : IViewportManager
    {
        private ISciChartSurface _parentSurface;

        public IServiceContainer Services { get; set; }

        public bool IsAttached { get; private set; }

        protected ISciChartSurface ParentSurface
        {
            get { return _parentSurface; }
        }

        public virtual void AttachSciChartSurface(ISciChartSurface scs)
        {
            _parentSurface = scs;
            Services = scs.Services;
            IsAttached = true;
        }

        public virtual void DetachSciChartSurface()
        {
            _parentSurface = null;
            Services = null;
            IsAttached = false;
        }

        public bool IsSuspended
        {
            get { return UpdateSuspender.GetIsSuspended(this); }
        }

        public IUpdateSuspender SuspendUpdates()
        {
            return new UpdateSuspender(this);
        }

        public void ResumeUpdates(IUpdateSuspender suspender)
        {
            if (suspender.ResumeTargetOnDispose)
            {
                InvalidateElement();
            }
        }

        /// <summary>
        /// Redraws the surface, unless the manager's updates are suspended: a change of its
        /// settings gives the axes new ranges on the next frame.
        /// </summary>
        public void InvalidateElement()
        {
            if (!IsSuspended)
            {
                ParentSurface?.InvalidateElement();
            }
        }

        public void DecrementSuspend()
        {
        }

        /// <summary>
        /// The full extent of the axis' data when it auto-ranges (Always or Once); otherwise, or
        /// with no data, its current visible range.
        /// </summary>
        public virtual IRange CalculateAutoRange(IAxis axis)
        {
            if (axis.AutoRange == AutoRange.Always || axis.AutoRange == AutoRange.Once)
            {
                var maximumRange = axis.GetMaximumRange();
                if (maximumRange != null && maximumRange.IsDefined)
                {
                    return maximumRange;
                }
            }

            return axis.VisibleRange;
        }

        /// <summary>
        /// The X range for this frame. While suspended the current range stays.
        /// </summary>
        public IRange CalculateNewXAxisRange(IAxis xAxis)
        {
            if (IsSuspended)
            {
                return xAxis.VisibleRange;
            }
            if (NeedsFirstRange(xAxis))
            {
                return CalculateAutoRange(xAxis);
            }
            return OnCalculateNewXRange(xAxis);
        }

        /// <summary>
        /// The Y range for this frame, from the data of the pass. While suspended the current range
        /// stays.
        /// </summary>
        public IRange CalculateNewYAxisRange(IAxis yAxis, RenderPassInfo renderPassInfo)
        {
            if (IsSuspended)
            {
                return yAxis.VisibleRange;
            }
            if (NeedsFirstRange(yAxis))
            {
                return yAxis.CalculateYRange(renderPassInfo);
            }
            return OnCalculateNewYRange(yAxis, renderPassInfo);
        }

        protected abstract IRange OnCalculateNewXRange(IAxis xAxis);

        protected abstract IRange OnCalculateNewYRange(IAxis yAxis, RenderPassInfo renderPassInfo);

        public virtual void OnVisibleRangeChanged(IAxis axis)
        {
        }

        public virtual void OnParentSurfaceRendered(ISciChartSurface sciChartSurface)
        {
        }

        private static bool NeedsFirstRange(IAxis axis)
        {
            return axis.AutoRange == AutoRange.Once && (!axis.HasValidVisibleRange || axis.HasDefaultVisibleRange);
        }
    }
}
