/*
 * Renders point markers as sprites built from a marker instantiated from PointMarkerTemplate and
 * DataContext. RenderToCache is not supported.
 */
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Drawing.Common;
using System;
using System.Windows;

namespace SciChart.Charting.Visuals.PointMarkers
{
    public class SpritePointMarker : BitmapSpriteBase
    {
        private PointMarker _underlyingMarker;

        protected override void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any property change disposes the current sprites and clears the cached marker, so
            // the next CreateSprite rebuilds it from the template.
            Dispose();
            _underlyingMarker = null;

            base.OnPropertyChanged(d, e);
        }

        protected override ISprite2D CreateSprite(IRenderContext2D context, System.Windows.Media.Color strokeColor, System.Windows.Media.Color strokeBrush)
        {
            // The marker is built from the template once and reused for later sprites until a property changes.
            if (_underlyingMarker == null)
                _underlyingMarker = PointMarker.CreateFromTemplate(PointMarkerTemplate, DataContext);

            return context.CreateSprite(_underlyingMarker);
        }

        protected override void RenderToCache(IRenderContext2D context, IPen2D strokePen, IBrush2D fillBrush)
        {
            throw new NotSupportedException();
        }
    }
}
