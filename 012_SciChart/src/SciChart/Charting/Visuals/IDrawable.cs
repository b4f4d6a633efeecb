#region

using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Drawing.Common;

#endregion

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// Interface describing an object that may be drawn on the IRenderSurface by the SCICHART renderer
    /// </summary>
    public interface IDrawable
    {
        /// <summary>
        /// Gets the width of this object
        /// </summary>
        double Width { get; set; }

        /// <summary>
        /// Gets the height of this object
        /// </summary>
        double Height { get; set; }

        /// <summary>
        /// Called via renderPassData.Draw() from inside IAxisCore to draw tick-labels
        /// </summary>
        /// <param name="renderContext">The render-context to draw to</param>
        /// <param name="renderPassData">The SCICHART data-model for this tick-label render frame</param>
        void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData);
    }
}
