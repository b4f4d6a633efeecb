using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using SciChart.Charting.Common.Helpers.XmlSerialization;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Common.Helpers.PropertyAttributes;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Licensing;
using System.Xml.Serialization;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Represents a renderable series which contains vector field information represented as vectors - arrows of a certain
    /// magnitude, length and direction from a given point
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class VectorFieldRenderableSeries : BaseRenderableSeries
    {
        /// <summary>
        /// Identifies the <see cref="ArrowHeadLength"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowHeadLengthProperty = DependencyProperty.Register("ArrowHeadLength", typeof (double), typeof (VectorFieldRenderableSeries), new PropertyMetadata(6d, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="ArrowHeadWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowHeadWidthProperty = DependencyProperty.Register("ArrowHeadWidth", typeof (double), typeof (VectorFieldRenderableSeries), new PropertyMetadata(4d, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="IsArrowHeadFilled"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsArrowHeadFilledProperty = DependencyProperty.Register("IsArrowHeadFilled", typeof (bool), typeof (VectorFieldRenderableSeries), new PropertyMetadata(true, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="LengthMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LengthModeProperty = DependencyProperty.Register("LengthMode", typeof(VectorLengthMode), typeof(VectorFieldRenderableSeries), new PropertyMetadata(VectorLengthMode.DataUnits, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="MagnitudeScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MagnitudeScaleProperty = DependencyProperty.Register("MagnitudeScale", typeof (double), typeof (VectorFieldRenderableSeries), new PropertyMetadata(1d, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="PixelLength"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PixelLengthProperty = DependencyProperty.Register("PixelLength", typeof(double), typeof(VectorFieldRenderableSeries), new PropertyMetadata(20d, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="MaxVisibleLengthPx"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxVisibleLengthPxProperty = DependencyProperty.Register("MaxVisibleLengthPx", typeof (double), typeof (VectorFieldRenderableSeries), new PropertyMetadata(0d, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="ColorMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorModeProperty = DependencyProperty.Register("ColorMode", typeof(VectorColorMode), typeof(VectorFieldRenderableSeries), new PropertyMetadata(VectorColorMode.ByMagnitude, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="ColorMap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorMapProperty = DependencyProperty.Register("ColorMap", typeof(HeatmapColorPalette), typeof(VectorFieldRenderableSeries), new PropertyMetadata(null, OnColorMapChanged));
        /// <summary>
        /// Identifies the <see cref="MinVisibleLengthPx"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinVisibleLengthPxProperty = DependencyProperty.Register("MinVisibleLengthPx", typeof(double), typeof(VectorFieldRenderableSeries), new PropertyMetadata(0d, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="CullingCellSizePx"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CullingCellSizePxProperty = DependencyProperty.Register("CullingCellSizePx", typeof(double), typeof(VectorFieldRenderableSeries), new PropertyMetadata(0d, OnInvalidateParentSurface));
        /// <summary>
        /// Identifies the <see cref="CullingMaxVectorsPerCell"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CullingMaxVectorsPerCellProperty = DependencyProperty.Register("CullingMaxVectorsPerCell", typeof(int), typeof(VectorFieldRenderableSeries), new PropertyMetadata(1, OnInvalidateParentSurface));

        /// <summary>
        /// The hit-test provider is reassigned whenever the data series changes, matching the
        /// uniform or non-uniform drawing provider.
        /// </summary>
        private IHitTestProvider _hitTestProvider;
        /// <summary>
        /// Gets or sets a length of the arrow head in device independent pixels which is always the same 
        /// makes sense only when PointerShape is equal to Arrow
        /// </summary>
        public double ArrowHeadLength
        {
            get { return (double)GetValue(ArrowHeadLengthProperty); }
            set { SetValue(ArrowHeadLengthProperty, value); }
        }
        /// <summary>
        /// Gets or sets a width of the arrow head in device independent pixels which is always the same 
        /// makes sense only when PointerShape is equal to Arrow
        /// </summary>
        public double ArrowHeadWidth
        {
            get { return (double)GetValue(ArrowHeadWidthProperty); }
            set { SetValue(ArrowHeadWidthProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value indicating whether arrow head is filled or not
        /// </summary>
        public bool IsArrowHeadFilled
        {
            get { return (bool)GetValue(IsArrowHeadFilledProperty); }
            set { SetValue(IsArrowHeadFilledProperty, value); }
        }
        /// <summary>
        /// Gets or sets the way vector length is drawn
        /// </summary>
        public VectorLengthMode LengthMode
        {
            get
            {
                return (VectorLengthMode)GetValue(LengthModeProperty);
            }
            set
            {
                SetValue(LengthModeProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets a vector magnitude scale 
        /// </summary>
        public double MagnitudeScale
        {
            get { return (double)GetValue(MagnitudeScaleProperty); }
            set { SetValue(MagnitudeScaleProperty, value); }
        }
        /// <summary>
        /// A vector length (in device-independent pixels) that is displayed as a length unit when <see cref="IVectorFieldDataSeries.XyDirectionSeries"/> contains 
        /// a beginners length ([1, 0])
        /// </summary>
        public double PixelLength
        {
            get { return (double)GetValue(PixelLengthProperty); }
            set { SetValue(PixelLengthProperty, value); }
        }
        /// <summary>
        /// Gets or sets the way vector color is drawn
        /// </summary>
        public VectorColorMode ColorMode
        {
            get
            {
                return (VectorColorMode)GetValue(ColorModeProperty);
            }
            set
            {
                SetValue(ColorModeProperty, value);
            }
        }

        /// <summary>
        /// Warning! If visual property is added to this collections event should be thrown from it or from its items
        /// </summary> 
        [ShouldNotSerialize]
        public HeatmapColorPalette ColorMap
        {
            get { return (HeatmapColorPalette)GetValue(ColorMapProperty); }
            set { SetValue(ColorMapProperty, value); }
        }
        /// <summary>
        /// The minimum culling cell size in device independent pixels. 
        /// If null or zero, then culling is disabled. 
        /// Actual cell size is greater than or equals to the minimum size
        /// </summary>
        public double CullingCellSizePx
        {
            get { return (double)GetValue(CullingCellSizePxProperty); }
            set { SetValue(CullingCellSizePxProperty, value); }
        }
        /// <summary>
        /// Total vector length for values less than <see cref="MinVisibleLengthPx"/> is set to 0
        /// </summary>
        public double MinVisibleLengthPx
        {
            get { return (double)GetValue(MinVisibleLengthPxProperty); }
            set { SetValue(MinVisibleLengthPxProperty, value); }
        }

        /// <summary>
        /// Total vector length for values greater than <see cref="MaxVisibleLengthPx"/> is set to <see cref="MaxVisibleLengthPx"/> 
        /// if it is greater than 0
        /// </summary>
        public double MaxVisibleLengthPx
        {
            get { return (double)GetValue(MaxVisibleLengthPxProperty); }
            set { SetValue(MaxVisibleLengthPxProperty, value); }
        }
        /// <summary>
        /// Maximum vectors to be drawn in each cell. If non positive the confine is not used.
        /// </summary>
        public int CullingMaxVectorsPerCell
        {
            get { return (int)GetValue(CullingMaxVectorsPerCellProperty); }
            set { SetValue(CullingMaxVectorsPerCellProperty, value); }
        }

        /// <summary>
        /// <see cref="IHitTestProvider"/> for default hit-test processing
        /// </summary>
        public override IHitTestProvider HitTestProvider
        {
            get { return _hitTestProvider; }
            protected set { _hitTestProvider = value; }
        }

        /// <summary>
        /// This holds a single provider, which is recreated when the data series switches between
        /// uniform and non-uniform.
        /// </summary>
        private IEnumerable<ISeriesDrawingProvider> _drawingProviders;
        /// <summary>
        /// <see cref="ISeriesDrawingProvider"/> for default rendering
        /// </summary>
        public override IEnumerable<ISeriesDrawingProvider> DrawingProviders
        {
            get { return _drawingProviders; }
            protected set { _drawingProviders = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="VectorFieldRenderableSeries"/> class.
        /// </summary>
        public VectorFieldRenderableSeries()
        {
            // The series starts with non-uniform drawing and hit-test providers;
            // OnDataSeriesDependencyPropertyChanged replaces them to match the data series
            // assigned later.
            DefaultStyleKey = typeof(VectorFieldRenderableSeries);
            HitTestProvider = new NonUniformVectorFieldHitTestProvider(this);
            DrawingProviders = new ISeriesDrawingProvider[] { new NonUniformVectorFieldDrawingProvider(this) };
        }

        /// <summary>
        /// Only the first provider that derives from VectorFieldDrawingProviderBase supplies the
        /// indices; with no such provider the result is an empty default segment.
        /// </summary>
        internal ArraySegment<int> GetVisibleIndices()
        {                   
            foreach (var provider in DrawingProviders)
            {
                var vectorFieldProvider = provider as VectorFieldDrawingProviderBase;
                if (vectorFieldProvider != null)
                {
                    return vectorFieldProvider.GetVisibleIndices();
                }
            }
            return new ArraySegment<int>();
        }

        /// <summary>
        /// Override point for changes in <see cref="BaseRenderableSeries.DataSeries"/>
        /// </summary>
        /// <param name="oldDataSeries">The old DataSeries assigned to this series</param>
        /// <param name="newDataSeries">The new DataSeries assigned to this series</param>
        protected override void OnDataSeriesDependencyPropertyChanged(IDataSeries oldDataSeries, IDataSeries newDataSeries)
        {
            // Only the first drawing provider is examined; the loop breaks after one item whether
            // or not the cast succeeds, so a first provider of another type leaves oldProvider
            // null.
            VectorFieldDrawingProviderBase oldProvider = null;

            foreach (var provider in DrawingProviders)
            {
                oldProvider = provider as VectorFieldDrawingProviderBase;
                break;
            }

            // A data series that implements IVectorFieldSource gets the uniform provider; every
            // other series, including null, gets the non-uniform one.
            bool newProviderIsUniform = newDataSeries is IVectorFieldSource;
            bool oldProviderIsUniform = oldProvider is UniformVectorFieldDrawingProvider;

            // Choose proper drawing provider
            if (newProviderIsUniform != oldProviderIsUniform)
            {
                // Caches of the outgoing provider are released before it is replaced, since they
                // were built for the other kind of data series.
                oldProvider?.ClearCaches();

                DrawingProviders = new[]
                {
                    newProviderIsUniform ? (ISeriesDrawingProvider)new UniformVectorFieldDrawingProvider(this) : new NonUniformVectorFieldDrawingProvider(this)
                };
            }

            // Unlike the drawing provider, the hit-test provider is recreated on every data series
            // change, even when the kind is unchanged.
            HitTestProvider = newProviderIsUniform ? (IHitTestProvider) new UniformVectorFieldHitTestProvider(this) : new NonUniformVectorFieldHitTestProvider(this);
            
            // The base call runs last so that it works with the providers chosen for the new
            // series.
            base.OnDataSeriesDependencyPropertyChanged(oldDataSeries, newDataSeries);
        }

        protected override bool GetIsValidForDrawing()
        {
            // A fully transparent stroke or a thickness of zero or less marks the series as not
            // valid for drawing, so nothing is drawn.
            return base.GetIsValidForDrawing() && Stroke.A != 0 && StrokeThickness > 0;
        }

        /// <inheritdoc />
        public override void OnAttached()
        {
            base.OnAttached();

            // Attaching subscribes to the current palette so that its edits redraw the surface;
            // OnDetached undoes this.
            this.SubscribeColorMap(this.ColorMap);
        }

        /// <inheritdoc />
        public override void OnDetached()
        {
            base.OnDetached();

            this.UnsubscribeColorMap(this.ColorMap);
        }

        /// <summary>
        /// Subscribes to color map events
        /// </summary>
        /// <param name="palette"></param>
        private void SubscribeColorMap(HeatmapColorPalette palette)
        {
            if (palette != null)
            {
                // The palette's DataContext is bound two-way to this series, so bindings declared
                // on the palette resolve against the series' DataContext.
                var dataContextBinding = new Binding
                {
                    Source = this,
                    Path = new PropertyPath(DataContextProperty),
                    Mode = BindingMode.TwoWay
                };

                palette.SetBinding(DataContextProperty, dataContextBinding);

                // Removing the handler before adding it keeps a single subscription when the same
                // palette is subscribed again, for example on reattach after ColorMap was already
                // set.
                palette.PropertyChanged -= this.OnColorMapPropertyChanged;
                palette.PropertyChanged += this.OnColorMapPropertyChanged;
            }
        }

        /// <summary>
        /// Unsubscribes to color map events
        /// </summary>
        /// <param name="palette"></param>
        private void UnsubscribeColorMap(HeatmapColorPalette palette)
        {
            if (palette != null)
            {
                palette.PropertyChanged -= this.OnColorMapPropertyChanged;
                // Clearing the local value also removes the DataContext binding set in
                // SubscribeColorMap.
                palette.ClearValue(DataContextProperty);
            }
        }

        /// <summary>
        /// Reacts to props changing in a color map
        /// </summary>
        /// <param name="sender">Object that sends the event</param>
        /// <param name="e">Event</param>
        private void OnColorMapPropertyChanged(object sender, EventArgs e)
        {
            // Any change inside the palette redraws the parent surface, because arrow colors may
            // come from it.
            this.OnInvalidateParentSurface();
        }

        /// <summary>
        /// React to color map property changing
        /// </summary>
        /// <param name="d">Object on which the property was changed</param>
        /// <param name="e">Property which was changed</param>
        private static void OnColorMapChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is ignored for any object that is not a VectorFieldRenderableSeries.
            if (!(d is VectorFieldRenderableSeries rSeries))
            {
                return;
            }

            // The old palette is unsubscribed before the new one is hooked up, so a replaced
            // palette no longer triggers redraws or keeps the series' DataContext.
            rSeries.UnsubscribeColorMap(e.OldValue as HeatmapColorPalette);
            rSeries.SubscribeColorMap(e.NewValue as HeatmapColorPalette);
            rSeries.OnInvalidateParentSurface();
        }

        /// <inheritdoc cref="ISciChartSerializable.ReadXml"/>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            SciChart.Charting.Common.Helpers.XmlSerialization.GenericSerializationHelper<VectorFieldRenderableSeries>.DeserializeProperties(this, reader);

            // ColorMap is marked ShouldNotSerialize, so the generic property pass skips it; it is
            // restored here from the child elements instead.
            bool readNextElementName = reader.ReadToDescendant(nameof(ColorMap));

            while (readNextElementName)
            {
                // A new palette is created for each matching element, so when several are present
                // the last one read becomes the ColorMap and replaces any earlier one.
                HeatmapColorPalette r = (HeatmapColorPalette)Activator.CreateInstance(typeof(HeatmapColorPalette));
                r.ReadXml(reader);
                this.ColorMap = r;

                // Advancing by sibling keeps the reader at the same depth, so nested elements
                // inside a palette are not mistaken for further palettes.
                readNextElementName = reader.ReadToNextSibling(nameof(ColorMap));
            }
        }
        /// <inheritdoc cref="ISciChartSerializable.WriteXml"/>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            // The property is read once into a local so the null check and the write see the same
            // palette value.
            HeatmapColorPalette cm = ColorMap;
            if (cm != null)
            {
                // The palette is written as its own element after the base properties, because
                // ColorMap is excluded from the generic property serialization.
                writer.WriteStartElement(nameof(ColorMap));
                ColorMap.WriteXml(writer);
                writer.WriteEndElement();
            }
        }
    }
}
