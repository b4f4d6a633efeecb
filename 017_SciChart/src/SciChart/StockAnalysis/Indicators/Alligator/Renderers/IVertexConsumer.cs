using System.Windows;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Receives vertices one at a time, each with a YCC.XCC command, after a Reset.
    /// </summary>
    internal interface IVertexConsumer
    {
        void Reset();
        void AddVertex(double x, double y, YCC.XCC command);
    }
}
