/*
 * Free-surface series subclass with its own default style key that rebuilds its colour-map texture
 * whenever the mesh palette changes.
 */
using System;

using SciChart.Charting3D.RenderableSeries;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    public class FreeSurfaceRenderableSeries3DForMvvm : FreeSurfaceRenderableSeries3D
    {
        public FreeSurfaceRenderableSeries3DForMvvm()
        {
            DefaultStyleKey = typeof(FreeSurfaceRenderableSeries3DForMvvm);
        }

        protected override void OnColorPaletteChanged(object sender, EventArgs e)
        {
            // Held so the previous texture is disposed only after the new one replaces it.
            var oldTexture = ColorMapTexture;
            var meshColorPalette = MeshColorPalette;
            var sceneEntity = GetSceneEntity();
            var parentSurface = GetParentSurface();

            // A null palette leaves the series with no texture.
            ColorMapTexture = meshColorPalette != null
                ? meshColorPalette.GetTexture(ColorMapTextureSize)
                : null;

            // Entities of any other type are left untouched.
            if (sceneEntity is FreeSurfaceSceneEntity fs)
            {
                fs.SetColorTexture(null);
            }

            oldTexture.SafeDispose();

            // Redraws only when the series has a parent surface.
            parentSurface?.InvalidateElement();
        }
    }
}
