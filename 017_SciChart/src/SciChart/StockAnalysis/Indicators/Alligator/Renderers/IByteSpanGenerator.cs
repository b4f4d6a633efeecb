using System.Runtime;
using System.Runtime.CompilerServices;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// Declares Prepare and a Generate that takes an RDC span, its offset, a start x, y and a
    /// length.
    /// </summary>
    internal interface IByteSpanGenerator
    {
        void Prepare();
        void Generate(RDC[] span, int offset, int x, int y, int length);
    }
}
