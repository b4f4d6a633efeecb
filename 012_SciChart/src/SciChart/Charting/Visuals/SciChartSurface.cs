/*
 * Keeps the chart surface's axes, renderable series and data series wired to it as their
 * collections change. Axis handlers detach removed axes and attach added ones, with the X or Y
 * flag taken from the collection that raised the change. They then forward the change to
 * annotations, the chart modifier and the zoom history manager, and invalidate the surface.
 * Attaching or detaching a renderable series hooks its selection event, registers it with the
 * render surface and adds it to, or removes it from, the stacked column, box plot and mountain
 * wrappers, which are created on first use and dropped once empty. View models in SeriesSource are
 * mapped into RenderableSeries at matching positions.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using SciChart.Charting.HistoryManagers;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals
{
    public partial class SciChartSurface : SciChartSurfaceBase, ISciChartSurface
    {
        /// <summary>
        /// The sender is recorded in DataSeriesSet before the pipeline action is queued. A sender
        /// that is not an IDataSeries is not tracked, but its change is still queued.
        /// </summary>
        private void OnDataSeriesChanged(object sender, DataSeriesChangedEventArgs e)
        {
            TrackDataSeries(sender as IDataSeries);
            this.QueuePipelineAction(sender, e);
        }

        private void TrackDataSeries(IDataSeries dataSeries)
        {
            if (dataSeries == null)
            {
                return;
            }
            // Locks on the set object itself, so any other code that locks the same set cannot run
            // at the same time as this add.
            lock (this.DataSeriesSet)
            {
                this.DataSeriesSet.Add(dataSeries);
            }
        }

        /// <summary>
        /// Removed axes are detached before added ones are attached, so an axis that is both
        /// removed and re-added in one change ends up attached. Every added axis is forced to be a
        /// Y axis.
        /// </summary>
        private void OnYAxesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var oldItems = e.OldItems;
            if (oldItems != null)
            {
                foreach (var axis in e.OldItems)
                {
                    this.DetachAxis((IAxis) axis);
                }
            }
            if (e.NewItems != null)
            {
                foreach (var axis in e.NewItems)
                {
                    this.AttachAxis((IAxis) axis, false);
                }
            }
            // A Reset lists no removed items, so the handler rebuilds state instead. It detaches
            // every Y axis found in the six axis areas, then reattaches each axis still in YAxes.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.SetAllAxisAreas(false);
                this.YAxes.ForEachDo(ReattachYAxis);
            }
            if (this.Annotations != null)
            {
                this.Annotations.OnYAxesCollectionChanged(sender, e);
            }
            if (this.ChartModifier != null)
            {
                this.ChartModifier.OnYAxesCollectionChanged(sender, e);
            }
            // Only a ZoomHistoryManager instance is notified; a null value or any other
            // implementation of the property is skipped.
            var zoomHistoryManager = this.ZoomHistoryManager as ZoomHistoryManager;
            if (zoomHistoryManager != null)
            {
                zoomHistoryManager.OnYAxesCollectionChanged(e);
            }
            this.InvalidateElement();
        }

        /// <summary>
        /// Mirror of OnYAxesChanged, except that every added axis is flagged as an X axis and a
        /// Reset only touches X axes.
        /// </summary>
        private void OnXAxesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var oldItems = e.OldItems;
            if (oldItems != null)
            {
                foreach (var axis in e.OldItems)
                {
                    this.DetachAxis((IAxis) axis);
                }
            }
            if (e.NewItems != null)
            {
                foreach (var axis in e.NewItems)
                {
                    this.AttachAxis((IAxis) axis, true);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.SetAllAxisAreas(true);
                this.XAxes.ForEachDo(ReattachXAxis);
            }
            if (this.Annotations != null)
            {
                this.Annotations.OnXAxesCollectionChanged(sender, e);
            }
            if (this.ChartModifier != null)
            {
                this.ChartModifier.OnXAxesCollectionChanged(sender, e);
            }
            var zoomHistoryManager = this.ZoomHistoryManager as ZoomHistoryManager;
            if (zoomHistoryManager != null)
            {
                zoomHistoryManager.OnXAxesCollectionChanged(e);
            }
            this.InvalidateElement();
        }

        /// <summary>
        /// Scans all six axis areas because a Reset does not say which area held the old axes. Axes
        /// of the other orientation are left attached.
        /// </summary>
        private void SetAllAxisAreas(bool isXAxis)
        {
            UpdateAxisArea(AxisAreaRight, isXAxis);
            UpdateAxisArea(AxisAreaLeft, isXAxis);
            UpdateAxisArea(AxisAreaTop, isXAxis);
            UpdateAxisArea(AxisAreaBottom, isXAxis);
            UpdateAxisArea(CenterXAxisArea, isXAxis);
            UpdateAxisArea(CenterYAxisArea, isXAxis);
        }

        private void UpdateAxisArea(AxisArea axisArea, bool isXAxis)
        {
            if (axisArea != null)
            {
                // The matching axes are copied into a list first, so the selection is fixed before
                // any axis is detached while the area's Items are read.
                var forDetaching = axisArea.Items.Cast<IAxis>().Where(axis => axis.IsXAxis == isXAxis).ToList();
                forDetaching.ForEachDo(axis => DetachAxis(@axis));
            }
        }

        /// <summary>
        /// Clears the axis's link to the surface and its services. Only AxisBase instances receive
        /// OnDetached; the event hooks are removed last.
        /// </summary>
        private void DetachAxis(IAxis axis)
        {
            axis.ParentSurface = null;
            axis.Services = null;
            var axisBase = axis as AxisBase;
            if (axisBase != null)
            {
                axisBase.OnDetached();
            }
            RemoveEvents(axis);
        }

        /// <summary>
        /// The X or Y flag comes from the collection the axis was added to and overrides any value
        /// the axis already had. For example, an axis moved into YAxes gets IsXAxis false.
        /// </summary>
        private void AttachAxis(IAxis axis, bool isXAxis)
        {
            axis.ParentSurface = this;
            axis.IsXAxis = isXAxis;
            var axisBase = axis as AxisBase;
            if (axisBase != null)
            {
                axisBase.OnAttached();
            }
            AddEvents(axis);
        }

        /// <summary>
        /// A Reset empties SeriesBuffer before the old and new items are handled. Removed series go
        /// to OnRenderableSeriesRemoved, while added series are only appended to the buffer here.
        /// </summary>
        private void OnRenderableSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.SeriesBuffer.Clear();
            }
            if (e.OldItems != null)
            {
                e.OldItems.Cast<IRenderableSeries>().ForEachDo(this.OnRenderableSeriesRemoved);
            }
            if (e.NewItems != null)
            {
                e.NewItems.Cast<IRenderableSeries>().ForEachDo(this.SeriesBuffer.Add);
            }
            if (this.ChartModifier != null)
            {
                this.ChartModifier.OnRenderableSeriesCollectionChanged(sender, e);
            }
        }

        /// <summary>
        /// The selection hook and the render-surface removal happen only while a render surface
        /// exists. Data-series detaching, deselection and wrapper cleanup happen in every case.
        /// </summary>
        private void DetachRenderableSeries(IRenderableSeries renderableSeries)
        {
            IRenderSurface2D renderSurface = this.renderSurface;
            if (renderSurface != null)
            {
                renderableSeries.SelectionChanged -= this.OnRenderableSeriesSelectionChanged;
                renderSurface.RemoveSeries(renderableSeries as System.Windows.FrameworkElement);
            }
            if (renderableSeries.DataSeries != null)
            {
                DetachDataSeries(renderableSeries.DataSeries, renderableSeries);
            }
            if (this.SelectedRenderableSeries.Contains(renderableSeries))
            {
                this.SelectedRenderableSeries.Remove(renderableSeries);
            }
            if (this.StackedColumnsWrapper != null)
            {
                IStackedColumnRenderableSeries stackedColumn = renderableSeries as IStackedColumnRenderableSeries;
                if (stackedColumn != null)
                {
                    // When the last stacked series leaves a wrapper, the wrapper is set to null,
                    // and the next stacked series creates a fresh one. For example, with two
                    // stacked columns, removing both brings the count from 1 to 0 and drops the
                    // wrapper.
                    this.StackedColumnsWrapper.RemoveSeries(stackedColumn);
                    if (this.StackedColumnsWrapper.StackedSeriesCount == 0)
                    {
                        this.StackedColumnsWrapper = null;
                    }
                }
            }
            if (this.StackedBoxPlotWrapper != null)
            {
                IStackedBoxPlotRenderableSeries stackedBoxPlot = renderableSeries as IStackedBoxPlotRenderableSeries;
                if (stackedBoxPlot != null)
                {
                    this.StackedBoxPlotWrapper.RemoveSeries(stackedBoxPlot);
                    if (this.StackedBoxPlotWrapper.StackedSeriesCount == 0)
                    {
                        this.StackedBoxPlotWrapper = null;
                    }
                }
            }
            if (this.StackedMountainsWrapper != null)
            {
                IStackedMountainRenderableSeries stackedMountain = renderableSeries as IStackedMountainRenderableSeries;
                if (stackedMountain != null)
                {
                    this.StackedMountainsWrapper.RemoveSeries(stackedMountain);
                    if (this.StackedMountainsWrapper.StackedSeriesCount == 0)
                    {
                        this.StackedMountainsWrapper = null;
                    }
                }
            }
            // OnDetached runs before Services is cleared, so the series can still reach its
            // services while it detaches.
            renderableSeries.OnDetached();
            renderableSeries.Services = null;
            this.InvalidateElement();
        }

        /// <summary>
        /// Services is assigned first, so they are already in place when the render surface adds
        /// the series and when OnAttached runs.
        /// </summary>
        private void AttachRenderableSeries(IRenderableSeries renderableSeries)
        {
            IServiceContainer childServices = this.Services;
            renderableSeries.Services = childServices;
            IRenderSurface2D renderSurface = this.renderSurface;
            if (renderSurface != null)
            {
                this.renderSurface.AddSeries(renderableSeries as System.Windows.FrameworkElement);
                // Removing the handler before adding it keeps exactly one subscription, even if
                // the same series is attached more than once.
                renderableSeries.SelectionChanged -= this.OnRenderableSeriesSelectionChanged;
                renderableSeries.SelectionChanged += this.OnRenderableSeriesSelectionChanged;
                // A series that was already selected before it was attached is recorded in
                // SelectedRenderableSeries, without adding a duplicate.
                if (renderableSeries.IsSelected && !this.SelectedRenderableSeries.Contains(renderableSeries))
                {
                    this.SelectedRenderableSeries.Add(renderableSeries);
                }
            }
            if (renderableSeries.DataSeries != null)
            {
                AttachDataSeries(renderableSeries.DataSeries);
            }
            // The three stacked checks are independent, so a series that implements more than one
            // stacked interface joins each matching wrapper.
            IStackedColumnRenderableSeries stackedColumn = renderableSeries as IStackedColumnRenderableSeries;
            if (stackedColumn != null)
            {
                if (this.StackedColumnsWrapper == null)
                {
                    this.StackedColumnsWrapper = new ColumnSeriesWrapper();
                }
                this.StackedColumnsWrapper.AddSeries(stackedColumn);
            }
            IStackedBoxPlotRenderableSeries stackedBoxPlot = renderableSeries as IStackedBoxPlotRenderableSeries;
            if (stackedBoxPlot != null)
            {
                if (this.StackedBoxPlotWrapper == null)
                {
                    this.StackedBoxPlotWrapper = new StackedBoxPlotRenderer();
                }
                this.StackedBoxPlotWrapper.AddSeries(stackedBoxPlot);
            }
            IStackedMountainRenderableSeries stackedMountain = renderableSeries as IStackedMountainRenderableSeries;
            if (stackedMountain != null)
            {
                if (this.StackedMountainsWrapper == null)
                {
                    this.StackedMountainsWrapper = new StackedSeriesWrapper();
                }
                this.StackedMountainsWrapper.AddSeries(stackedMountain);
            }
            renderableSeries.OnAttached();
            this.InvalidateElement();
        }
        /// <summary>
        /// Stops listening to the view model, then removes its RenderSeries from RenderableSeries
        /// only when that series is present.
        /// </summary>
        private void RemoveSeriesViewModel(IChartSeriesViewModel viewModel)
        {
            viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            var vm = viewModel.RenderSeries;
            if (null != vm)
            {
                if (this.RenderableSeries.Contains(viewModel.RenderSeries))
                {
                    this.RenderableSeries.Remove(viewModel.RenderSeries);
                }
            }
        }
        private void OnSeriesSourceChanged(IChartSeriesViewModel viewModel)
        {
            ArgumentGuard.NotNull(viewModel, "viewModel");

            // The index is read before the renderable series is inserted, so the series lands at
            // the same position as its view model in SeriesSource. When the view model is not yet
            // in SeriesSource or the index is past the end of RenderableSeries, the series is appended.
            int idx = this.SeriesSource.IndexOf(viewModel);
            // Unsubscribing first keeps a single PropertyChanged handler when the same view model
            // is processed again.
            viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            viewModel.PropertyChanged += OnViewModelPropertyChanged;
            var rs = viewModel.RenderSeries;
            if (null != rs)
            {
                if (!this.RenderableSeries.Contains(viewModel.RenderSeries))
                {
                    // Example: the view model is at index 2 of SeriesSource but RenderableSeries
                    // holds 1 item, so 2 > 1 and the series is inserted at index 1, the end of the
                    // list.
                    if (idx < 0 || idx > this.RenderableSeries.Count)
                    {
                        idx = this.RenderableSeries.Count;
                    }
                    this.RenderableSeries.Insert(idx, viewModel.RenderSeries);
                }
                // The view model's DataSeries is copied onto the render series on every call, even
                // when the series was already in RenderableSeries.
                viewModel.RenderSeries.DataSeries = viewModel.DataSeries;

            }
        }

        /// <summary>
        /// Keeps SelectedRenderableSeries in step with a series' IsSelected flag: a selected series
        /// is added and a deselected one is removed. Senders that are not IRenderableSeries are
        /// ignored.
        /// </summary>
        private void OnRenderableSeriesSelectionChanged(object sender, EventArgs e)
        {
            IRenderableSeries series = sender as IRenderableSeries;
            if (series != null)
            {
                if (series.IsSelected)
                {
                    this.SelectedRenderableSeries.Add(series);
                    return;
                }
                this.SelectedRenderableSeries.Remove(series);
            }
        }
    }
}
