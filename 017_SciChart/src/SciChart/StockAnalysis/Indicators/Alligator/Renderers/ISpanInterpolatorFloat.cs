using System.Windows;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Works like ISpanInterpolator but returns float coordinates and a double local scale, with
    /// the same Begin, Next and transform members.
    /// </summary>
    internal interface ISpanInterpolatorFloat
    {
        void Begin(double x, double y, int length);
        void GetCoordinates(out float x, out float y);
        void Next();
        ICoordinateTransform GetTransform();
        void SetTransform(ICoordinateTransform newValue);
        void Resynchronize(double x, double y, int length);
        void GetLocalScale(out double x, out double y);
    }
}
