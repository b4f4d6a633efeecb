/*
 * Static change callbacks for the RenderableSeries, DrawSeriesAboveAxis, ChartModifiers and
 * RadarAxes properties. Each collection callback unwires the old collection by detaching its items
 * and dropping its CollectionChanged handler. It then wires the new one by subscribing and
 * attaching each item, so later Add or Remove calls flow through RadarAxisSeriesChanged,
 * ChartModifiersChanged and RadarAxesChanged. Series, axis and z-order changes end by invalidating
 * the surface so it redraws.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core;
using SciChart.Core.Framework;

namespace SciChart.Charting.Visuals
{
    // Dependency Property Change Functions and supporting functions to process them.
    partial class SciChartRadarSurface
    {
        private static void OnRenderableSeriesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sciChartSurface = (SciChartRadarSurface)d;
            // The as-cast means only a RadarRenderableSeriesSourceCollection gets its
            // ParentSurface linked or cleared; other collections skip straight to the item
            // handling below.
            var oldValue = e.OldValue as RadarRenderableSeriesSourceCollection;
            if (oldValue != null)
            {
                oldValue.ParentSurface = null;
            }

            var newValue = e.NewValue as RadarRenderableSeriesSourceCollection;
            if (newValue != null)
            {
                newValue.ParentSurface = sciChartSurface;
            }

            var oldItems = e.OldValue as ObservableCollection<IRadarPolygonRenderableSeries>;
            if (oldItems != null)
            {
                foreach (var modifier in oldItems)
                {
                    // Each old series is fully unlinked: its selection handler, Services and
                    // ParentSurface are cleared and it is dropped from SelectedRenderableSeries;
                    // continue skips only the render-surface removal.
                    modifier.SelectionChanged -= sciChartSurface.OnRenderableSeriesIsSelectedChanged;
                    modifier.Services = null;
                    modifier.ParentSurface = null;

                    if (sciChartSurface.SelectedRenderableSeries.Contains(modifier))
                        sciChartSurface.SelectedRenderableSeries.Remove(modifier);

                    var renderSurface = sciChartSurface._renderSurface;
                    if (renderSurface == null) { continue; }

                    renderSurface.RemoveSeries(modifier as FrameworkElement);
                }

                // Unsubscribing stops later edits to the discarded collection from touching this
                // surface.
                oldItems.CollectionChanged -= sciChartSurface.RadarAxisSeriesChanged;
            }

            var newItems = e.NewValue as ObservableCollection<IRadarPolygonRenderableSeries>;
            if (newItems != null)
            {
                newItems.CollectionChanged += sciChartSurface.RadarAxisSeriesChanged;

                foreach (var modifier in newItems)
                {
                    modifier.ParentSurface = sciChartSurface;
                    // Removing before the add below leaves exactly one selection handler per
                    // series, even if it was already subscribed.
                    modifier.SelectionChanged -= sciChartSurface.OnRenderableSeriesIsSelectedChanged;
                    // A series that arrives already selected is recorded here, since no
                    // SelectionChanged event will report it; the Contains check prevents
                    // duplicates.
                    if (modifier.IsSelected)
                    {
                        if (!sciChartSurface.SelectedRenderableSeries.Contains(modifier))
                            sciChartSurface.SelectedRenderableSeries.Add(modifier);
                    }

                    modifier.Services = sciChartSurface.Services;
                    modifier.SelectionChanged += sciChartSurface.OnRenderableSeriesIsSelectedChanged;

                    var renderSurface = sciChartSurface._renderSurface;
                    // With no render surface yet, the series are added later when
                    // OnRenderSurfaceDependencyPropertyChanged passes all RenderableSeries to the
                    // new surface.
                    if (renderSurface == null) { continue; }

                    renderSurface.AddSeries(modifier as FrameworkElement);
                }
            }

            OnInvalidateSciChartSurface(d, e);
        }

        private static void OnDrawSeriesAboveAxisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // AxisArea and _seriesHost are assigned in OnApplyTemplate, so this relies on the
            // template having been applied.
            var sciChartSurface = (SciChartRadarSurface)d;
            var val = (bool)e.NewValue;
            // The higher z-index is drawn on top: when true the series host is at 0 and the axes
            // at -1, so series are drawn above the axes.
            Panel.SetZIndex(sciChartSurface.AxisArea, val ? -1 : 0);
            Panel.SetZIndex(sciChartSurface._seriesHost, val ? 0 : -1);

            OnInvalidateSciChartSurface(d, e);
        }

        private static void OnChartModifiersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sciChartSurface = (SciChartRadarSurface)d;

            var oldItems = e.OldValue as ObservableCollection<IRadarChartModifier>;
            if (oldItems != null)
            {
                foreach (var chartModifier in oldItems)
                {
                    // DetachChartModifier clears ParentSurface and Services, removes the modifier
                    // from RootGrid if it is a child there, then calls OnDetached.
                    sciChartSurface.DetachChartModifier(chartModifier);
                }
                oldItems.CollectionChanged -= sciChartSurface.ChartModifiersChanged;
            }

            var newItems = e.NewValue as ObservableCollection<IRadarChartModifier>;
            // A null collection leaves the surface with no modifiers attached.
            if (newItems == null) { return; }

            newItems.CollectionChanged += sciChartSurface.ChartModifiersChanged;

            foreach (var chartModifier in newItems)
            {
                // AttachChartModifier adds a parentless modifier element to RootGrid collapsed,
                // then calls OnAttached.
                sciChartSurface.AttachChartModifier(chartModifier);
            }
        }

        private static void OnRadarAxesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sciChartSurface = (SciChartRadarSurface)d;

            var oldItems = e.OldValue as ObservableCollection<RadarAxis>;
            if (oldItems != null)
            {
                foreach (var item in oldItems)
                {
                    // DetachAxis removes the axis and its title from AxisArea and clears its
                    // Services and ParentSurface.
                    sciChartSurface.DetachAxis(item);
                }
                oldItems.CollectionChanged -= sciChartSurface.RadarAxesChanged;
            }

            var newItems = e.NewValue as ObservableCollection<RadarAxis>;
            if (newItems == null) { return; }

            newItems.CollectionChanged += sciChartSurface.RadarAxesChanged;

            foreach (var item in newItems)
            {
                // AttachAxis marks the axis as not an X axis and reinserts it and its title at the
                // front of AxisArea; before the template exists, OnApplyTemplate attaches the axes
                // again.
                sciChartSurface.AttachAxis(item);
            }
            OnInvalidateSciChartSurface(d, e);
        }     
    }
}
