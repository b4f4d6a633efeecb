using System.Runtime;
using System.Runtime.CompilerServices;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Exposes a stored double through GetValue and maps one double to another through Transform.
    /// </summary>
    internal interface IValueTransform
    {
        double GetValue();
        double Transform(double value);
    }
}
