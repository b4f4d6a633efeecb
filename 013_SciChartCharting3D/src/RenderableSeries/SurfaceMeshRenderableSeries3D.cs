/*
 * Holds a surface mesh's drawing settings as dependency properties and keeps its colour map
 * texture in step with its palette. Setting MeshColorPalette moves the handler from the old
 * palette's ColorPaletteChanged event to the new one's and rebuilds the texture at once. A change
 * event from the palette or a new ColorMapTextureSize rebuilds it as well. Each rebuild writes
 * ColorMapTexture, clears the colour texture held by the scene entity, disposes the previous
 * texture and invalidates the parent surface. The constructor gives the series the
 * SurfaceMeshSceneEntity it is drawn through.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    using SciChart.Core.Extensions;

    /// <summary>
    /// A surface over the cells of a grid data series: drawn solid, as a wireframe or with contours,
    /// and shaded through the colour map texture that its <see cref="MeshColorPalette"/> makes.
    /// </summary>
    public class SurfaceMeshRenderableSeries3D : BaseRenderableSeries3D
    {
        /// <summary>
        /// Each property is registered with a change callback. MeshPaletteMode, ColorMapTexture,
        /// LightingFactor and CellHardnessFactor use InvalidateWithoutHasChanges, the palette and
        /// the texture size have their own handlers, and every other property uses
        /// InvalidateWithHasChanges. A new property should pick the group whose callback matches
        /// how much of the mesh it affects.
        /// </summary>
        public static readonly DependencyProperty DrawMeshAsProperty = DependencyProperty.Register("DrawMeshAs", typeof(DrawMeshAs), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(DrawMeshAs.SolidWireFrame, InvalidateWithHasChanges));
        public static readonly DependencyProperty DrawSkirtProperty = DependencyProperty.Register("DrawSkirt", typeof(bool), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(true, InvalidateWithHasChanges));
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(1.0, InvalidateWithHasChanges));
        public static readonly DependencyProperty ContourStrokeProperty = DependencyProperty.Register("ContourStroke", typeof(Color), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(Colors.White, InvalidateWithHasChanges));
        public static readonly DependencyProperty ContourStrokeThicknessProperty = DependencyProperty.Register("ContourStrokeThickness", typeof(float), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(2f, InvalidateWithHasChanges));
        public static readonly DependencyProperty ContourIntervalProperty = DependencyProperty.Register("ContourInterval", typeof(float), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(1f, InvalidateWithHasChanges));
        public static readonly DependencyProperty ContourOffsetProperty = DependencyProperty.Register("ContourOffset", typeof(float), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(0f, InvalidateWithHasChanges));
        public static readonly DependencyProperty MeshPaletteModeProperty = DependencyProperty.Register("MeshPaletteMode", typeof(MeshPaletteMode), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(MeshPaletteMode.HeightMapInterpolated, InvalidateWithoutHasChanges));
        /// <summary>
        /// Defaults to null, so a new series has no palette and no texture. The callback also runs
        /// when a palette is first set, which subscribes to it and builds the first texture.
        /// </summary>
        public static readonly DependencyProperty MeshColorPaletteProperty = DependencyProperty.Register("MeshColorPalette", typeof(MeshColorPalette), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(null, OnMeshColorPaletteDependencyPropertyChanged));
        /// <summary>
        /// The rebuild writes this property with SetCurrentValue, so a value assigned here is
        /// replaced the next time the palette or the texture size changes.
        /// </summary>
        public static readonly DependencyProperty ColorMapTextureProperty = DependencyProperty.Register("ColorMapTexture", typeof(Texture2D), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(null, InvalidateWithoutHasChanges));
        /// <summary>
        /// The size passed to the palette's GetTexture, 1024 by 1 unless set. A change rebuilds the
        /// texture even when the palette stays the same.
        /// </summary>
        public static readonly DependencyProperty ColorMapTextureSizeProperty = DependencyProperty.Register("ColorMapTextureSize", typeof(Size), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(new Size(1024, 1), OnColorMapSizeChanged));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(0.0, InvalidateWithHasChanges));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(1.0, InvalidateWithHasChanges));
        /// <summary>
        /// Nullable, so null and 0 are distinct values.
        /// </summary>
        public static readonly DependencyProperty YOffsetProperty = DependencyProperty.Register("YOffset", typeof(double?), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(null, InvalidateWithHasChanges));
        public static readonly DependencyProperty HeightScaleFactorProperty = DependencyProperty.Register("HeightScaleFactor", typeof(float), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(1f, InvalidateWithHasChanges));
        public static readonly DependencyProperty HighlightProperty = DependencyProperty.Register("Highlight", typeof(double), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(0.05, InvalidateWithHasChanges));
        public static readonly DependencyProperty LightingFactorProperty = DependencyProperty.Register("LightingFactor", typeof(float), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(0.8f, InvalidateWithoutHasChanges));
        public static readonly DependencyProperty CellHardnessFactorProperty = DependencyProperty.Register("CellHardnessFactor", typeof(float), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(1f, InvalidateWithoutHasChanges));
        public static readonly DependencyProperty MeshResolutionProperty = DependencyProperty.Register("MeshResolution", typeof(MeshResolution), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(MeshResolution.x1, InvalidateWithHasChanges));
        public static readonly DependencyProperty GridPartitionMethodProperty = DependencyProperty.Register("GridPartitionMethod", typeof(GridPartitionMethod), typeof(SurfaceMeshRenderableSeries3D), new PropertyMetadata(GridPartitionMethod.Default, InvalidateWithHasChanges));

        /// <summary>
        /// The scene entity made here is the one the rebuild reaches through GetSceneEntity when it
        /// clears the colour texture.
        /// </summary>
        public SurfaceMeshRenderableSeries3D()
        {
            DefaultStyleKey = typeof(SurfaceMeshRenderableSeries3D);
            SetSceneEntity(new SurfaceMeshSceneEntity(this));
        }

        public DrawMeshAs DrawMeshAs
        {
            get => (DrawMeshAs)GetValue(DrawMeshAsProperty);
            set => SetValue(DrawMeshAsProperty, value);
        }

        public bool DrawSkirt
        {
            get => (bool)GetValue(DrawSkirtProperty);
            set => SetValue(DrawSkirtProperty, value);
        }

        public double StrokeThickness
        {
            get => (double)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }

        public Color ContourStroke
        {
            get => (Color)GetValue(ContourStrokeProperty);
            set => SetValue(ContourStrokeProperty, value);
        }

        public float ContourStrokeThickness
        {
            get => (float)GetValue(ContourStrokeThicknessProperty);
            set => SetValue(ContourStrokeThicknessProperty, value);
        }

        public float ContourInterval
        {
            get => (float)GetValue(ContourIntervalProperty);
            set => SetValue(ContourIntervalProperty, value);
        }

        public float ContourOffset
        {
            get => (float)GetValue(ContourOffsetProperty);
            set => SetValue(ContourOffsetProperty, value);
        }

        public MeshPaletteMode MeshPaletteMode
        {
            get => (MeshPaletteMode)GetValue(MeshPaletteModeProperty);
            set => SetValue(MeshPaletteModeProperty, value);
        }

        public MeshColorPalette MeshColorPalette
        {
            get => (MeshColorPalette)GetValue(MeshColorPaletteProperty);
            set => SetValue(MeshColorPaletteProperty, value);
        }

        /// <summary>
        /// The texture the mesh is shaded with, made by <see cref="MeshColorPalette"/>; without
        /// it the mesh is not drawn.
        /// </summary>
        public Texture2D ColorMapTexture
        {
            get => (Texture2D)GetValue(ColorMapTextureProperty);
            set => SetValue(ColorMapTextureProperty, value);
        }

        public Size ColorMapTextureSize
        {
            get => (Size)GetValue(ColorMapTextureSizeProperty);
            set => SetValue(ColorMapTextureSizeProperty, value);
        }

        /// <summary>
        /// The heights at which the colour map starts and ends.
        /// </summary>
        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// A height, in data units, by which the mesh is raised; none when null.
        /// </summary>
        public double? YOffset
        {
            get => (double?)GetValue(YOffsetProperty);
            set => SetValue(YOffsetProperty, value);
        }

        public float HeightScaleFactor
        {
            get => (float)GetValue(HeightScaleFactorProperty);
            set => SetValue(HeightScaleFactorProperty, value);
        }

        public double Highlight
        {
            get => (double)GetValue(HighlightProperty);
            set => SetValue(HighlightProperty, value);
        }

        public float LightingFactor
        {
            get => (float)GetValue(LightingFactorProperty);
            set => SetValue(LightingFactorProperty, value);
        }

        public float CellHardnessFactor
        {
            get => (float)GetValue(CellHardnessFactorProperty);
            set => SetValue(CellHardnessFactorProperty, value);
        }

        public MeshResolution MeshResolution
        {
            get => (MeshResolution)GetValue(MeshResolutionProperty);
            set => SetValue(MeshResolutionProperty, value);
        }

        public GridPartitionMethod GridPartitionMethod
        {
            get => (GridPartitionMethod)GetValue(GridPartitionMethodProperty);
            set => SetValue(GridPartitionMethodProperty, value);
        }

        /// <summary>
        /// Makes the colour map texture again from the palette; the old texture is disposed once
        /// the mesh no longer points at it.
        /// </summary>
        protected virtual void OnColorPaletteChanged(object sender, EventArgs e)
        {
            // Captured before the property is overwritten, because afterwards the only reference
            // to the old texture would be gone and it could not be disposed.
            var oldTexture = ColorMapTexture;
            // With no palette the null-conditional gives null, so ColorMapTexture is cleared. With
            // the default size, GetTexture is asked for a 1024 by 1 texture.
            SetCurrentValue(ColorMapTextureProperty, MeshColorPalette?.GetTexture(ColorMapTextureSize));
            (GetSceneEntity() as SurfaceMeshSceneEntity)?.SetColorTexture(null);
            // The scene entity's colour texture was cleared just above, so by this point the mesh
            // no longer refers to the texture being disposed. Reversing those two steps would
            // leave the entity pointing at a disposed texture. On the first rebuild of a new
            // series this value is null.
            oldTexture.SafeDispose();
            // Before the series has a parent surface this is skipped. Only the property values
            // change, and nothing is redrawn.
            GetParentSurface()?.InvalidateElement();
        }

        /// <summary>
        /// The handler is removed from the old palette before it is added to the new one, so a
        /// palette that has been replaced no longer rebuilds this series' texture. The pattern
        /// matches skip null on either side.
        /// </summary>
        private static void OnMeshColorPaletteDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (SurfaceMeshRenderableSeries3D)d;
            if (e.OldValue is MeshColorPalette oldPalette)
            {
                oldPalette.ColorPaletteChanged -= series.OnColorPaletteChanged;
            }

            if (e.NewValue is MeshColorPalette newPalette)
            {
                newPalette.ColorPaletteChanged += series.OnColorPaletteChanged;
            }

            // Rebuilds at once with a null sender. This runs whether the palette was replaced,
            // added or removed, so setting it to null clears and disposes the texture.
            series.OnColorPaletteChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// A size change goes through the same rebuild. With no palette set, the rebuild only
        /// clears the current texture.
        /// </summary>
        private static void OnColorMapSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SurfaceMeshRenderableSeries3D)d).OnColorPaletteChanged(null, EventArgs.Empty);
        }
    }
}
