using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Model;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Model;

namespace SciChart.Charting3D.RenderableSeries
{
    /// <summary>
    /// Free-shaped surface mesh series. Most properties only repaint the parent surface, but a
    /// change of MeshColorPalette or ColorMapTextureSize rebuilds the colour map texture through
    /// OnColorPaletteChanged.
    /// </summary>
    public class FreeSurfaceRenderableSeries3D : BaseRenderableSeries3D
    {
#region DependencyProperties

        /// <summary>
        /// Defines the <see cref="DrawMeshAs"/> property
        /// </summary>
        public static readonly DependencyProperty DrawMeshAsProperty = DependencyProperty.Register("DrawMeshAs", typeof(DrawMeshAs), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(DrawMeshAs.SolidWireFrame, InvalidateWithHasChanges));

        /// <summary>
        /// Defines the <see cref="StrokeThickness"/> property
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(1.0, InvalidateWithHasChanges));

        /// <summary>
        /// Defines the <see cref="MeshColorPalette"/> property
        /// </summary>
        public static readonly DependencyProperty MeshColorPaletteProperty = DependencyProperty.Register("MeshColorPalette", typeof(MeshColorPalette), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(null, OnMeshColorPaletteDependencyPropertyChanged));

        /// <summary>
        /// Defines the <see cref="PaletteMinMaxMode"/> property
        /// </summary>
        public static readonly DependencyProperty PaletteMinMaxModeProperty = DependencyProperty.Register("PaletteMinMaxMode", typeof(FreeSurfacePaletteMinMaxMode), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(FreeSurfacePaletteMinMaxMode.Relative, OnPropertyChanged));

        /// <summary>
        /// Defines the <see cref="PaletteMinimum"/> property
        /// </summary>
        public static readonly DependencyProperty PaletteMinimumProperty = DependencyProperty.Register("PaletteMinimum", typeof(Vector3), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(Vector3.Zero, OnPropertyChanged));

        /// <summary>
        /// Defines the <see cref="PaletteMaximum"/> property
        /// </summary>
        public static readonly DependencyProperty PaletteMaximumProperty = DependencyProperty.Register("PaletteMaximum", typeof(Vector3), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(new Vector3(1, 1, 1), OnPropertyChanged));

        /// <summary>
        /// Defines the <see cref="PaletteRadialFactor"/> property
        /// </summary>
        public static readonly DependencyProperty PaletteRadialFactorProperty = DependencyProperty.Register("PaletteRadialFactor", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(1.0, OnPropertyChanged));

        /// <summary>
        /// Defines the <see cref="PaletteAxialFactor"/> property
        /// </summary>
        public static readonly DependencyProperty PaletteAxialFactorProperty = DependencyProperty.Register("PaletteAxialFactor", typeof(Vector3), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(Vector3.Zero, OnPropertyChanged));

        /// <summary>
        /// Defines the <see cref="PaletteAzimuthalFactor"/> property
        /// </summary>
        public static readonly DependencyProperty PaletteAzimuthalFactorProperty = DependencyProperty.Register("PaletteAzimuthalFactor", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(0.0, OnPropertyChanged));

        /// <summary>
        /// Defines the <see cref="PalettePolarFactor"/> property
        /// </summary>
        public static readonly DependencyProperty PalettePolarFactorProperty = DependencyProperty.Register("PalettePolarFactor", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(0.0, OnPropertyChanged));

        /// <summary>
        /// Defines the <see cref="MeshPaletteMode"/> property
        /// </summary>
        public static readonly DependencyProperty MeshPaletteModeProperty = DependencyProperty.Register("MeshPaletteMode", typeof(MeshPaletteMode), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(MeshPaletteMode.HeightMapInterpolated, InvalidateWithoutHasChanges));

        /// <summary>
        /// Defines the <see cref="ColorMapTexture"/> property
        /// </summary>
        public static readonly DependencyProperty ColorMapTextureProperty = DependencyProperty.Register("ColorMapTexture", typeof(Texture2D), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(null));

        /// <summary>
        /// Defines the <see cref="ColorMapTextureSize"/> property
        /// </summary>
        public static readonly DependencyProperty ColorMapTextureSizeProperty = DependencyProperty.Register("ColorMapTextureSize", typeof(Size), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(new Size(1024, 1), OnColorMapSizeChanged));

