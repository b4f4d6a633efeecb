namespace SciChart.Charting3D.RenderableSeries
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Charting3D.Model;
    using SciChart.Charting3D.Model.ChartData;
    using SciChart.Charting3D.PointMarkers;

    /// <summary>
    /// Base contract for a 3D series that can be drawn, hit tested and disposed.
    /// </summary>
    public interface IRenderableSeries3D : IRenderableSeriesBase, IDisposable
    {
        /// <summary>
        /// Set when the series needs redrawing.
        /// </summary>
        bool HasChanges { get; set; }

        IDataSeries3D DataSeries { get; set; }

        Visibility Visibility { get; set; }

        Color Stroke { get; set; }

        bool IsSelected { get; set; }

        bool IsHitTestVisible { get; set; }

        /// <summary>
        /// Returns the scene entity that draws this series.
        /// </summary>
        IBaseRenderableSeriesSceneEntity3D GetSceneEntity();

        /// <summary>
        /// Returns the hit result at a screen point.
        /// </summary>
        HitTestInfo3D HitTest(Point screenPoint);
        
        SeriesInfo3D ToSeriesInfo(HitTestInfo3D hitTestInfo);
        
        /// <summary>
        /// Returns whether the series should show a Tooltip for the modifier described by the given predicate
        /// </summary>
        /// <param name="func">A predicate evaluated on the series for the modifier</param>
        /// <returns></returns>
        bool ShowsTooltipForModifier(Func<BaseRenderableSeries3D, bool> func);
    }
}
