/*
 * Keeps the appearance settings for a free-surface 3D series as view-model properties. Each
 * property is backed by a field with a starting value and is written through the base SetValue
 * helper under its own name. ViewType names FreeSurfaceRenderableSeries3DForMvvm as the series
 * type that is paired with this model.
 */
using System;
using System.Windows;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Charting3D.Visuals.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class FreeSurfaceRenderableSeries3DViewModel : BaseRenderableSeries3DViewModel
    {
        /// <summary>
        /// Lines start one unit thick.
        /// </summary>
        private double _strokeThickness = 1;
        /// <summary>
        /// These enum fields have no initializer, so they start at their zero value. The palette
        /// reference stays null until one is assigned.
        /// </summary>
        private DrawMeshAs _drawMeshAs;
        private MeshColorPalette _meshColorPalette;
        private MeshPaletteMode _meshPaletteMode;
        private FreeSurfacePaletteMinMaxMode _paletteMinMaxMode;
        /// <summary>
        /// The palette range starts as the unit cube, from (0,0,0) to (1,1,1) on each component.
        /// Unlike the surface mesh model, the limits here are vectors rather than single numbers.
        /// </summary>
        private Vector3 _paletteMinimum = Vector3.Zero;
        private Vector3 _paletteMaximum = new Vector3(1.0f, 1.0f, 1.0f);
        private Texture2D _colorMapTexture;
        /// <summary>
        /// By default the colour map texture is a strip 1024 wide and 1 high.
        /// </summary>
        private Size _colorMapTextureSize = new Size(1024.0, 1.0);
        /// <summary>
        /// A factor of 1.0 leaves heights unscaled.
        /// </summary>
        private double _heightScaleFactor = 1.0;

        public double StrokeThickness
        {
            get { return _strokeThickness; }
            set
            {
                // The name string must stay equal to the property name, so renaming the property
                // means editing this literal as well.
                SetValue(ref _strokeThickness, value, "StrokeThickness");
            }
        }

        public DrawMeshAs DrawMeshAs
        {
            get { return _drawMeshAs; }
            set
            {
                SetValue(ref _drawMeshAs, value, "DrawMeshAs");
            }
        }

        public MeshColorPalette MeshColorPalette
        {
            get { return _meshColorPalette; }
            set
            {
                SetValue(ref _meshColorPalette, value, "MeshColorPalette");
            }
        }

        public MeshPaletteMode MeshPaletteMode
        {
            get { return _meshPaletteMode; }
            set
            {
                SetValue(ref _meshPaletteMode, value, "MeshPaletteMode");
            }
        }

        public FreeSurfacePaletteMinMaxMode PaletteMinMaxMode
        {
            get { return _paletteMinMaxMode; }
            set
            {
                SetValue(ref _paletteMinMaxMode, value, "PaletteMinMaxMode");
            }
        }

        public Vector3 PaletteMinimum
        {
            get { return _paletteMinimum; }
            set
            {
                SetValue(ref _paletteMinimum, value, "PaletteMinimum");
            }
        }

        public Vector3 PaletteMaximum
        {
            get { return _paletteMaximum; }
            set
            {
                SetValue(ref _paletteMaximum, value, "PaletteMaximum");
            }
        }

        public Texture2D ColorMapTexture
        {
            get { return _colorMapTexture; }
            set
            {
                SetValue(ref _colorMapTexture, value, "ColorMapTexture");
            }
        }

        public Size ColorMapTextureSize
        {
            get { return _colorMapTextureSize; }
            set
            {
                SetValue(ref _colorMapTextureSize, value, "ColorMapTextureSize");
            }
        }

        public double HeightScaleFactor
        {
            get { return _heightScaleFactor; }
            set
            {
                SetValue(ref _heightScaleFactor, value, "HeightScaleFactor");
            }
        }

        public override Type ViewType
        {
            // Reports the series type that pairs with this view model. A new settings property
            // only matters if that type reads it.
            get { return typeof(FreeSurfaceRenderableSeries3DForMvvm); }
        }
    }
}
