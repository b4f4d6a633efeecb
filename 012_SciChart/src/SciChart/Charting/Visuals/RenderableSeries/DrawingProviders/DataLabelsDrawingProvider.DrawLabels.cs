using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public partial class DataLabelsDrawingProvider
    {
        /// <summary>
        /// Draws the labels kept in this pass that stayed visible, in the series' font, each in
        /// its own colour.
        /// </summary>
        private void DrawLabels(IRenderContext2D renderContext, in LabelStyle style)
        {
            for (int i = 0; i < _dataLabelsCount; i++)
            {
                var label = _dataLabels[i];
                if (label.IsVisible)
                {
                    renderContext.DrawText(label.Position, label.Text, style.FontSize, style.FontFamily, style.FontWeight, style.FontStyle, label.Color);
                }
            }
        }
    }
}
