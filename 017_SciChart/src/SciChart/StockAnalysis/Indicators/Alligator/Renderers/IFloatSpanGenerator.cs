using System.Runtime;
using System.Runtime.CompilerServices;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Declares Prepare and a Generate that takes a QDC span, its offset, a start x, y and a
    /// length.
    /// </summary>
    internal interface IFloatSpanGenerator
    {
        void Prepare();
        void Generate(QDC[] span, int offset, int x, int y, int length);
    }
}
