using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;

namespace SkyAssistant
{
    /// <summary>
    /// Scrolls the x axis with the plotted data: it shows the last windowSize x units, up to the
    /// largest x of the series. The y axis is ranged as by DefaultViewportManager.
    /// </summary>
    public class ScrollingViewportManager : DefaultViewportManager
    {
        private readonly int _windowSize;

        public ScrollingViewportManager(int windowSize)
        {
            _windowSize = windowSize;
        }

        protected override IRange OnCalculateNewXRange(IAxis xAxis)
        {
            double max = xAxis.GetMaximumRange().AsDoubleRange().Max;
            return new DoubleRange(max - _windowSize, max);
        }
    }
}
