/*
 * Draws a heatmap on a polar chart from an IArrayHeatmapDataSeries, colouring cells through a
 * HeatmapColorPalette, and only on a VisualXcceleratorRenderSurface. The constructor installs one
 * polar drawing provider and one hit-test provider. OnDraw hands over to the base drawing only
 * after checking the render surface, and otherwise posts an on-screen warning. Setting ColorMap
 * unhooks the old palette, binds the new palette's DataContext to the series and listens to its
 * PropertyChanged. Each change is cached for GetHeatmapColor and invalidates the surface. ReadXml
 * and WriteXml round-trip the palette as a nested element after the other properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;
using SciChart.Charting.Common.Helpers.PropertyAttributes;
using SciChart.Charting.Common.Helpers.XmlSerialization;
using SciChart.Charting.Licensing;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Drawing;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    [LicenseProviderAttribute(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class PolarUniformHeatmapRenderableSeries : BaseRenderableSeries, IPolarHeatmapRenderableSeries, IRenderableSeries
    {
        /// <summary>
        /// ColorMap changes go through OnColorMapPropertyChanged, which swaps the palette
        /// subscriptions; with the default of null, GetIsValidForDrawing reports false until a
        /// palette is set.
        /// </summary>
        public static readonly DependencyProperty ColorMapProperty = DependencyProperty.Register("ColorMap", typeof (HeatmapColorPalette), typeof (PolarUniformHeatmapRenderableSeries), new PropertyMetadata(null, OnColorMapPropertyChanged));
        public static readonly DependencyProperty UseLinearTextureFilteringProperty = DependencyProperty.Register("UseLinearTextureFiltering", typeof (bool), typeof (PolarUniformHeatmapRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));
        /// <summary>
        /// Format string passed to double.ToString in FormatDataValue; with the default "0.##",
        /// 3.14159 becomes "3.14" and 2 becomes "2".
        /// </summary>
        public static readonly DependencyProperty TextFormattingProperty = DependencyProperty.Register("TextFormatting", typeof (string), typeof (PolarUniformHeatmapRenderableSeries), new PropertyMetadata("0.##", OnInvalidateParentSurface));

        /// <summary>
        /// Palette cached by OnColorMapChanged; GetHeatmapColor reads this field rather than the
        /// ColorMap property.
        /// </summary>
        private HeatmapColorPalette _colorPalette;
        private const string RendererMessageTag = "RendererWarning";
        
        private IHitTestProvider _hitTestProvider;
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarUniformHeatmapRenderableSeries"/> class.
        /// </summary>
        public PolarUniformHeatmapRenderableSeries()
        {
            // Makes theme style lookup use this exact type rather than the base series type.
            this.DefaultStyleKey = typeof(PolarUniformHeatmapRenderableSeries);

            // The single drawing provider and the hit-test provider both take the series itself,
            // so they read its data, ColorMap and settings while drawing and hit testing.
            DrawingProviders = new[] { new PolarUniformHeatmapSeriesDrawingProvider(this) };
            HitTestProvider = new PolarHeatmapHitTestProvider(this);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the Color Palette associated with the <see cref="PolarUniformHeatmapRenderableSeries"/>
        /// </summary>
        [ShouldNotSerialize]
        public HeatmapColorPalette ColorMap
        {
            get { return (HeatmapColorPalette)GetValue(ColorMapProperty); }
            set { SetValue(ColorMapProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether Linear Texture Filtering is used when scaling the generated texture to the screen. Default is false
        /// </summary>
        public bool UseLinearTextureFiltering
        {
            get { return (bool)GetValue(UseLinearTextureFilteringProperty); }
            set { SetValue(UseLinearTextureFilteringProperty, value); }
        }

        public string TextFormatting
        {
            get { return (string)GetValue(TextFormattingProperty); }
            set { SetValue(TextFormattingProperty, value); }
        }

        #endregion

        public override IHitTestProvider HitTestProvider
        {
            get { return _hitTestProvider; }
            protected set { _hitTestProvider = value; }
        }

        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders
        {
            get { return _drawingProviders; }
            protected set { _drawingProviders = value; }
        }

        /// <summary>
        /// A NaN cell yields an empty string, so it shows no label; every other value goes through
        /// TextFormatting. It is virtual, so a subclass can format by cell indices.
        /// </summary>
        public virtual string FormatDataValue(double dataValue, int xIndex, int yIndex)
        {
            return double.IsNaN(dataValue) ? string.Empty : dataValue.ToString(TextFormatting);
        }

        /// <summary>
        /// Gets in the renderable series has everything it needs to successfully draw itself,
        /// including the minimum required resources.
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            // Drawing needs a palette, an IArrayHeatmapDataSeries and a VisualXccelerator render
            // surface; if any is missing, the series is reported as not drawable.
            return base.GetIsValidForDrawing() && ColorMap != null && DataSeries is IArrayHeatmapDataSeries && (this.GetParentSurface() as ISciChartSurfaceBase)?.RenderSurface is VisualXcceleratorRenderSurface;
        }

        internal override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            // Without a RenderSurfaceBase there is nowhere to post messages, so the pass ends
            // without drawing or warning.
            var surface = GetParentSurface() as ISciChartSurfaceBase;
            var vxSurface = surface?.RenderSurface as RenderSurfaceBase;

            if (vxSurface == null)
            {
                return;
            }

            // Clears any warning from an earlier pass, so warnings don't pile up each frame and
            // the warning goes away once a VisualXcceleratorRenderSurface is used.
            vxSurface.RemoveMessage("RendererWarning");

            if (!(vxSurface is VisualXcceleratorRenderSurface))
            {
                // The warning is tagged so that later passes and OnDetached can find and remove
                // it; this pass draws nothing.
                vxSurface.AddMessage(
                    new TextBlock()
                    {
                        Tag = "RendererWarning",
                        Text = GetType().Name + " requires VisualXcceleratorSurface as RenderSurface for rendering. " +
                               "Please use VisualXcceleratorSurface and <Add license key here> renderSurface=\"{x:Type s:VisualXcceleratorRenderSurface}\"",
                        TextAlignment = TextAlignment.Center,
                        FontFamily = new FontFamily("Lucida Console"),
                        Foreground = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0x7d, 0x7d)),
                        Margin = new Thickness(10)
                    });
                return;
            }

            // Reached only when the render surface is a VisualXcceleratorRenderSurface.
            base.OnDraw(renderContext, renderPassData);
        }

        public Color GetHeatmapColor(IComparable zValue)
        {
            // Converts the z value to double and maps it through the cached palette, which is set
            // only once a ColorMap assignment or palette change has gone through
            // OnColorMapChanged.
            return _colorPalette.GetColor(zValue.ToDouble()).ToColor();
        }

        public override void OnAttached()
        {
            base.OnAttached();
            // Hooks the palette again on attach, because OnDetached removed the handler and the
            // DataContext binding.
            HandleColorMapNotifications(ColorMap);
        }

        public override void OnDetached()
        {
            base.OnDetached();
            // Unhooks the current palette while detached, so its edits stop invalidating this
            // series; the next line removes any renderer warning still shown on the surface.
            NotifyColorMapChanged(ColorMap);
            ((GetParentSurface() as ISciChartSurfaceBase)?.RenderSurface as RenderSurfaceBase)?.RemoveMessage("RendererWarning");
        }

        /// <summary>
        /// Unsubscribes from the colour palette and clears its DataContext
        /// </summary>
        private void NotifyColorMapChanged(HeatmapColorPalette colorMap)
        {
            if (colorMap != null)
            {
                colorMap.PropertyChanged -= OnColorMapChanged;
                // ClearValue undoes the DataContext binding made in HandleColorMapNotifications.
                colorMap.ClearValue(FrameworkElement.DataContextProperty);
            }
        }

        private void OnColorMapChanged(object sender, EventArgs eventArgs)
        {
            // Also called directly from OnColorMapPropertyChanged with the new palette as sender.
            // A null sender, when ColorMap is cleared, leaves the cached palette as it is.
            var newColorMap = sender as HeatmapColorPalette;
            if (newColorMap == null) return;

            _colorPalette = newColorMap;
            OnColorMapModified(newColorMap);
        }

        /// <summary>
        /// Occurs when the <see cref="ColorMap"/> is modified, i.e. when the ColorMaps's values change
        /// </summary>
        protected virtual void OnColorMapModified(HeatmapColorPalette colorMap)
        {
            // The default reaction redraws the parent surface; subclasses can override it to react
            // to palette edits.
            OnInvalidateParentSurface();
        }

        /// <summary>
        /// Occurs when the <see cref="ColorMap"/> property is changed.
        /// </summary>
        /// <param name="d">
        /// The <see cref="PolarUniformHeatmapRenderableSeries"/> whose property changed
        /// </param>
        /// <param name="e">
        /// The old and new values
        /// </param>
        private static void OnColorMapPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var heatmapSeries = d as PolarUniformHeatmapRenderableSeries;
            if (heatmapSeries == null)
            {
                return;
            }
            var oldValue = e.OldValue as HeatmapColorPalette;
            var newValue = e.NewValue as HeatmapColorPalette;

            // Order matters: the old palette is unhooked so its later edits no longer redraw this
            // series, the new one is hooked, and the final call caches it and redraws at once
            // rather than waiting for a palette PropertyChanged.
            heatmapSeries.NotifyColorMapChanged(oldValue);
            heatmapSeries.HandleColorMapNotifications(newValue);
            heatmapSeries.OnColorMapChanged(newValue, EventArgs.Empty);
        }

        /// <summary>
        /// Subscribes to changes of the colour palette, which allows
        /// the heatmap to update
        /// </summary>
        private void HandleColorMapNotifications(HeatmapColorPalette colorMap)
        {
            if (colorMap != null)
            {
                // Ensure that the CHM has a DataContext. This means if a LinearGradientBrush is assigned
                // to the Stops property without a DataContext, our Changed notifications work.
                BindingOperations.SetBinding(colorMap, DataContextProperty, new Binding {
                    Source = this,
                    Path = new PropertyPath(DataContextProperty),
                    Mode = BindingMode.TwoWay
                });

                // Handle changes in colour map
                colorMap.PropertyChanged -= OnColorMapChanged;
                // Removing before adding keeps a single handler when the same palette is hooked
                // twice, for example by OnAttached and by a property change.
                colorMap.PropertyChanged += OnColorMapChanged;
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            // Plain properties are read first. Each nested ColorMap element is then read into a
            // fresh palette and assigned, so every assignment runs the palette swap and the last
            // element wins.
            GenericSerializationHelper<PolarUniformHeatmapRenderableSeries>.DeserializeProperties(this, reader);

            if (reader.ReadToDescendant("PolarUniformHeatmapSeries.ColorMap"))
            {
                do
                {
                    var colorMap = new HeatmapColorPalette();
                    colorMap.ReadXml(reader);
                    ColorMap = colorMap;
                }
                while (reader.ReadToNextSibling("PolarUniformHeatmapSeries.ColorMap"));
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // The palette is written after the base properties under the element name that ReadXml
            // looks for, and is left out when null.
            base.WriteXml(writer);
            var map = ColorMap;
            if (map != null)
            {
                writer.WriteStartElement("PolarUniformHeatmapSeries.ColorMap");
                ColorMap.WriteXml(writer);
                writer.WriteEndElement();       
            }
        }

        /// <summary>
        /// These explicit interface members forward Opacity, Style and DataContext to the inherited
        /// WPF properties of the same name.
        /// </summary>
        double IRenderableSeries.Opacity
        {
            get { return this.Opacity; }
            set { this.Opacity = value; }
        }

        Style IRenderableSeries.Style
        {
            get { return this.Style; }
            set { this.Style = value; }
        }

        object IRenderableSeries.DataContext
        {
            get { return this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
