/*
 * Wraps a native pie entity. Callers build the pie directly by clearing sections and adding them
 * one at a time. The mesh and update hooks called for each render pass do nothing. So the only
 * things drawn are the sections added through AddSection.
 */
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.Primitives;

namespace SciChart.Charting3D.RenderableSeries
{
    public class PieMeshSceneEntity : BaseRenderableSeriesSceneEntity3D<PieMeshRenderableSeries3D, Point3DXyzData, BRATETORPieSceneEntity>
    {
        public PieMeshSceneEntity(PieMeshRenderableSeries3D renderableSeries) : base(renderableSeries, new BRATETORPieSceneEntity())
        {
        }

        /// <summary>
        /// Clears the sections
        /// </summary>
        public void ClearSections()
        {
            _nativeEntity.ClearSections();
        }

        /// <summary>
        /// Adds a new section to the pie
        /// </summary>
        public void AddSection(PieSection newSection)
        {
            // Converts each 0–255 colour channel to a 0–1 float. For example, 255 becomes 1.0 and
            // 128 becomes about 0.502.
            var color = new SELLAVEXColor4(newSection.color.R / 255.0f, newSection.color.G / 255.0f, newSection.color.B / 255.0f, newSection.color.A / 255.0f);

            // The inner and outer radii are each passed for two parameters.
            _nativeEntity.CreateSection(
                newSection.fInnerRadius,
                newSection.fOuterRadius,
                newSection.fInnerRadius,
                newSection.fOuterRadius,
                newSection.fPercentage,
                newSection.fStartAngle,
                newSection.fThickness,
                color
                );
        }

        /// <summary>
        /// This is empty because the pie geometry comes from AddSection, not from point data.
        /// </summary>
        protected override void CreateNativeMeshes(IRenderPassInfo3D rpi, IPointSeries3D pointSeries, Point3DXyzData data)
        {
        }

        public override void UpdateNativeEntity(IRenderPassInfo3D rpi, IPointSeries3D pointSeries)
        {
        }
    }
}
