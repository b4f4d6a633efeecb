using SciChart.Charting.Visuals.Axes;
using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Primitives;
using SciChart.Data.Model;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Default implementation of the <see cref="IViewportManager"/>, used to provide an updated <see cref="IAxis3D"/> VisibleRange when a
    /// Render pass is completed.
    /// </summary>
    public class DefaultViewportManager3D : ViewportManager3DBase
    {
        /// <summary>
        /// Calculates the new VisibleRange for the X-Axis based upon AutoRange properties and DataRange
        /// </summary>
        /// <param name="xAxis"></param>
        /// <returns></returns>
        protected override IRange OnCalculateNewXRange(IAxis3D xAxis)
        {
            // For any AutoRange value other than Always, the axis keeps its current VisibleRange
            // unchanged, so a user zoom or pan survives the render pass.
            var newVisibleRange = xAxis.VisibleRange;

            // The assignment to the local inside the return has no further effect; the result is
            // simply the chosen range.
            return 
                // if the axis' AutoRange property is AutoRange.Always, autorange (i.e. zoom and pan to fit data)
                newVisibleRange = xAxis.AutoRange == AutoRange.Always ? CalculateAutoRange(xAxis) : newVisibleRange;
        }

        /// <summary>
        /// Calculates the new VisibleRange for the Y-Axis based upon AutoRange properties and DataRange
        /// </summary>
        /// <param name="yAxis"></param>
        /// <param name="renderPassInfo"></param>
        /// <returns></returns>
        protected override IRange OnCalculateNewYRange(IAxis3D yAxis, RenderPassInfo3D renderPassInfo)
        {
            // Same rule as the X axis: only AutoRange.Always replaces the range with
            // CalculateAutoRange, otherwise the current VisibleRange is returned as is.
            var newVisibleRange = yAxis.VisibleRange;
            return 

                // if the axis' AutoRange property is AutoRange.Always, autorange (i.e. zoom and pan to fit data)
                newVisibleRange = yAxis.AutoRange == AutoRange.Always ? CalculateAutoRange(yAxis) : newVisibleRange;
        }

        /// <summary>
        /// Calculates the new VisibleRange for the Z-Axis based upon <see cref="IAxis3D.AutoRange"/> property. 
        /// </summary>
        /// <param name="zAxis"></param>
        /// <param name="renderPassInfo"></param>
        /// <returns></returns>
        protected override IRange OnCalculateNewZRange(IAxis3D zAxis, RenderPassInfo3D renderPassInfo)
        {
            // Same rule as the X and Y axes; renderPassInfo is not consulted, so the new range
            // depends only on the axis settings and its data.
            var newVisibleRange = zAxis.VisibleRange;
            return 
                // if the axis' AutoRange property is AutoRange.Always, autorange (i.e. zoom and pan to fit data)
                newVisibleRange = zAxis.AutoRange == AutoRange.Always ? CalculateAutoRange(zAxis) : newVisibleRange;
        }
    }
}
