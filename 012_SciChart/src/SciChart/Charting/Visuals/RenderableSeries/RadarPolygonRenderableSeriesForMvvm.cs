/*
 * Adds a StyleKey string dependency property to the radar polygon series, so that a resource key,
 * for example one bound from a view model, selects the series' Style. Each change to a non-empty
 * key sets the Style as a resource reference to that key.
 */
using System;
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public class RadarPolygonRenderableSeriesForMvvm : RadarPolygonRenderableSeries
    {
        public RadarPolygonRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(RadarPolygonRenderableSeriesForMvvm));
        }

        public string StyleKey
        {
            get { return (string)GetValue(StyleKeyProperty); }
            set { SetValue(StyleKeyProperty, value); }
        }

        /// <summary>
        /// The change callback casts the sender back to this type, so every change to any instance
        /// runs OnStyleKeyChanged.
        /// </summary>
        public static DependencyProperty StyleKeyProperty = DependencyProperty.Register("StyleKey", typeof(string), 
            typeof(RadarPolygonRenderableSeriesForMvvm), new PropertyMetadata(null, (o, e) => ((RadarPolygonRenderableSeriesForMvvm)o).OnStyleKeyChanged()));

        private void OnStyleKeyChanged()
        {
            // A null or empty key leaves the current Style as it is.
            if (!String.IsNullOrEmpty(StyleKey))
            {
                // A resource reference resolves the key through WPF resource lookup and picks up
                // later changes to that resource.
                SetResourceReference(FrameworkElement.StyleProperty, StyleKey);
            }
        }
    }
}
