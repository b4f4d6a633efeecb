/*
 * Builds the point data for impulse series. The base helper fills the data first. Then the
 * MainColors entry of each point is replaced with its stem colour. A selected point uses
 * SelectedDataPointStroke. Other points use their metadata VertexColor, or the series Stroke if
 * that is absent. A non-null colour from a stroke palette provider overrides the result.
 */
using System.Windows.Media;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Primitives;
using SciChart.Core.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting3D.RenderableSeries
{
    public class ImpulseXyzSceneEntityHelper : BaseXyzSceneEntityHelper<ImpulseRenderableSeries3D>
    {
        public override void GetPoints3DData(ImpulseRenderableSeries3D renderableSeries, IPointSeries3D pointSeries, IRenderPassInfo3D rpi, out Point3DXyzData data)
        {
            base.GetPoints3DData(renderableSeries, pointSeries, rpi, out data);

            // If the provider is not a stroke palette provider, this is null and the palette step
            // is skipped.
            var paletteProvider = renderableSeries.PaletteProvider as IStrokePaletteProvider3D;
            // The cast throws if the point series is not an XYZ series.
            var xyzPointSeries = (IXyzPointSeries3D)pointSeries;

            for (var index = 0; index < xyzPointSeries.Count; ++index)
            {
                // The metadata is null when WValues is missing or shorter than Count.
                var metadata3D = xyzPointSeries.WValues != null && index < xyzPointSeries.WValues.Length ? xyzPointSeries.WValues[index] : null;
                data.MainColors[index] = GetImpulseColor(index, renderableSeries, paletteProvider, metadata3D).ToArgb();
            }
        }

        private Color GetImpulseColor(int index, ImpulseRenderableSeries3D renderableSeries, IStrokePaletteProvider3D paletteProvider, IPointMetadata3D pointMetadata3D)
        {
            var vertexColor = (pointMetadata3D?.IsSelected ?? false)
                ? renderableSeries.SelectedDataPointStroke
                : pointMetadata3D?.VertexColor ?? renderableSeries.Stroke;

            // A null return from the provider keeps the colour chosen above.
            vertexColor = paletteProvider?.OverrideStrokeColor(renderableSeries, index, pointMetadata3D) ?? vertexColor;

            return vertexColor;
        }
    }
}