        /// <summary>
        /// Defines the <see cref="Highlight"/> property
        /// </summary>
        public static readonly DependencyProperty HighlightProperty = DependencyProperty.Register("Highlight", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(0.05, InvalidateWithHasChanges));

        /// <summary>
        /// Defines the <see cref="CellHardnessFactor"/> property
        /// </summary>
        public static readonly DependencyProperty CellHardnessFactorProperty = DependencyProperty.Register("CellHardnessFactor", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(1.0, InvalidateWithoutHasChanges));

        /// <summary>
        /// Defines the <see cref="ContourStrokeThickness"/> property
        /// </summary>
        public static readonly DependencyProperty ContourStrokeThicknessProperty = DependencyProperty.Register("ContourStrokeThickness", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(2.0, InvalidateWithHasChanges));

        /// <summary>
        /// Defines the <see cref="ContourAxis"/> property
        /// </summary>
        public static readonly DependencyProperty ContourAxisProperty = DependencyProperty.Register("ContourAxis", typeof(Axis3D), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(Axis3D.XAxis, InvalidateWithHasChanges));

        /// <summary>
        /// Defines the <see cref="ContourInterval"/> property
        /// </summary>
        public static readonly DependencyProperty ContourIntervalProperty = DependencyProperty.Register("ContourInterval", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(1.0, InvalidateWithHasChanges));

        /// <summary>
        /// Defines the <see cref="ContourOffset"/> property
        /// </summary>
        public static readonly DependencyProperty ContourOffsetProperty = DependencyProperty.Register("ContourOffset", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(0.0, InvalidateWithHasChanges));

        /// <summary>
        /// Defines the <see cref="ContourStroke"/> property
        /// </summary>
        public static readonly DependencyProperty ContourStrokeProperty = DependencyProperty.Register("ContourStroke", typeof(Color), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(Colors.White, InvalidateWithHasChanges));

        /// <summary>
        /// Defines the <see cref="LightingFactor"/> property
        /// </summary>
        public static readonly DependencyProperty LightingFactorProperty = DependencyProperty.Register("LightingFactor", typeof(float), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(0.8f, InvalidateWithoutHasChanges));

        /// <summary>
        /// Defines the <see cref="DrawBackSide"/> property
        /// </summary>
        public static readonly DependencyProperty DrawBackSideProperty = DependencyProperty.Register("DrawBackSide", typeof(bool), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(false, InvalidateWithHasChanges));

        /// <summary>
        /// Defines the <see cref="HeightScaleFactor"/> property
        /// </summary>
        public static readonly DependencyProperty HeightScaleFactorProperty = DependencyProperty.Register("HeightScaleFactor", typeof(double), typeof(FreeSurfaceRenderableSeries3D), new PropertyMetadata(1.0, OnHeightScaleFactorDependencyPropertyChanged, CoerceHeightScaleFactor));

#endregion

        /// <summary>
        /// DefaultStyleKey selects this type's own default style, rather than the base series
        /// style.
        /// </summary>
        public FreeSurfaceRenderableSeries3D()
        {
            DefaultStyleKey = typeof(FreeSurfaceRenderableSeries3D);

            // The scene entity is created and registered before the restart handler is attached.
            // Dispose detaches this handler, so the two must stay paired.
            var sceneEntity = new FreeSurfaceSceneEntity(this);

            SetSceneEntity(sceneEntity);

            sceneEntity.EngineRestarted += OnEngineRestarted;
        }

        public Color ContourStroke
        {
            get { return (Color)GetValue(ContourStrokeProperty); }
            set { SetValue(ContourStrokeProperty, value); }
        }

        public double ContourOffset
        {
            get { return (double)GetValue(ContourOffsetProperty); }
            set { SetValue(ContourOffsetProperty, value); }
        }

        public Axis3D ContourAxis
        {
            get { return (Axis3D)GetValue(ContourAxisProperty); }
            set { SetValue(ContourAxisProperty, value); }
        }

        public double ContourInterval
        {
            get { return (double)GetValue(ContourIntervalProperty); }
            set { SetValue(ContourIntervalProperty, value); }
        }

