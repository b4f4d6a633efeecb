/*
 * Keeps the settings of a surface-mesh 3D series as view-model properties, each backed by a field
 * with a starting value and written through the base SetValue helper. The mesh is drawn at
 * resolution x1 with a skirt, its palette runs over a scalar range from 0 to 1, and its colour map
 * texture is 1024 by 1. ViewType ties the model to SurfaceMeshRenderableSeries3DForMvvm.
 */
using System;
using System.Windows;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Charting3D.Visuals.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class SurfaceMeshRenderableSeries3DViewModel : BaseRenderableSeries3DViewModel
    {
        /// <summary>
        /// Lines start one unit thick.
        /// </summary>
        private double _strokeThickness = 1;
        /// <summary>
        /// The height scale is a float here, while the free-surface model uses a double for the
        /// same setting.
        /// </summary>
        private float _heightScaleFactor = 1f;
        /// <summary>
        /// The mesh starts at the x1 resolution and with its skirt drawn.
        /// </summary>
        private MeshResolution _meshResolution = MeshResolution.x1;
        private bool _drawSkirt = true;
        /// <summary>
        /// These fields have no initializer: DrawMeshAs and MeshPaletteMode start at their zero
        /// value, and the palette and texture start as null.
        /// </summary>
        private DrawMeshAs _drawMeshAs;
        private MeshColorPalette _meshColorPalette;
        /// <summary>
        /// The palette range is a pair of scalars from 0 to 1. Minimum and Maximum are set
        /// independently, and nothing here keeps them in order.
        /// </summary>
        private double _minimum = 0;
        private double _maximum = 1;
        private MeshPaletteMode _meshPaletteMode;
        private Texture2D _colorMapTexture;
        /// <summary>
        /// By default the colour map texture is a strip 1024 wide and 1 high.
        /// </summary>
        private Size _colorMapTextureSize = new Size(1024.0, 1.0);

        public double StrokeThickness
        {
            get { return _strokeThickness; }
            set
            {
                SetValue(ref _strokeThickness, value, "StrokeThickness");
            }
        }

        public float HeightScaleFactor
        {
            get { return _heightScaleFactor; }
            set
            {
                SetValue(ref _heightScaleFactor, value, "HeightScaleFactor");
            }
        }

        public MeshResolution MeshResolution
        {
            get { return _meshResolution; }
            set
            {
                // The name literal must match the property name, because it is passed to SetValue
                // as that property's name.
                SetValue(ref _meshResolution, value, "MeshResolution");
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

        public bool DrawSkirt
        {
            get { return _drawSkirt; }
            set
            {
                SetValue(ref _drawSkirt, value, "DrawSkirt");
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

        public double Minimum
        {
            get { return _minimum; }
            set
            {
                SetValue(ref _minimum, value, "Minimum");
            }
        }

        public double Maximum
        {
            get { return _maximum; }
            set
            {
                SetValue(ref _maximum, value, "Maximum");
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

        public override Type ViewType
        {
            // Names the series type that pairs with this view model.
            get { return typeof(SurfaceMeshRenderableSeries3DForMvvm); }
        }
    }
}
