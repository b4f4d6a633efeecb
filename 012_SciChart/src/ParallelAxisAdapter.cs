/*
 * Builds one vertical axis per data item of a parallel-coordinates chart and keeps it placed over
 * that item's column. The constructor creates a date or numeric axis at once. Attach adds it,
 * hidden, to a surface's Y axes and subscribes to Rendered. After each render, OnSurfaceRendered
 * uses the surface's first X and Y axis calculators to move, size and show it. Detach, or a second
 * Attach, unsubscribes and removes the axis.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Framework;

internal class ParallelAxisAdapter<TItem, TValue> : IParallelCoordinateAxisWrapper where TValue : IComparable<TValue>
{
    private readonly IParallelCoordinateDataItem<TItem, TValue> dataItem;
    /// <summary>
    /// Column position: it is passed to the first X axis calculator as a data value, so axis 2 sits
    /// where x = 2 is drawn.
    /// </summary>
    private readonly int axisIndex;
    private AxisBase axis;
    /// <summary>
    /// Null until Attach and again after Detach; the render handler returns early while it is null.
    /// </summary>
    private ISciChartSurface surface;

    public ParallelAxisAdapter(IParallelCoordinateDataItem<TItem, TValue> dataItem, int axisIndex)
    {
        this.dataItem = dataItem;
        this.axisIndex = axisIndex;
        this.CreateAxis();
    }

    private void CreateAxis()
    {
        // DateTime values get a date axis; every other TValue gets a numeric axis.
        if (typeof (TValue) == typeof (DateTime))
            this.axis = (AxisBase) new ParallelDateTimeAxis();
        else
            this.axis = (AxisBase) new ParallelNumericAxis();
        // A new GUID per instance keeps ids distinct when several adapters share one surface.
        this.axis.Id = Guid.NewGuid().ToString();
        this.axis.IsCenterAxis = true;
        this.axis.Style = this.dataItem.AxisStyle;
        // Both zoom modifiers skip this axis, so panning or zooming leaves its range to the data
        // item.
        this.axis.SetValue(ZoomPanModifier.IncludeAxisProperty, false);
        this.axis.SetValue(RelativeZoomModifierBase.IncludeAxisProperty, false);
    }

    public void Attach(ISciChartSurface surface)
    {
        // Unhooking the previous surface first prevents a double subscription and leaves no copy
        // of the axis in the old collection.
        if (this.surface != null)
            this.DetachFrom(this.surface);
        this.surface = surface;
        ((ISciChartSurfaceBase) this.surface).Rendered += new EventHandler<EventArgs>(this.OnSurfaceRendered);
        this.axis.VisibleRange = this.dataItem.Range;
        ILabelProvider labelProvider = this.dataItem.LabelProvider;
        // Providers are replaced only when the data item supplies one; otherwise the axis keeps
        // its own.
        if (labelProvider != null)
            this.axis.LabelProvider = labelProvider;
        ITickProvider tickProvider = this.dataItem.TickProvider;
        if (tickProvider != null)
            this.axis.TickProvider = tickProvider;
        IParallelAxis parallelAxis = this.axis as IParallelAxis;
        if (parallelAxis != null)
        {
            parallelAxis.AxisIndex = this.axisIndex;
            parallelAxis.AxisLabel = this.dataItem.Title;
        }
        // Hidden until the first Rendered event has given it a position and height.
        this.axis.Visibility = Visibility.Hidden;
        this.surface.YAxes.Add(this.axis);
    }

    public void Detach()
    {
        if (this.surface != null)
            this.DetachFrom(this.surface);
        this.surface = (ISciChartSurface) null;
    }

    private void DetachFrom(ISciChartSurface oldSurface)
    {
        if (oldSurface == null)
            return;
        this.surface.YAxes.Remove(this.axis);
        ((ISciChartSurfaceBase) oldSurface).Rendered -= new EventHandler<EventArgs>(this.OnSurfaceRendered);
    }

    private void OnSurfaceRendered(object sender, EventArgs e)
    {
        if (this.surface == null)
            return;
        // Calculators can be null before a layout pass; the axis then stays hidden until a later
        // render.
        ICoordinateCalculator<double> xCalculator = this.surface.XAxes[0].GetCurrentCoordinateCalculator();
        ICoordinateCalculator<double> yCalculator = this.surface.YAxes[0].GetCurrentCoordinateCalculator();
        if (xCalculator == null || yCalculator == null)
            return;
        using (IUpdateSuspender updateSuspender = this.surface.SuspendUpdates())
        {
            double left = xCalculator.GetCoordinate((double) this.axisIndex);
            // The first Y axis is read as a 0 to 1 scale: if 1.0 maps to 20 px and 0.0 to 320 px,
            // the axis gets top 20 and height 300.
            double top = yCalculator.GetCoordinate(1.0);
            double bottom = yCalculator.GetCoordinate(0.0);
            Canvas.SetLeft((UIElement) this.axis, left);
            Canvas.SetTop((UIElement) this.axis, top);
            this.axis.Height = bottom - top;
            // Reapplied on every render, so any range change made in between is reset.
            this.axis.VisibleRange = this.dataItem.Range;
            this.axis.Visibility = Visibility.Visible;
        }
    }
}