        public double ContourStrokeThickness
        {
            get { return (double)GetValue(ContourStrokeThicknessProperty); }
            set { SetValue(ContourStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets a multiplier to the cell hardness, which scales towards a more solid mesh
        /// </summary>
        public double CellHardnessFactor
        {
            get { return (double)GetValue(CellHardnessFactorProperty); }
            set { SetValue(CellHardnessFactorProperty, value); }
        }

        /// <summary>
        /// Gets the <see cref="StrokeThickness"/> of the outer wireframe
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets the <see cref="DrawMeshAs"/> enumeration specifying how to draw the mesh i.e. solid or wireframe
        /// </summary>
        public DrawMeshAs DrawMeshAs
        {
            get { return (DrawMeshAs)GetValue(DrawMeshAsProperty); }
            set { SetValue(DrawMeshAsProperty, value); }
        }

        /// <summary>
        /// Gets the <see cref="MeshColorPalette"/> instance which is used to apply a shading gradient to the mesh 
        /// based on a 2D or 3D basis (e.g. horizontal, radial, 3D, among others)
        /// </summary>
        /// <remarks>If this property is set to null, then no gradient is used</remarks>
        public MeshColorPalette MeshColorPalette
        {
            get { return (MeshColorPalette)GetValue(MeshColorPaletteProperty); }
            set { SetValue(MeshColorPaletteProperty, value); }
        }

        /// <summary>
        /// Gets or sets the behaviour when using Procedural or runtime <see cref="IPaletteProvider3D"/> which uses X,Y,Z,W
        ///  interpolation values i.e. <see cref="PaletteFreeExpressionProvider3D"/> or similar. Values can be <see cref="FreeSurfacePaletteMinMaxMode.Relative" /> 
        /// (relative or scaled to the data) or <see cref="FreeSurfacePaletteMinMaxMode.Absolute"/> i.e. Absolute values set with 
        /// <see cref="PaletteMinimum"/> and <see cref="PaletteMaximum"/>.
        /// </summary>
        public FreeSurfacePaletteMinMaxMode PaletteMinMaxMode
        {
            get { return (FreeSurfacePaletteMinMaxMode)GetValue(PaletteMinMaxModeProperty); }
            set { SetValue(PaletteMinMaxModeProperty, value); }
        }

        /// <summary>
        /// // Gets or sets the minimum value for the X,Y,Z & W interpolators in the <see cref="MeshColorPalette"/>. Set <see cref="PaletteMinMaxMode"/> to Modulo or Absolute.
        /// </summary>
        [TypeConverter(typeof(StringToVector3TypeConverter))]
        public Vector3 PaletteMinimum
        {
            get { return (Vector3)GetValue(PaletteMinimumProperty); }
            set { SetValue(PaletteMinimumProperty, value); }
        }

        /// <summary>
        /// Gets or sets the maximum value for the X,Y,Z & W interpolators in the <see cref="MeshColorPalette"/>. Set <see cref="PaletteMinMaxMode"/> to Modulo or Absolute.
        /// </summary>
        [TypeConverter(typeof(StringToVector3TypeConverter))]
        public Vector3 PaletteMaximum
        {
            get { return (Vector3)GetValue(PaletteMaximumProperty); }
            set { SetValue(PaletteMaximumProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value between 0 and 1 representing how much the radial interpolator applies to the palette
        /// </summary>
        public double PaletteRadialFactor
        {
            get { return (double)GetValue(PaletteRadialFactorProperty); }
            set { SetValue(PaletteRadialFactorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the way the axial interpolator applies to the palette
        /// </summary>
        [TypeConverter(typeof(StringToVector3TypeConverter))]
        public Vector3 PaletteAxialFactor
        {
            get { return (Vector3)GetValue(PaletteAxialFactorProperty); }
            set { SetValue(PaletteAxialFactorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value between 0 and 1 representing how much the azimuthal interpolator applies to the palette
        /// </summary>
        public double PaletteAzimuthalFactor
        {
            get { return (double)GetValue(PaletteAzimuthalFactorProperty); }
            set { SetValue(PaletteAzimuthalFactorProperty, value); }

        }
        /// <summary>
        /// Gets or sets a value between 0 and 1 representing how much the polar interpolator applies to the palette
        /// </summary>
        public double PalettePolarFactor
        {
            get { return (double)GetValue(PalettePolarFactorProperty); }
            set { SetValue(PalettePolarFactorProperty, value); }
        }

        /// <summary>
        /// Gets the <see cref="MeshPaletteMode"/> which is used to decide how the shading gradient is applied 
        /// to the mesh (either using the height of the mesh as an interpolator or by the polar or cylindrical coordinates of the triangle)
        /// </summary>
        public MeshPaletteMode MeshPaletteMode
        {
            get { return (MeshPaletteMode)GetValue(MeshPaletteModeProperty); }
            set { SetValue(MeshPaletteModeProperty, value); }
        }

        /// <summary>
        /// Gets the color map texture as a <see cref="Texture2D"/> instance
        /// </summary>
        public Texture2D ColorMapTexture
        {
            get { return (Texture2D)GetValue(ColorMapTextureProperty); }
            set { SetValue(ColorMapTextureProperty, value); }
        }

        /// <summary>
        /// Gets the resolution of the <see cref="ColorMapTexture"/> when using Procedural or Runtime palettes. The Y value is typically 1. This controls how smoothly the color palette shades 
        /// in response to 3D interpolation values
        /// </summary>
        /// <remarks>The color map texture is automatically assigned based on the <see cref="MeshColorPalette"/></remarks>
        public Size ColorMapTextureSize
        {
            get { return (Size)GetValue(ColorMapTextureSizeProperty); }
            set { SetValue(ColorMapTextureSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a highlight factor between 0.0 and 1.0 applied to the highlight colour in the lighting model, 
        /// see <see cref="Framework.LightingParams"/>
        /// </summary>
        public double Highlight
        {
            get { return (double)GetValue(HighlightProperty); }
            set { SetValue(HighlightProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the back side of the <see cref="FreeSurfaceRenderableSeries3D"/> is drawn
        /// </summary>
        /// <remarks>Use false whenever you are drawing a model opaquely, true if you want to see the other side of a transparent object</remarks>
        public bool DrawBackSide
        {
            get { return (bool)GetValue(DrawBackSideProperty); }
            set { SetValue(DrawBackSideProperty, value); }
        }

        /// <summary>
        /// Gets or sets the lighting factor for this surface mesh renderable series. 0.0 means no lighting effects, completely flat, 
        /// 1.0 means full-scale lighting effects as determined by the <see cref="SciChart.Charting3D.Framework.LightingParams"/>
        /// </summary>
        public float LightingFactor
        {
            get { return (float)GetValue(LightingFactorProperty); }
            set { SetValue(LightingFactorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height scale factor of the FreeSurface, which is a value between 0.0 and 1.0 which scales the height of the surface
        /// </summary>
        public double HeightScaleFactor
        {
            get { return (double)GetValue(HeightScaleFactorProperty); }
            set { SetValue(HeightScaleFactorProperty, value); }
        }

        /// <summary>
        /// After an engine restart the colour map texture is rebuilt from the current palette, the
        /// same as a palette change.
        /// </summary>
        private void OnEngineRestarted(object sender, EventArgs args)
        {
            OnColorPaletteChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Disposes the data model, called from <see cref="SciChartCustomVisual{T,TSeriesSceneEntity,TClosedModel}.OnDispose"/>
        /// </summary>
        /// <param name="disposing">Indicates if the disposing is initiated by user's code (true) or garbage collection (false).</param>
        protected override void Dispose(bool disposing)
        {
            // This unsubscribes from the same scene entity that the constructor subscribed to. If
            // it were left attached, the entity would keep the series alive.
            if (GetSceneEntity() is FreeSurfaceSceneEntity sceneEntity)
            {
                sceneEntity.EngineRestarted -= OnEngineRestarted;
            }

            var dispatcher = Dispatcher;
            if (dispatcher != null)
            {
                // The palette unsubscribe is queued on the dispatcher, because MeshColorPalette is
                // a dependency property and must be read on the owning thread. So it runs after
                // base.Dispose has returned, not before.
                dispatcher.BeginInvoke((Action)(() =>
                {
                    if (MeshColorPalette != null)
                    {
                        MeshColorPalette.ColorPaletteChanged -= OnColorPaletteChanged;
                    }
                }));
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The provider swap happens in order: the old provider detaches first, then the new one
        /// attaches, and only then does the base class handle it. Either value may be null.
        /// </summary>
        protected override void OnPaletteProviderAttached(IPaletteProvider3D oldValue, IPaletteProvider3D newValue)
        {
            oldValue?.OnDetached();
            newValue?.OnAttach(this);

            base.OnPaletteProviderAttached(oldValue, newValue);
        }

        /// <summary>
        /// This is virtual, so derived series can extend the rebuild. Overrides should keep the
        /// order: set the new texture, clear the entity cache, then dispose the old texture. The
        /// sender is always null when this class calls it directly.
        /// </summary>
        protected virtual void OnColorPaletteChanged(object sender, EventArgs e)
        {
            var oldTexture = ColorMapTexture;

            // The new texture has to be in place before the scene entity's texture is cleared, so
            // the next draw picks up the new map. SetCurrentValue keeps any binding on
            // ColorMapTexture intact. With a null palette the property becomes null, and the mesh
            // is then drawn with no gradient.
            SetCurrentValue(ColorMapTextureProperty, MeshColorPalette?.GetTexture(ColorMapTextureSize));

            if (GetSceneEntity() is FreeSurfaceSceneEntity fsse)
            {
                // Clears the scene entity's cached colour texture, so it stops pointing at the
                // texture that is about to be disposed.
                fsse.SetColorTexture(null);
            }

            // The old texture is disposed only after the property and the scene entity have moved
            // off it. Disposing it earlier would leave a disposed texture reachable during a draw.
            oldTexture?.SafeDispose();

            // This can run before the series is attached, for example when the palette is set in
            // XAML. In that case there is no surface to invalidate, and the texture is still
            // built.
            var parentSurface = GetParentSurface();
            if (parentSurface == null)
            {
                return;
            }

            parentSurface.InvalidateElement();
        }

        /// <summary>
        /// This moves the ColorPaletteChanged subscription from the old palette to the new one,
        /// then rebuilds the texture straight away. That way, setting a palette with no later
        /// change events still shows its colours.
        /// </summary>
        private static void OnMeshColorPaletteDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FreeSurfaceRenderableSeries3D series3D))
                return;

            // Detach the color palette for GC
            if (e.OldValue is MeshColorPalette oldPalette)
            {
                // Without this unsubscribe, a discarded palette that is still referenced elsewhere
                // would keep the series alive and keep rebuilding its texture.
                oldPalette.ColorPaletteChanged -= series3D.OnColorPaletteChanged;
            }

            if (e.NewValue is MeshColorPalette newPalette)
            {
                newPalette.ColorPaletteChanged += series3D.OnColorPaletteChanged;
            }

            // This also runs when the new value is null, which clears ColorMapTexture and disposes
            // the old texture.
            series3D.OnColorPaletteChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// The texture is built at ColorMapTextureSize, so a resize needs a full rebuild. The
        /// default of 1024 by 1 gives a one-dimensional gradient strip.
        /// </summary>
        private static void OnColorMapSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FreeSurfaceRenderableSeries3D series)
            {
                series.OnColorPaletteChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The factor is only passed on when DataSeries is a HeightmapBasedDataSeries3D. For any
        /// other data series, the value is stored but nothing is redrawn.
        /// </summary>
        private static void OnHeightScaleFactorDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FreeSurfaceRenderableSeries3D series && series.DataSeries is HeightmapBasedDataSeries3D hds)
            {
                hds.HeightScaleFactor = (double)e.NewValue;
                // The redraw follows the write to the data series, so the rebuilt mesh uses the
                // new factor.
                InvalidateWithHasChanges(d, e);
            }
        }

        /// <summary>
        /// Clamps the factor into the range 0 to 1 before the change callback runs. For example,
        /// 1.5 is stored as 1.0 and -0.2 is stored as 0.0. NaN fails both comparisons, so it passes
        /// through unchanged.
        /// </summary>
        private static object CoerceHeightScaleFactor(DependencyObject d, object baseValue)
        {
            double value = (double)baseValue;
            if (value > 1.0)
            {
                value = 1.0;
            }
            else if (value < 0.0)
            {
                value = 0.0;
            }

            return value;
        }

        /// <summary>
        /// The palette range and factor properties only repaint the parent surface. They do not
        /// rebuild the colour map texture. An unattached series has no parent, so nothing happens.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FreeSurfaceRenderableSeries3D series)
            {
                // This cast assumes the parent surface implements IInvalidatableElement. If it
                // does not, the cast throws rather than returning null.
                var element = (IInvalidatableElement)series.GetParentSurface();
                element?.InvalidateElement();
            }
        }
    }
}
